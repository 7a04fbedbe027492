/*
 * Runs a selling session while isSelling is set and isPause is not, counting frames in
 * GameTimeLast_Now. Every 60th frame it grows fans and recomputes the online count and its peak.
 * By SellID it then tries a warehouse sale (0), a festival sale (1) or a support-rate step (2),
 * and queues a tip on level-up. The session stops at GameTimeMax frames, when the warehouse
 * empties, or in PK when the rate reaches 0 or 100, and it opens the matching end panel. OnEnable
 * resets the EndData totals.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//直播带货

public class GameUI : MonoBehaviour {

    /// <summary>
    /// Frames left before the rival draws a new skill; 0 makes the next PK frame draw one.
    /// </summary>
    int skillTime_other;//对方技能剩余时间
    bool isSellOut;//商品已售完

    void Start() {
        transform.Find("PauseBT").GetComponent<Button>().onClick.AddListener(delegate () {
            PauseBT();
        });
        transform.Find("GoodsPriceBT").GetComponent<Button>().onClick.AddListener(delegate () {
            GoodsPriceBT();
        });
    }
    void OnEnable() {
        OnEnableData();
    }
    void Update() {
        if (MainLoad.isSelling && !MainLoad.isPause) {
            UpdateData();
            UpdateShow();
            UpdateEnd();
        }
    }

    void OnEnableData() {
        //0售出货物 1最高在线 2粉丝增加 3带货收入 4打赏收入
        MainLoad.EndData = new List<string> { "0", "0", "0", "0", "0" };
        skillTime_other = 0;
        isSellOut = false;
        transform.Find("PKNum").gameObject.SetActive(MainLoad.SellID == 2);
        transform.Find("AllGoods").gameObject.SetActive(MainLoad.SellID != 2);
    }
    void UpdateData() {
        MainLoad.GameTimeLast_Now++;
        if (MainLoad.SellID == 2) {
            UpdateSkillOther();
        }
        if (MainLoad.GameTimeLast_Now % 60 == 0) {
            int playerLv_last = PlayerLv();
            FansAdd(MainLoad.FansOrSellNum_now[0]);
            // Online equals fans * lineNumForAllInit / 100 plus seconds elapsed *
            // lineNumForTimeInit: 5000 fans with 2 and 3 at frame 600 gives 100 + 30 = 130.
            MainLoad.LineNum_Now = ((int)(int.Parse(MainLoad.Perdata[0]) * MainLoad.lineNumForAllInit / 100 + MainLoad.GameTimeLast_Now / 60 * MainLoad.lineNumForTimeInit)).ToString();
            if (int.Parse(MainLoad.LineNum_Now) > int.Parse(MainLoad.EndData[1])) {
                MainLoad.EndData[1] = MainLoad.LineNum_Now;
            }
            if (MainLoad.SellID == 0) {
                SellGoods();
            }
            else if (MainLoad.SellID == 1) {
                SellGoods_Festival();
            }
            else if (MainLoad.SellID == 2) {
                UpdatePKNum();
            }
            if (PlayerLv() > playerLv_last) {
                MainLoad.TipShow.Add(new List<string> { "4", PlayerLv().ToString() });
            }
        }
    }
    void UpdateShow() {
        transform.Find("Time").GetComponent<Text>().text = "剩余时间：@秒".Replace("@", ((MainLoad.GameTimeMax - MainLoad.GameTimeLast_Now) / 60).ToString());
        transform.Find("LineNum").GetComponent<Text>().text = "在线：@".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.LineNum_Now), 2));
    }
    void UpdateEnd() {
        if (MainLoad.GameTimeLast_Now >= MainLoad.GameTimeMax || isSellOut || (MainLoad.SellID == 2 && (MainLoad.PKNum <= 0 || MainLoad.PKNum >= 100))) {
            MainLoad.isPause = true;
            if (MainLoad.SellID == 2) {
                MainLoad.isOpenEndPKPanel = true;
            }
            else {
                MainLoad.isOpenEndPanel = true;
            }
            MainLoad.isSaveData = true;
        }
    }

    int PlayerLv() {
        int playerLv = 0;
        // Level is the highest index whose column-1 threshold the fan count meets; below all of
        // them it stays 0.
        for (int i = 0; i < MainLoad.PlayerLv_Data.Count; i++) {
            if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.PlayerLv_Data[i][1])) {
                playerLv = i;
            }
        }
        return playerLv;
    }
    void FansAdd(long num) {
        long fans = long.Parse(MainLoad.Perdata[0]) + num;
        // EndData[2] gains only what was actually added after the FansMax cap.
        if (fans > MainLoad.FansMax) {
            fans = MainLoad.FansMax;
        }
        MainLoad.EndData[2] = (long.Parse(MainLoad.EndData[2]) + fans - long.Parse(MainLoad.Perdata[0])).ToString();
        MainLoad.Perdata[0] = fans.ToString();
    }
    //售卖概率 价格越高越难卖
    bool SellRand(int id) {
        // The chance out of 100 shrinks as the price factor rises: SellRandInit 80 with factor 2
        // gives 80 * 2 / 4 = 40, and factor 4 gives 0.
        return TrueRandom.GetRandom(100) < MainLoad.SellRandInit * (4 - float.Parse(MainLoad.GoodsPriceInit_now[id])) / 4;
    }
    void SellGoods() {
        if (MainLoad.Goods_now.Count > 0) {
            int T = TrueRandom.GetRandom(MainLoad.Goods_now.Count);
            int id = int.Parse(MainLoad.Goods_now[T][0]);
            if (SellRand(id)) {
                // One unit plus one per Line_FansAddInit viewers, capped at the row's stock: 250
                // online with 100 gives 3.
                int num = 1 + int.Parse(MainLoad.LineNum_Now) / MainLoad.Line_FansAddInit;
                if (num > int.Parse(MainLoad.Goods_now[T][1])) {
                    num = int.Parse(MainLoad.Goods_now[T][1]);
                }
                SellAdd(id, num, int.Parse(MainLoad.Goods_now[T][2]));
                MainLoad.Goods_now[T][1] = (int.Parse(MainLoad.Goods_now[T][1]) - num).ToString();
                if (int.Parse(MainLoad.Goods_now[T][1]) <= 0) {
                    MainLoad.Goods_now.RemoveAt(T);
                    // Only emptying the last row sets isSellOut, which UpdateEnd turns into the
                    // end of the session.
                    isSellOut = MainLoad.Goods_now.Count == 0;
                }
            }
        }
    }
    void SellGoods_Festival() {
        // The id is column 3 plus GetRandom over the inclusive range up to column 4 (5 and 8 give
        // a range size of 4); no warehouse stock is taken.
        int id = int.Parse(MainLoad.Festival_All[MainLoad.FestivalID_now][3])
            + TrueRandom.GetRandom(int.Parse(MainLoad.Festival_All[MainLoad.FestivalID_now][4]) - int.Parse(MainLoad.Festival_All[MainLoad.FestivalID_now][3]) + 1);
        if (SellRand(id)) {
            SellAdd(id, 1 + int.Parse(MainLoad.LineNum_Now) / MainLoad.Line_FansAddInit, int.Parse(MainLoad.Goods_All[id][0]) * (1 + MainLoad.FestivalMoneyGet));
        }
    }
    void SellAdd(int id, int num, int price) {
        // Cash carries a percent bonus from FansOrSellNum_now[1]: 3 units at 30 with 20 gives 90 *
        // 120 / 100 = 108.
        long cash = (long)num * price * (100 + MainLoad.FansOrSellNum_now[1]) / 100;
        // Perdata[1] keeps cash as "hundred-millions|rest" and carries over at 100000000:
        // "1|99999990" plus 20 becomes "2|10".
        long cashAll = long.Parse(MainLoad.Perdata[1].Split('|')[1]) + cash;
        MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0]) + cashAll / 100000000).ToString() + "|" + (cashAll % 100000000).ToString();
        MainLoad.EndData[3] = (long.Parse(MainLoad.EndData[3]) + cash).ToString();
        MainLoad.EndData[0] = (int.Parse(MainLoad.EndData[0]) + num).ToString();
        //亏本出售可吸引更多粉丝，价格越低越吸粉
        FansAdd((long)(num * MainLoad.FansAddForGoodsInit * (3 - float.Parse(MainLoad.GoodsPriceInit_now[id]))));
        MainLoad.TipShow.Add(new List<string> { "3", id.ToString(), num.ToString() });
    }
    //对方技能
    void UpdateSkillOther() {
        if (skillTime_other > 0) {
            skillTime_other--;
        }
        else {
            MainLoad.skillID_other = TrueRandom.GetRandom(MainLoad.SkillData_All.Count);
            skillTime_other = int.Parse(MainLoad.SkillData_All[MainLoad.skillID_other][6]);
        }
    }
    //支持率 克制对方技能更容易上涨
    void UpdatePKNum() {
        float rand = 50;
        // The player's skill gains the edge when its id is one above the rival's, and loses it
        // when one below. With no skill (a negative id) the chance stays 50, while
        // RandPKSuccessInit 20 gives a chance of 70 or 30.
        if (MainLoad.skillID_now >= 0 && MainLoad.skillID_now == MainLoad.skillID_other + 1) {
            rand = rand + MainLoad.RandPKSuccessInit;
        }
        else if (MainLoad.skillID_now >= 0 && MainLoad.skillID_other == MainLoad.skillID_now + 1) {
            rand = rand - MainLoad.RandPKSuccessInit;
        }
        if (TrueRandom.GetRandom(100) < rand) {
            MainLoad.PKNum++;
        }
        else {
            MainLoad.PKNum--;
        }
    }

    void PauseBT() {
        MainLoad.isOpenPausePanel = true;
        MainLoad.AudioID = 1;
    }
    void GoodsPriceBT() {
        MainLoad.isOpenGoodsSellPanel = true;
        MainLoad.AudioID = 1;
    }
}
