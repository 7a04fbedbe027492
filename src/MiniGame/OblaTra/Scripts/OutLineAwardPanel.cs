/*
 * Shows an offline reward panel that slides in from above, prices the time since the last saved
 * timestamp and credits the player's cash when a button is pressed. Each activation recomputes
 * whole hours away, capped at MainLoad.OutLineAwardTime_Max, and displays the matching cash.
 * Either button stamps the new time, adds the single or tripled amount, queues a cash tip,
 * requests a save and clears the open flag so PanelUI hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class OutLineAwardPanel : MonoBehaviour {

    int TimeOut;

    void Start() {
        transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(delegate () {
            GetBT();
        });
        transform.Find("DoubleBT").GetComponent<Button>().onClick.AddListener(delegate () {
            DoubleBT();
        });
        initShow();
    }
    /// <summary>
    /// Unity calls OnEnable before Start on the first activation, so the amount is already filled
    /// in before the button captions are set.
    /// </summary>
    void OnEnable() {
        transform.localPosition = new Vector3(0f, 500f, 0f);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow() {
        transform.Find("Title").GetComponent<Text>().text = "离线奖励";
        transform.Find("GetBT").Find("Text").GetComponent<Text>().text = "领取奖励";
        transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "3倍奖励";
    }
    void OnEnableData() {
        // Duration() makes the gap non-negative whichever time is later; TotalHours is then
        // truncated, so 5.9 hours pays as 5.
        System.TimeSpan ts = MainLoad.Time_StartGame.Subtract(System.Convert.ToDateTime(MainLoad.Perdata[7])).Duration();
        TimeOut = (int)ts.TotalHours;
        if (TimeOut > MainLoad.OutLineAwardTime_Max) {
            TimeOut = MainLoad.OutLineAwardTime_Max;
        }
    }
    void OnEnableShow() {
        transform.Find("Cash").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(0, FormulaData.CashGetOutLine(TimeOut), 1);
    }

    void GetBT() {
        MainLoad.AudioID = 1;
        // Resetting the stored timestamp means the next offline period is measured from this
        // session's start.
        MainLoad.Perdata[7] = MainLoad.Time_StartGame.ToString();
        // Perdata[1] holds cash as "high|low". The reward is added to the low part, and a low part
        // reaching 100000000 carries one into the high part: "2|99999990" plus 20 gives
        // "2|100000010", then "3|10". Only one carry is applied per claim.
        MainLoad.Perdata[1] = MainLoad.Perdata[1].Split('|')[0] + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) + FormulaData.CashGetOutLine(TimeOut)).ToString();
        if (int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= 100000000) {
            MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0]) + 1).ToString() + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) - 100000000).ToString();
        }

        // Type "2" entries are turned into a "+amount" cash tip by PanelUI.UpdateTipShow.
        MainLoad.TipShow.Add(new List<string> { "2", FormulaData.CashGetOutLine(TimeOut).ToString() });

        MainLoad.isSaveData = true;
        MainLoad.isOpenOutLineAwardPanel = false;
    }
    void DoubleBT() {
        MainLoad.AudioID = 1;
        MainLoad.Perdata[7] = MainLoad.Time_StartGame.ToString();
        // Same as GetBT with three times the reward; it also sets isShowAD.
        MainLoad.Perdata[1] = MainLoad.Perdata[1].Split('|')[0] + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) + FormulaData.CashGetOutLine(TimeOut) * 3).ToString();
        if (int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= 100000000) {
            MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0]) + 1).ToString() + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) - 100000000).ToString();
        }

        MainLoad.TipShow.Add(new List<string> { "2", (FormulaData.CashGetOutLine(TimeOut) * 3).ToString() });

        MainLoad.isSaveData = true;
        MainLoad.isOpenOutLineAwardPanel = false;
        MainLoad.isShowAD = true;
    }
}
