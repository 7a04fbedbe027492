/*
 * Shows and upgrades one skill whose index into SkillData_All and Skill_now is this GameObject's
 * numeric name, with its level kept as a string in Skill_now[id][0]. UpShow redraws the stats,
 * cost, level and lock state from those lists, and it runs on enable and after each upgrade.
 * updateShow runs every frame and only toggles the button mask. Cash lives in MainLoad.Perdata[1]
 * as "high|low", worth high × 100000000 + low, and UpBT subtracts the upgrade cost from it with a
 * borrow.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerSkill : MonoBehaviour
{
    void Start()
    {
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(()=> { UpBT(); });
        InitShow();
    }
    void OnEnable()
    {
        Invoke("OnEnableShow", 0.1f);
    }
    private void Update()
    {
        updateShow();
    }
    void InitShow()
    {
        transform.Find("Name").GetComponent<Text>().text = MainLoad.SkillData_All[int.Parse(name)][0];
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = "升级";
        transform.Find("Unlock").GetComponent<Text>().text = "(粉丝@解锁)".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.SkillData_All[int.Parse(name)][1]), 0));
    }
    void OnEnableShow()
    {
        UpShow();
    }
    void UpShow()
    {
        // FansOrSellAdd_Skill is read for the current level. Index 0 feeds the per-second fan gain
        // label and index 1 feeds the sales bonus percentage.
        transform.Find("Fans").GetComponent<Text>().text = "吸粉：+@ /秒".Replace("@", FormulaData.FansOrSellAdd_Skill(int.Parse(name), int.Parse(MainLoad.Skill_now[int.Parse(name)][0]))[0].ToString());
        transform.Find("Sell").GetComponent<Text>().text = "带货加成：+@%".Replace("@", FormulaData.FansOrSellAdd_Skill(int.Parse(name), int.Parse(MainLoad.Skill_now[int.Parse(name)][0]))[1].ToString());
            transform.Find("UpBT").Find("CashNeed").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(0,FormulaData.UpSkillCost(int.Parse(name), int.Parse(MainLoad.Skill_now[int.Parse(name)][0])),2);
        // Below SkillLv_Max the plain level is shown. At or above it a red max marker is appended,
        // while the cost line still shows the cost for the current level.
        if (int.Parse(MainLoad.Skill_now[int.Parse(name)][0]) < MainLoad.SkillLv_Max)
        {
            transform.Find("Lv").GetComponent<Text>().text = "Lv @".Replace("@", MainLoad.Skill_now[int.Parse(name)][0]);
        }
        else
        {
            transform.Find("Lv").GetComponent<Text>().text = "Lv @ <color=#ff0000ff>(满级)</color>".Replace("@", MainLoad.Skill_now[int.Parse(name)][0]);
        }
        // The upgrade button only appears once Perdata[0] reaches the threshold in
        // SkillData_All[id][1]. This is rechecked only in UpShow, not every frame.
        if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.SkillData_All[int.Parse(name)][1]))
        {
            transform.Find("Unlock").gameObject.SetActive(false);
            transform.Find("UpBT").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("Unlock").gameObject.SetActive(true);
            transform.Find("UpBT").gameObject.SetActive(false);
        }
    }
    void updateShow()
    {
        if (int.Parse(MainLoad.Skill_now[int.Parse(name)][0]) < MainLoad.SkillLv_Max)
        {
            // The upgrade counts as affordable when the high part is positive or the low part
            // alone covers the cost. The mask is visual only, and UpBT repeats the same check.
            if (int.Parse(MainLoad.Perdata[1].Split('|')[0]) > 0 || int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= FormulaData.UpSkillCost(int.Parse(name), int.Parse(MainLoad.Skill_now[int.Parse(name)][0])))
            {
                if (transform.Find("UpBT").Find("Mask").gameObject.activeSelf)
                {
                    transform.Find("UpBT").Find("Mask").gameObject.SetActive(false);
                }
            }
            else
            {
                if (!transform.Find("UpBT").Find("Mask").gameObject.activeSelf)
                {
                    transform.Find("UpBT").Find("Mask").gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (!transform.Find("UpBT").Find("Mask").gameObject.activeSelf)
            {
                transform.Find("UpBT").Find("Mask").gameObject.SetActive(true);
            }
        }
    }
    void UpBT()
    {
        if (int.Parse(MainLoad.Skill_now[int.Parse(name)][0])< MainLoad.SkillLv_Max)
        {
            if (int.Parse(MainLoad.Perdata[1].Split('|')[0]) > 0 || int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= FormulaData.UpSkillCost(int.Parse(name), int.Parse(MainLoad.Skill_now[int.Parse(name)][0])))
            {
                // The cost comes out of the low part first, and if that goes negative one unit of
                // the high part is borrowed. For example, "1|20000000" minus 50000000 leaves a low
                // part of -30000000, which becomes "0|70000000".
                MainLoad.Perdata[1] = MainLoad.Perdata[1].Split('|')[0] + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) - FormulaData.UpSkillCost(int.Parse(name), int.Parse(MainLoad.Skill_now[int.Parse(name)][0]))).ToString();
                if (int.Parse(MainLoad.Perdata[1].Split('|')[1]) < 0)
                {
                    MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0]) - 1).ToString() + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) + 100000000).ToString();
                }
                // The level is raised only after the cost was taken at the old level, so the
                // charge matches the cost that was displayed.
                MainLoad.Skill_now[int.Parse(name)][0] = (int.Parse(MainLoad.Skill_now[int.Parse(name)][0]) + 1).ToString();
                FormulaData.DayTaskAdd("5", 1);
                UpShow();
                MainLoad.TipShow.Add(new List<string>() { "0", "技能升级成功！" });
                MainLoad.isSaveData = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string>() { "1", "现金不足！" });
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string>() { "1", "技能等级已达上限！" });
        }
        MainLoad.AudioID = 1;
    }

}
