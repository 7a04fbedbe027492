/*
 * One sale-festival entry. Its name indexes MainLoad.Festival_All (column 0 title, column 2
 * required level index) and FestivalData_Now, whose column 0 is "0" until the festival has been
 * run. The player level is computed on each enable, and Update refreshes the status text and
 * button mask every frame from that level and the run flag. The start button rechecks both
 * conditions, then resets the live-sale state in MainLoad and marks the festival as run.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

//带货节能配置单个物体

public class PerFestival : MonoBehaviour
{
    //玩家等级
    int playerLv;
    void Start()
    {
        transform.Find("StartBT").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { StartBT(); });
        initShow();
    }

    private void OnEnable()
    {
        // OnEnable runs before Start, so playerLv is ready before the first Update. Level changes
        // while the panel stays active only show after it is re-enabled.
        OnEnableData();
    }

    private void Update()
    {
        UpdateShow();
    }

    void initShow()
    {
        
        transform.Find("StartBT").Find("Text").GetComponent<UnityEngine.UI.Text>().text = "开始";
        transform.Find("Title").GetComponent<UnityEngine.UI.Text>().text = MainLoad.Festival_All[int.Parse(name)][0];
    }

    void OnEnableData()
    {
        //寻找玩家等级
        playerLv = 0;
        // Same scan as in achievements: the last row whose threshold is at or below Perdata[0]
        // gives the level, or 0 if none qualifies.
        for (int i = 0; i < MainLoad.PlayerLv_Data.Count; i++)
        {
            if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.PlayerLv_Data[i][1]))
            {
                playerLv = i;
            }
        }
    }

    void UpdateShow()
    {
        if (playerLv >= int.Parse(MainLoad.Festival_All[int.Parse(name)][2]))
        {
            if (MainLoad.FestivalData_Now[int.Parse(name)][0] == "0")
            {
                // Each text and mask change is guarded by a comparison, so the per-frame calls
                // only assign when something actually differs.
                if (transform.Find("Time").GetComponent<UnityEngine.UI.Text>().text != "<color=#18AE00ff>(可以开始带货节了)</color>")
                {
                    transform.Find("Time").GetComponent<UnityEngine.UI.Text>().text = "<color=#18AE00ff>(可以开始带货节了)</color>";
                }
            }
            else
            {
                if (transform.Find("Time").GetComponent<UnityEngine.UI.Text>().text != "<color=#DE2F21ff>(本轮已直播)</color>")
                {
                    transform.Find("Time").GetComponent<UnityEngine.UI.Text>().text = "<color=#DE2F21ff>(本轮已直播)</color>";
                }
            }
        }
        else
        {
            // The locked message names the required level using column 0 of PlayerLv_Data at the
            // index from column 2.
            if (transform.Find("Time").GetComponent<UnityEngine.UI.Text>().text != "<color=#DE2F21ff>(未达到-@)</color>".Replace("@",
                  MainLoad.PlayerLv_Data[int.Parse(MainLoad.Festival_All[int.Parse(name)][2])][0]))
            {
                transform.Find("Time").GetComponent<UnityEngine.UI.Text>().text = "<color=#DE2F21ff>(未达到-@)</color>".Replace("@",
                     MainLoad.PlayerLv_Data[int.Parse(MainLoad.Festival_All[int.Parse(name)][2])][0]);
            }
        }

        // The mask is hidden only when the level is reached and this festival has not yet been run
        // this round.
        if (playerLv >= int.Parse(MainLoad.Festival_All[int.Parse(name)][2]) && MainLoad.FestivalData_Now[int.Parse(name)][0] == "0")
        {
            if (transform.Find("StartBT").Find("Mask").gameObject.activeSelf)
            {
                transform.Find("StartBT").Find("Mask").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!transform.Find("StartBT").Find("Mask").gameObject.activeSelf)
            {
                transform.Find("StartBT").Find("Mask").gameObject.SetActive(true);
            }
        }
    }

    //开始按钮
    void StartBT()
    {
        // The conditions are checked again here rather than trusting the mask, so a press on a
        // masked button still lands in a tip branch.
        if (playerLv >= int.Parse(MainLoad.Festival_All[int.Parse(name)][2]))
        {
            if (MainLoad.FestivalData_Now[int.Parse(name)][0] == "0")
            {
                // Clears the active skill, timers and line count, so each festival starts from a
                // fresh session.
                MainLoad.skillID_now = -1;
                MainLoad.skillTime_Last = 0;
                // Marking the festival as run makes a second press fall into the "refresh" tip
                // branch.
                MainLoad.FestivalData_Now[int.Parse(name)][0] = "1";
                MainLoad.SellID = 1;
                MainLoad.FestivalID_now = int.Parse(name);
                MainLoad.GameTimeLast_Now = 0;
                MainLoad.LineNum_Now = "0";
                MainLoad.isPause = false;
                MainLoad.isSelling = true;
                MainLoad.isOpenFestivalPanel = false;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string> { "1", "请刷新后再次开始！" });
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "您未达到“@”！".Replace("@",
                   MainLoad.PlayerLv_Data[int.Parse(MainLoad.Festival_All[int.Parse(name)][2])][0]) });
        }
        MainLoad.AudioID = 1;
    }

}
