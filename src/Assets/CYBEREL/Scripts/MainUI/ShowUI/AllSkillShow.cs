/*
 * Keeps the shared fan and sale rates in MainLoad in step with the active skill and counts the
 * skill timer down. It also shows or hides one child per skill once the Perdata[0] value reaches
 * that skill's requirement. Data and auto-use run only while unpaused, but visibility is refreshed
 * even when paused. Unlocked skill indices collect in a list that auto-use draws from when
 * SetData[2] is "1" and no skill is active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AllSkillShow : MonoBehaviour
{
    private int showCD;
    private List<int> SkillID_CanUse;
    private int AutoSkillCD;
    /// <summary>
    /// True until the first visibility pass after enabling, so skills already unlocked on entry
    /// show without queueing a tip.
    /// </summary>
    private bool isFirstShow;

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void Update()
    {
        if (!MainLoad.isPause)
        {
            updateData();
            updateAutoSkill();
        }
        updateShow();
    }

    void OnEnableShow()
    {
        showCD = 0;
    }

    void OnEnableData()
    {
        isFirstShow = true;
        SkillID_CanUse = new List<int>();
    }

    void updateData()
    {
        //有技能生效
        if (MainLoad.skillID_now >= 0)
        {
            // Rate 0 is floor((1 + room bonus / 100) * (looks bonus + skill bonus 0)). For
            // example, room 20, looks 10 and skill 5 give floor(1.2 * 15) = 18. Values are written
            // only when they change.
            if (MainLoad.FansOrSellNum_now[0] != Mathf.FloorToInt((1 + FormulaData.RoomFansAdd(int.Parse(MainLoad.Perdata[2])) / 100f) * (FormulaData.LooksFansAdd(int.Parse(MainLoad.Perdata[3])) + FormulaData.FansOrSellAdd_Skill(MainLoad.skillID_now, int.Parse(MainLoad.Skill_now[MainLoad.skillID_now][0]))[0])))
            {
                MainLoad.FansOrSellNum_now[0] = Mathf.FloorToInt((1 + FormulaData.RoomFansAdd(int.Parse(MainLoad.Perdata[2])) / 100f) * (FormulaData.LooksFansAdd(int.Parse(MainLoad.Perdata[3])) + FormulaData.FansOrSellAdd_Skill(MainLoad.skillID_now, int.Parse(MainLoad.Skill_now[MainLoad.skillID_now][0]))[0]));
            }
            if (MainLoad.FansOrSellNum_now[1] != FormulaData.FansOrSellAdd_Skill(MainLoad.skillID_now, int.Parse(MainLoad.Skill_now[MainLoad.skillID_now][0]))[1])
            {
                MainLoad.FansOrSellNum_now[1] = FormulaData.FansOrSellAdd_Skill(MainLoad.skillID_now, int.Parse(MainLoad.Skill_now[MainLoad.skillID_now][0]))[1];
            }
        }
        else
        {
            if (MainLoad.FansOrSellNum_now[0] != Mathf.FloorToInt((1 + FormulaData.RoomFansAdd(int.Parse(MainLoad.Perdata[2])) / 100f) * FormulaData.LooksFansAdd(int.Parse(MainLoad.Perdata[3]))))
            {
                MainLoad.FansOrSellNum_now[0] = Mathf.FloorToInt((1 + FormulaData.RoomFansAdd(int.Parse(MainLoad.Perdata[2])) / 100f) * FormulaData.LooksFansAdd(int.Parse(MainLoad.Perdata[3])));
            }
            if (MainLoad.FansOrSellNum_now[1] != 0)
            {
                MainLoad.FansOrSellNum_now[1] = 0;
            }
        }
        // The timer falls by one per unpaused frame. Once it is zero the skill is cleared to -1,
        // and the next frame recomputes the rates without its bonus.
        if (MainLoad.skillTime_Last > 0)
        {
            //技能计时减少
            MainLoad.skillTime_Last--;
        }
        else
        {
            //技能重置
            MainLoad.skillID_now = -1;
        }
    }

    void updateShow()
    {
        if (showCD > 0)
        {
            showCD--;
        }
        else
        {
            // Visibility is refreshed on the first frame after enabling, then once every 31
            // frames. Each skill needs a child named by its index, since Find returns null
            // otherwise.
            showCD = 30;
            for (int i = 0; i < MainLoad.SkillData_All.Count; i++)
            {
                if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.SkillData_All[i][1]))
                {
                    // Indices are only ever added here, so the list keeps every skill unlocked
                    // since the component was last enabled.
                    if (!SkillID_CanUse.Contains(i))
                    {
                        SkillID_CanUse.Add(i);
                    }
                    if (!transform.Find(i.ToString()).gameObject.activeSelf)
                    {
                        transform.Find(i.ToString()).gameObject.SetActive(true);
                        if (!isFirstShow)
                        {
                            //消息提示
                            MainLoad.TipShow.Add(new List<string>() { "5", i.ToString() });
                        }
                    }
                }
                else
                {
                    if (transform.Find(i.ToString()).gameObject.activeSelf)
                    {
                        transform.Find(i.ToString()).gameObject.SetActive(false);
                    }
                }
            }
            isFirstShow = false;
        }
    }

    void updateAutoSkill()
    {
        if (MainLoad.SetData[2] == "1" && MainLoad.skillID_now == -1)
        {
            if (AutoSkillCD < 5)
            {
                // Auto-use fires on every sixth eligible frame, sending "clickBT" to a random
                // unlocked skill child, so that method name must exist on it.
                AutoSkillCD++;
            }
            else
            {
                AutoSkillCD = 0;
                if (SkillID_CanUse.Count > 0)
                {
                    //手动点击技能球
                    transform.Find(SkillID_CanUse[TrueRandom.GetRandom(SkillID_CanUse.Count)].ToString()).SendMessage("clickBT");
                }
            }
        }
    }
}
