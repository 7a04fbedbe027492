/*
 * Drives one daily-task row whose GameObject name is its index into MainLoad.DayTask_now, where
 * each entry holds a type code at [0], a target at [1], a reward at [2], progress at [3] and a
 * claimed flag at [4]. Start wires the claim button and writes the fixed labels. OnEnableShow then
 * recomputes isFinish and the progress text, and GetStateShow toggles the button against the Tip.
 * A click runs GetBT, which relies on the isFinish from the last OnEnableShow, adds the reward to
 * Perdata[1], marks the task claimed and queues a notice in MainLoad.TipShow.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PerTask : MonoBehaviour
{
    
    /// <summary>
    /// Set only by OnEnableShow and read by GetBT, so progress made while the row stays enabled is
    /// not seen until the next refresh.
    /// </summary>
    bool isFinish = false;

    void Start()
    {

        transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(delegate () {
            GetBT();
        });

        initShow();

        // On first activation OnEnable runs before Start, so the delayed calls it queued will
        // repeat this refresh shortly after.
        OnEnableShow();
        GetStateShow();

    }
    void OnEnable()
    {
        // Every re-activation refreshes 0.1 seconds later rather than in the same frame, so the
        // row briefly keeps its previous state; Invoke finds these methods by name, so renaming
        // them without updating the strings stops the refresh.
        Invoke("OnEnableShow", 0.1f);
        Invoke("GetStateShow", 0.1f);
    }
    /// <summary>
    /// Every lookup in this class needs the GameObject's name to parse as an integer index into
    /// DayTask_now; any other name makes int.Parse throw.
    /// </summary>
    void initShow()
    {
        transform.Find("GetBT").Find("Text").GetComponent<Text>().text = "领取";
        // The reward at [2] is written only here, so a changed reward is not shown again on
        // re-enable.
        transform.Find("Cash").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][2]), 2);
    }
    void OnEnableShow()
    {
        // Finished once progress reaches or exceeds the target, so progress 5 against target 5
        // counts as done.
        if (int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]) >= int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]))
        {
            isFinish = true;
        }
        else
        {
            isFinish = false;
        }

        // The button's Mask child is hidden once the task is finished and shown otherwise.
        if (isFinish)
        {
            transform.Find("GetBT").Find("Mask").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("GetBT").Find("Mask").gameObject.SetActive(true);
        }

        // Each type code from "0" to "10" selects a label; the progress/target pair is coloured
        // green when finished and red otherwise, so progress 2 of target 5 shows in red, and codes
        // outside that range leave Info unchanged.
        if (MainLoad.DayTask_now[int.Parse(name)][0] == "0")
        {
            if (isFinish)
            {
                // The "@" and "$" placeholders are replaced with the formatted progress and
                // target, and every branch below repeats this pattern.
                transform.Find("Info").GetComponent<Text>().text = "完成直播次数\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "完成直播次数\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }

        if (MainLoad.DayTask_now[int.Parse(name)][0] == "1")
        {
            if (isFinish)
            {
                transform.Find("Info").GetComponent<Text>().text = "完成带货节\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "完成带货节\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }

        if (MainLoad.DayTask_now[int.Parse(name)][0] == "2")
        {
            if (isFinish)
            {
                transform.Find("Info").GetComponent<Text>().text = "连麦PK胜利\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "连麦PK胜利\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }

        if (MainLoad.DayTask_now[int.Parse(name)][0] == "3")
        {
            if (isFinish)
            {
                transform.Find("Info").GetComponent<Text>().text = "完成形象升级\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "完成形象升级\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }

        if (MainLoad.DayTask_now[int.Parse(name)][0] == "4")
        {
            if (isFinish)
            {
                transform.Find("Info").GetComponent<Text>().text = "完成直播间升级\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "完成直播间升级\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }

        if (MainLoad.DayTask_now[int.Parse(name)][0] == "5")
        {
            if (isFinish)
            {
                transform.Find("Info").GetComponent<Text>().text = "任意技能升级\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "任意技能升级\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }

        if (MainLoad.DayTask_now[int.Parse(name)][0] == "6")
        {
            if (isFinish)
            {
                transform.Find("Info").GetComponent<Text>().text = "完成仓库升级\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "完成仓库升级\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }

        if (MainLoad.DayTask_now[int.Parse(name)][0] == "7")
        {
            if (isFinish)
            {
                transform.Find("Info").GetComponent<Text>().text = "完成新增粉丝\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "完成新增粉丝\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }

        if (MainLoad.DayTask_now[int.Parse(name)][0] == "8")
        {
            if (isFinish)
            {
                transform.Find("Info").GetComponent<Text>().text = "完成商品售出\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "完成商品售出\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }

        if (MainLoad.DayTask_now[int.Parse(name)][0] == "9")
        {
            if (isFinish)
            {
                transform.Find("Info").GetComponent<Text>().text = "完成带货收入\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "完成带货收入\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }

        if (MainLoad.DayTask_now[int.Parse(name)][0] == "10")
        {
            if (isFinish)
            {
                transform.Find("Info").GetComponent<Text>().text = "获得直播打赏\n<color=#00ff00ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
            else
            {
                transform.Find("Info").GetComponent<Text>().text = "获得直播打赏\n<color=#ff0000ff>(@/$)</color>".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][3]), 2)).Replace("$", FormulaData.NumShow(0, int.Parse(MainLoad.DayTask_now[int.Parse(name)][1]), 2));
            }
        }
    }
    /// <summary>
    /// A claimed flag of "0" shows the claim button and hides Tip; any other value does the
    /// reverse.
    /// </summary>
    void GetStateShow()
    {
        if (MainLoad.DayTask_now[int.Parse(name)][4] == "0")
        {
            transform.Find("GetBT").gameObject.SetActive(true);
            transform.Find("Tip").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("GetBT").gameObject.SetActive(false);
            transform.Find("Tip").gameObject.SetActive(true);
        }
    }
    void GetBT()
    {
       
        // Only a finished, unclaimed task pays out; the other two cases just queue a type "1"
        // notice carrying a message.
        if (isFinish)
        {
            if (MainLoad.DayTask_now[int.Parse(name)][4] == "0")
            {
                // Perdata[1] holds two numbers as "high|low"; the reward is added to the low part
                // and the check below carries into the high part, so "3|99999000" plus 5000
                // becomes "3|100004000" and then "4|4000".
                MainLoad.Perdata[1] = MainLoad.Perdata[1].Split('|')[0] + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) + int.Parse(MainLoad.DayTask_now[int.Parse(name)][2])).ToString();

                // One carry step: the high part rises by one and 100000000 is taken from the low
                // part.
                if (int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= 100000000)
                {
                    MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0]) + 1).ToString() + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) - 100000000).ToString();
                }

                // Marking the task claimed before refreshing makes GetStateShow hide the button at
                // once.
                MainLoad.DayTask_now[int.Parse(name)][4] = "1";

                // A type "2" notice carries the reward amount string.
                MainLoad.TipShow.Add(new List<string>() { "2", MainLoad.DayTask_now[int.Parse(name)][2] });
                GetStateShow();
                // Raised only after both Perdata[1] and the claimed flag have changed.
                MainLoad.isSaveData = true;
            }
            else
            {
                // Reached when the claimed flag is not "0", a state in which GetStateShow normally
                // hides the button.
                MainLoad.TipShow.Add(new List<string>() { "1", "不能重复领取！"});
            }
            
        }
        else
        {
            MainLoad.TipShow.Add(new List<string>() { "1", "任务未完成！" });
        }
        // AudioID is set on every click, whether or not the claim succeeds.
        MainLoad.AudioID = 1;
    }
}
