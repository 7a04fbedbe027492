/*
 * One achievement row. The GameObject's name is parsed as an index into MainLoad.Achieve_All
 * (config) and Achieve_now (progress, whose column 0 is the current tier count). Each refresh
 * first computes the player level and this tier's reward, then compares one Perdata stat against a
 * target scaled by the tier and shows either the claim controls or the finished tip. Claiming
 * advances the tier, credits the reward to the Perdata[1] currency pair, queues a tip, refreshes
 * the row and raises the save flag.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

//成就单个物体

public class PerAchieve : MonoBehaviour
{
    /// <summary>
    /// Reward for the tier now shown, computed by OnEnableData before any claim.
    /// </summary>
    int AwardNum;
    /// <summary>
    /// Index of the last PlayerLv_Data row whose threshold in column 1 is at or below Perdata[0].
    /// </summary>
    int playerLv;
    bool isCanGet;
    /// <summary>
    /// Unity calls OnEnable before Start on first activation, so this flag skips that first call;
    /// Start does the first refresh itself after the labels are set.
    /// </summary>
    bool isStart;
    void Start()
    {
        transform.Find("GetBT").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { GetBT(); });
        initShow();
        OnEnableUpdate();
    }

    private void OnEnable()
    {
        if (isStart)
        {
            OnEnableUpdate();
        }
    }

    void initShow()
    {
        isStart = true;
        transform.Find("FinishTip").GetComponent<UnityEngine.UI.Text>().text = "成就已全部完成！";
        transform.Find("GetBT").Find("Text").GetComponent<UnityEngine.UI.Text>().text = "领取";
    }

    void OnEnableUpdate()
    {
        OnEnableData();
        OnEnableShow();
    }

    //加载数据
    void OnEnableData()
    {
        playerLv = 0;
        // Every row is checked and the last match wins. With thresholds 0, 100 and 500 and
        // Perdata[0] = 250, playerLv ends at 1. Below every threshold it stays 0.
        for (int i = 0; i < MainLoad.PlayerLv_Data.Count; i++)
        {
            if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.PlayerLv_Data[i][1]))
            {
                playerLv = i;
            }
        }
        // Type "2" scales the base reward by the cube of the tier, and all other types by its
        // square. With base 10 and tier 3, that gives 270 versus 90.
        if (MainLoad.Achieve_All[int.Parse(name)][1] == "2")
        {
            AwardNum = int.Parse(MainLoad.Achieve_All[int.Parse(name)][3]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0])
                * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]);
        }
        else
        {
            AwardNum = int.Parse(MainLoad.Achieve_All[int.Parse(name)][3]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0])
                * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]);
        }
        
    }

    void OnEnableShow()
    {
        // The row stays claimable while the tier count is at most column 4. Past it, for example
        // tier 6 with column 4 = 5, the else branch shows only the finished tip.
        if (int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]) <= int.Parse(MainLoad.Achieve_All[int.Parse(name)][4]))
        {
            isCanGet = false;
            // Column 1 picks the stat compared against column 2 × tier: "0" uses Perdata[3], "1"
            // Perdata[2], "2" playerLv, "3" Perdata[4], "4" Perdata[5], and "5" Perdata[0] with
            // cubic scaling. In the template from column 0, '@' becomes the current value and '#'
            // the target. Any other type leaves isCanGet false and Tip untouched.
            if (MainLoad.Achieve_All[int.Parse(name)][1] == "0")
            {
                if (int.Parse(MainLoad.Perdata[3]) >= int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]))
                {
                    isCanGet = true;
                }
                transform.Find("Tip").GetComponent<UnityEngine.UI.Text>().text = MainLoad.Achieve_All[int.Parse(name)][0]
                    .Replace("@", MainLoad.Perdata[3])
                    .Replace("#", (int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0])).ToString());
            }
            else if (MainLoad.Achieve_All[int.Parse(name)][1] == "1")
            {
                if (int.Parse(MainLoad.Perdata[2]) >= int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]))
                {
                    isCanGet = true;
                }
                transform.Find("Tip").GetComponent<UnityEngine.UI.Text>().text = MainLoad.Achieve_All[int.Parse(name)][0]
                    .Replace("@", MainLoad.Perdata[2])
                    .Replace("#", (int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0])).ToString());
            }
            else if (MainLoad.Achieve_All[int.Parse(name)][1] == "2")
            {
                if (playerLv >= int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]))
                {
                    isCanGet = true;
                }
                // Level achievements show the name (column 0) of the required level row, so column
                // 2 × tier must be a valid PlayerLv_Data index.
                transform.Find("Tip").GetComponent<UnityEngine.UI.Text>().text = MainLoad.Achieve_All[int.Parse(name)][0].Replace("#", MainLoad.PlayerLv_Data[int.Parse(MainLoad.Achieve_All[int.Parse(name)][2])
                     * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0])][0]);
            }
            else if (MainLoad.Achieve_All[int.Parse(name)][1] == "3")
            {
                if (int.Parse(MainLoad.Perdata[4]) >= int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]))
                {
                    isCanGet = true;
                }
                transform.Find("Tip").GetComponent<UnityEngine.UI.Text>().text = MainLoad.Achieve_All[int.Parse(name)][0]
                    .Replace("@", MainLoad.Perdata[4])
                    .Replace("#", (int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0])).ToString());
            }
            else if (MainLoad.Achieve_All[int.Parse(name)][1] == "4")
            {
                if (int.Parse(MainLoad.Perdata[5]) >= int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]))
                {
                    isCanGet = true;
                }
                transform.Find("Tip").GetComponent<UnityEngine.UI.Text>().text = MainLoad.Achieve_All[int.Parse(name)][0]
                    .Replace("@", MainLoad.Perdata[5])
                    .Replace("#", (int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0])).ToString());
            }
            else if (MainLoad.Achieve_All[int.Parse(name)][1] == "5")
            {
                // The target grows with the cube of the tier. With column 2 = 100 and tier 2,
                // Perdata[0] must reach 800.
                if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0])
                    * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]))
                {
                    isCanGet = true;
                }
                transform.Find("Tip").GetComponent<UnityEngine.UI.Text>().text = MainLoad.Achieve_All[int.Parse(name)][0]
                    .Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.Perdata[0]),1))
                    .Replace("#", FormulaData.NumShow(0,int.Parse(MainLoad.Achieve_All[int.Parse(name)][2]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0])
                    * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]) * int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]),1));
            }

            // The Mask overlays the button whenever the target is not met, so the row looks
            // locked.
            if (isCanGet)
            {
                transform.Find("GetBT").Find("Mask").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("GetBT").Find("Mask").gameObject.SetActive(true);
            }

            transform.Find("CashGet").Find("Num").GetComponent<UnityEngine.UI.Text>().text = FormulaData.NumShow(0,AwardNum,2);
            transform.Find("FinishTip").gameObject.SetActive(false);
            transform.Find("Tip").gameObject.SetActive(true);
            transform.Find("CashGet").gameObject.SetActive(true);
            transform.Find("GetBT").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("FinishTip").gameObject.SetActive(true);
            transform.Find("Tip").gameObject.SetActive(false);
            transform.Find("CashGet").gameObject.SetActive(false);
            transform.Find("GetBT").gameObject.SetActive(false);
        }
    }

    //领取按钮
    void GetBT()
    {
        if (isCanGet)
        {
            // Raising the tier moves the next refresh to a higher target and reward. AwardNum
            // still holds the value for the tier being claimed, so the credit below uses the right
            // amount.
            MainLoad.Achieve_now[int.Parse(name)][0] = (int.Parse(MainLoad.Achieve_now[int.Parse(name)][0]) + 1).ToString();
            // Perdata[1] is stored as "high|low", and the reward is added to the low part.
            MainLoad.Perdata[1] = MainLoad.Perdata[1].Split('|')[0] + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) + AwardNum).ToString();
            // The low part carries once into the high part at 100000000: "0|99999990" plus 20
            // becomes "0|100000010" and then "1|10".
            if (int.Parse(MainLoad.Perdata[1].Split('|')[1])>=100000000)
            {
                MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0])+1).ToString() + "|"
                    + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) - 100000000).ToString();
            }
            // A TipShow entry of type "2" carries a reward amount, while type "1" below carries a
            // text message.
            MainLoad.TipShow.Add(new List<string> { "2", AwardNum.ToString() });
            OnEnableUpdate();
            MainLoad.isSaveData = true;
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "成就未完成！" });
        }
        MainLoad.AudioID = 1;
    }

}
