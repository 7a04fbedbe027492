/*
 * Drives one entry of the PK challenge list, and the GameObject's name is parsed as its index into
 * PlayerLv_Data and LinePKData_now. On enable it decides whether the entry is unlocked by
 * comparing MainLoad.Perdata[0] with the level thresholds. Every frame it greys the button once
 * the entry's challenge counter is above zero. A click starts a PK round by writing shared
 * MainLoad state, including SellID 2, which PerMessage reads to pick PK messages.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PerPK : MonoBehaviour
{
    int playerLv;
    void Start()
    {
        transform.Find("PkBT").GetComponent<Button>().onClick.AddListener(() => { PkBT(); });
        initShow();
    }
    void OnEnable()
    {
        Invoke("OnEnableShow", 0.1f);
    }
    private void Update()
    {
        updateShow();
    }
    void initShow()
    {
        transform.Find("Name").GetComponent<Text>().text = MainLoad.PlayerLv_Data[int.Parse(name)][0];
        transform.Find("UnLockTip").GetComponent<Text>().text = "（粉丝@解锁）".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.PlayerLv_Data[int.Parse(name)][1]),1));
    }
    void OnEnableShow()
    {
        playerLv = 0;
        // playerLv ends as the last index whose column 1 threshold is at most Perdata[0]. With
        // thresholds 0, 100 and 500 and a Perdata[0] of 300, it is 1. If none match it stays 0, so
        // entry 0 is always unlocked.
        for (int i = 0; i < MainLoad.PlayerLv_Data.Count; i++)
        {
            if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.PlayerLv_Data[i][1]))
            {
                playerLv = i;
            }
        }
        if (playerLv >= int.Parse(name))
        {
            transform.Find("UnLockTip").gameObject.SetActive(false);
            transform.Find("PkBT").gameObject.SetActive(true);
        }
        else
        {
            transform.Find("UnLockTip").gameObject.SetActive(true);
            transform.Find("PkBT").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Runs every frame but only writes the mask and label when they differ from the wanted state.
    /// </summary>
    void updateShow()
    {
        if (int.Parse(MainLoad.LinePKData_now[int.Parse(name)][0])<=0)
        {
            if (transform.Find("PkBT").Find("Mask").gameObject.activeSelf)
            {
                transform.Find("PkBT").Find("Mask").gameObject.SetActive(false);
            }
            if (transform.Find("PkBT").Find("Text").GetComponent<Text>().text != "挑战")
            {
                transform.Find("PkBT").Find("Text").GetComponent<Text>().text = "挑战";
            }
        }
        else
        {
            if (!transform.Find("PkBT").Find("Mask").gameObject.activeSelf)
            {
                transform.Find("PkBT").Find("Mask").gameObject.SetActive(true);
            }
            if (transform.Find("PkBT").Find("Text").GetComponent<Text>().text != "已挑战")
            {
                transform.Find("PkBT").Find("Text").GetComponent<Text>().text = "已挑战";
            }
        }
    }
    void PkBT()
    {
        if (int.Parse(MainLoad.LinePKData_now[int.Parse(name)][0])<=0)
        {
            MainLoad.PKID_now = int.Parse(name);
            // Incrementing the counter makes updateShow switch the button to its done state on the
            // next frame, so a second click only queues a tip.
            MainLoad.LinePKData_now[int.Parse(name)][0] = (int.Parse(MainLoad.LinePKData_now[int.Parse(name)][0] )+ 1).ToString();
            MainLoad.skillID_now = -1;
            MainLoad.skillTime_Last = 0;
            MainLoad.PKNum = 50;
            MainLoad.SellID = 2;
            MainLoad.GameTimeLast_Now = 0;
            MainLoad.LineNum_Now = "0";
            MainLoad.isPause = false;
            MainLoad.isSelling = true;
            MainLoad.isOpenLinePkPanel = false;
        }
        else
        {
            MainLoad.TipShow.Add(new List<string>() { "1", "今日已挑战！" });
        }
        MainLoad.AudioID= 1;
    }
}
