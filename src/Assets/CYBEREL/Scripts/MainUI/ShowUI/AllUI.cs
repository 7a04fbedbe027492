/*
 * Drives the top-level UI. At start it clears the pause and selling flags and decides whether the
 * offline award panel should open. Each frame it refreshes daily counters on a long countdown and
 * swaps MainUI and GameUI when MainLoad.isSelling flips. The swap shows SwitchUI first and brings
 * the other panel in 0.3 seconds later through Invoke, so the method names passed as strings must
 * stay in sync.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AllUI : MonoBehaviour
{
    /// <summary>
    /// Holds the isSelling value seen last frame. Start sets both to false, so only a real change
    /// triggers the swap.
    /// </summary>
    private bool isSelling_last;
    private int updateCD_TaskOrPK;

    void Start()
    {
        initData();
        initShow();
    }

    void Update()
    {
        UpdateData();
        UpdateShow();
    }

    void initData()
    {
        MainLoad.isPause = false;
        MainLoad.isSelling = false;
        isSelling_last = false;
        //第一次进入游戏
        if (MainLoad.Perdata[7] == "-1")
        {
            MainLoad.Perdata[7] = MainLoad.Time_StartGame.ToString();
        }
        //之前有进入过游戏
        else
        {
            // Duration makes the gap absolute, so a stored time later than the start time still
            // counts. For example, a stored 10:00 and a start of 15:30 give 5.5 hours, which opens
            // the panel.
            System.TimeSpan tempSpan = MainLoad.Time_StartGame.Subtract(System.Convert.ToDateTime(MainLoad.Perdata[7])).Duration();
            //间隔超过或等于4小时
            if (tempSpan.TotalHours >= 4)
            {
                MainLoad.isOpenOutLineAwardPanel = true;
            }
            //间隔不足4小时
            else
            {
                MainLoad.isOpenOutLineAwardPanel = false;
            }
        }
    }

    void initShow()
    {
        transform.Find("MainUI").gameObject.SetActive(true);
        transform.Find("GameUI").gameObject.SetActive(false);
        transform.Find("SwitchUI").gameObject.SetActive(false);
    }


    void UpdateData()
    {
        //任务数据刷新
        updateDayTask_PK_Data();
    }

    void UpdateShow()
    {
        if(isSelling_last != MainLoad.isSelling)
        {
            isSelling_last = MainLoad.isSelling;
            //开始售卖
            if (MainLoad.isSelling)
            {
                //主UI隐藏
                if (transform.Find("MainUI").gameObject.activeSelf)
                {
                    transform.Find("MainUI").gameObject.SetActive(false);
                }
                //切换UI展示
                if (!transform.Find("SwitchUI").gameObject.activeSelf)
                {
                    transform.Find("SwitchUI").gameObject.SetActive(true);
                }
                //游戏UI展示
                Invoke("GameUIShow", 0.3f);
            }
            else
            {
                //游戏UI隐藏
                if (transform.Find("GameUI").gameObject.activeSelf)
                {
                    transform.Find("GameUI").gameObject.SetActive(false);
                }
                //切换UI展示
                if (!transform.Find("SwitchUI").gameObject.activeSelf)
                {
                    transform.Find("SwitchUI").gameObject.SetActive(true);
                }
                //主UI展示
                Invoke("MainUIShow", 0.3f);
            }

        }
        //未结束引导
        if (MainLoad.Guide_ID < 12)
        {
            // GuideUI stays visible while Guide_ID is below 12 and is hidden from 12 on.
            if (!transform.Find("GuideUI").gameObject.activeSelf)
            {
                transform.Find("GuideUI").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("GuideUI").gameObject.activeSelf)
            {
                transform.Find("GuideUI").gameObject.SetActive(false);
            }
        }
    }

    void updateDayTask_PK_Data()
    {
        // The counter starts at zero, so the first check runs on the first frame; after that it
        // runs once every 3601 frames.
        if (updateCD_TaskOrPK > 0)
        {
            updateCD_TaskOrPK--;
        }
        else
        {
            updateCD_TaskOrPK = 3600;
            //每日任务 - 第一次进入游戏
            if (MainLoad.Perdata[11] == "-1")
            {
                MainLoad.DayTask_now = new List<List<string>>();
                MainLoad.DayTask_now = FormulaData.TaskCreate(1);
            }
            //每日任务 - 第二天
            if (MainLoad.Perdata[11] != System.DateTime.Now.Year.ToString() + "|" + System.DateTime.Now.Month.ToString() + "|" + System.DateTime.Now.Day.ToString())
            {
                MainLoad.Perdata[11] = System.DateTime.Now.Year.ToString() + "|" + System.DateTime.Now.Month.ToString() + "|" + System.DateTime.Now.Day.ToString();
                MainLoad.Perdata[10] = "0";
                MainLoad.isSaveData = true;
            }
            //粉丝PK - 自动发起
            if (MainLoad.Perdata[9] != System.DateTime.Now.Year.ToString() + "|" + System.DateTime.Now.Month.ToString() + "|" + System.DateTime.Now.Day.ToString())
            {
                MainLoad.Perdata[9] = System.DateTime.Now.Year.ToString() + "|" + System.DateTime.Now.Month.ToString() + "|" + System.DateTime.Now.Day.ToString();
                MainLoad.Perdata[8] = "0";
                MainLoad.isSaveData = true;
            }
            //节目剪辑每日刷新
            if (MainLoad.Perdata[14] != System.DateTime.Now.Year.ToString() + "|" + System.DateTime.Now.Month.ToString() + "|" + System.DateTime.Now.Day.ToString())
            {
                MainLoad.Perdata[14] = System.DateTime.Now.Year.ToString() + "|" + System.DateTime.Now.Month.ToString() + "|" + System.DateTime.Now.Day.ToString();
                MainLoad.Perdata[13] = "0";
                MainLoad.isSaveData = true;
            }
        }
    }

    void MainUIShow()
    {
        if (!transform.Find("MainUI").gameObject.activeSelf)
        {
            transform.Find("MainUI").gameObject.SetActive(true);
        }
    }

    void GameUIShow()
    {
        if (!transform.Find("GameUI").gameObject.activeSelf)
        {
            transform.Find("GameUI").gameObject.SetActive(true);
        }
    }
}
