/*
 * Shows the end-of-broadcast summary and settles it when the player leaves. Enabling the panel
 * sets MainLoad.isPause, pins Guide_ID at 20 and prints the five EndData figures. Closing records
 * day-task progress from those figures. The triple button instead requests an ad, and Update polls
 * MainLoad.ADData each frame; once both entries read 1 it records the same progress with the two
 * income figures tripled, adds the tripled income to cash and queues it as a tip. Either path
 * bumps Perdata[5], lowers Perdata[6], requests a save and clears the selling, pause and open
 * flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EndPanel : MonoBehaviour {

    void Start() {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => {CloseBT();});
        transform.Find("DoubleBT").GetComponent<Button>().onClick.AddListener(() => {DoubleBT();});

        initShow();
    }

    void OnEnable() {
        transform.localPosition = new Vector3(0f,500f,0f);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.OutBack);
    }

    void Update() {
        UpdateADData();
    }

    void initShow() {
        transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "+3倍";
    }

    void OnEnableData() {
        // Play stays paused from here until one of the two settle paths clears the flag.
        MainLoad.isPause = true;
        MainLoad.Guide_ID = 20;
    }

    void OnEnableShow() {
        // The title is set only for SellID 0 or 1; any other value leaves the previous text.
        if (MainLoad.SellID == 0) {
            transform.Find("Title").GetComponent<Text>().text = "今日直播结束";
        } else if (MainLoad.SellID == 1) {
            transform.Find("Title").GetComponent<Text>().text = "带货节直播结束";
        }

        // EndData holds the sold count (0), peak online (1), fans gained (2), sales income (3) and
        // tip income (4); only index 0 is shown unformatted.
        transform.Find("SellNum").GetComponent<Text>().text = "售出货物：@".Replace("@",MainLoad.EndData[0]);
        transform.Find("LineNum").GetComponent<Text>().text = "最高在线：@".Replace("@",FormulaData.NumShow(0, int.Parse(MainLoad.EndData[1]),2));
        transform.Find("FansAdd").GetComponent<Text>().text = "粉丝增加：@".Replace("@",FormulaData.NumShow(0, int.Parse(MainLoad.EndData[2]),2));
        transform.Find("SellCash").GetComponent<Text>().text = "带货收入：@".Replace("@",FormulaData.NumShow(0, int.Parse(MainLoad.EndData[3]),2));
        transform.Find("AwardCash").GetComponent<Text>().text = "打赏收入：@".Replace("@",FormulaData.NumShow(0, int.Parse(MainLoad.EndData[4]),2));
    }

    //更新广告数据
    void UpdateADData() {
        // DoubleBT leaves ADData at {1,0}, so this branch waits until the second entry also reads
        // 1; resetting the first to -1 makes it run only once.
        if (MainLoad.ADData[0] == 1 && MainLoad.ADData[1] == 1) {
            MainLoad.ADData[0] = -1;
            MainLoad.ADData[1] = 0;//置零

            MainLoad.Perdata[5] = (int.Parse(MainLoad.Perdata[5])+1).ToString();//加1
            MainLoad.Perdata[6] = (int.Parse(MainLoad.Perdata[6])-1).ToString();
            //每日任务
            if (MainLoad.SellID == 0) {
                FormulaData.DayTaskAdd("0",1);
            } else if (MainLoad.SellID == 1) {
                FormulaData.DayTaskAdd("1",1);
            }
            FormulaData.DayTaskAdd("7",int.Parse(MainLoad.EndData[2]));
            FormulaData.DayTaskAdd("8",int.Parse(MainLoad.EndData[0]));
            // The income tasks count tripled amounts here but raw amounts in CloseBT.
            FormulaData.DayTaskAdd("9",int.Parse(MainLoad.EndData[3])*3);
            FormulaData.DayTaskAdd("10",int.Parse(MainLoad.EndData[4])*3);
            //资金变化
            MainLoad.Perdata[1] = MainLoad.Perdata[1].Split('|')[0] + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) + (int.Parse(MainLoad.EndData[3]) + int.Parse(MainLoad.EndData[4])) * 3).ToString();
            if (int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= 100000000) {
                // Carries one unit into the high part, turning "0|100002000" into "1|2000"; this
                // carry runs once per credit.
                MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0]) + 1).ToString() + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) - 100000000).ToString();
            }
            //添加隐藏提示
            MainLoad.TipShow.Add(new List<string>{"2",((int.Parse(MainLoad.EndData[3]) + int.Parse(MainLoad.EndData[4])) * 3).ToString()});

            MainLoad.isSaveData = true;//存储

            MainLoad.isSelling = false;

            MainLoad.isPause = false;
            MainLoad.isOpenEndPanel = false;
        }
    }

    /// <summary>
    /// Only starts the ad request; the settling happens later in UpdateADData.
    /// </summary>
    void DoubleBT() {
        MainLoad.AudioID = 1;
        MainLoad.ADData[0] = 1;
        MainLoad.ADData[1] = 0;
        MainLoad.isShowAD = true;//启动广告
    }

    /// <summary>
    /// This path changes no cash; it records day tasks with the raw figures and closes the panel.
    /// </summary>
    void CloseBT() {
        MainLoad.AudioID = 1;
        MainLoad.Perdata[5] = (int.Parse(MainLoad.Perdata[5])+1).ToString();//加1
        MainLoad.Perdata[6] = (int.Parse(MainLoad.Perdata[6])-1).ToString();
        //每日任务
        if (MainLoad.SellID == 0) {
            FormulaData.DayTaskAdd("0",1);
        } else if (MainLoad.SellID == 1) {
            FormulaData.DayTaskAdd("1",1);
        }
        FormulaData.DayTaskAdd("7",int.Parse(MainLoad.EndData[2]));
        FormulaData.DayTaskAdd("8",int.Parse(MainLoad.EndData[0]));
        FormulaData.DayTaskAdd("9",int.Parse(MainLoad.EndData[3]));
        FormulaData.DayTaskAdd("10",int.Parse(MainLoad.EndData[4]));

        MainLoad.isSaveData = true;//存储

        MainLoad.isSelling = false;

        MainLoad.isPause = false;
        MainLoad.isOpenEndPanel = false;
    }

}
