/*
 * Mirrors a set of MainLoad boolean flags onto child panels every frame and drains
 * MainLoad.TipShow into popup prefabs. UpdateShow checks each flag independently, so several
 * panels can be open together. The shared "Back" child is shown whenever at least one flag is set.
 * Other code only sets flags or queues tips; this component performs the actual activation and
 * instantiation. Tips are consumed one per frame from the front of the list, so a burst of queued
 * tips appears over consecutive frames instead of all at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PanelUI : MonoBehaviour {

    /// <summary>
    /// Recomputed from scratch on every UpdateShow call. It is true when any panel flag is set this
    /// frame.
    /// </summary>
    bool isShowBack;

    /// <summary>
    /// Tip prefabs are loaded once in Awake and cloned for each queued tip in UpdateTipShow.
    /// </summary>
    GameObject TipText, TipCash, TipGoods, TipLvUp, TipSkill;

    void Awake () {
        initData();
	}
	void Update () {
        UpdateShow();
        UpdateTipShow();
    }

    /// <summary>
    /// Runs in Awake, so the prefabs are ready before the first Update can dequeue a tip.
    /// </summary>
    void initData() {
        TipText = (GameObject)Resources.Load("TipShow/TipText");
        TipCash = (GameObject)Resources.Load("TipShow/TipCash");
        TipGoods = (GameObject)Resources.Load("TipShow/TipGoods");
        TipLvUp = (GameObject)Resources.Load("TipShow/TipLvUp");
        TipSkill = (GameObject)Resources.Load("TipShow/TipSkill");
    }
    void UpdateShow() {
        // Cleared first so that "Back" hides as soon as every flag below is false.
        isShowBack = false;
        
        // Every block follows this pattern: set flag means the child is activated and counts
        // toward the backdrop; clear flag means the child is deactivated. Each panel's own
        // OnEnable therefore runs when its flag turns true.
        if (MainLoad.isOpenUpRoomPanel) {
            isShowBack = true;
            // activeSelf is checked so SetActive is only called on an actual state change, not
            // every frame.
            if (!transform.Find("UpRoomPanel").gameObject.activeSelf) {
                transform.Find("UpRoomPanel").gameObject.SetActive(true);
            }
        }
        else {
            // Deactivating the child is how a panel closes once its own code clears the flag.
            if (transform.Find("UpRoomPanel").gameObject.activeSelf) {
                transform.Find("UpRoomPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenUpLooksPanel) {
            isShowBack = true;
            if (!transform.Find("UpLooksPanel").gameObject.activeSelf) {
                transform.Find("UpLooksPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("UpLooksPanel").gameObject.activeSelf) {
                transform.Find("UpLooksPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenSkillPanel) {
            isShowBack = true;
            if (!transform.Find("SkillPanel").gameObject.activeSelf) {
                transform.Find("SkillPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("SkillPanel").gameObject.activeSelf) {
                transform.Find("SkillPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenGoodsBuyPanel) {
            isShowBack = true;
            if (!transform.Find("GoodsBuyPanel").gameObject.activeSelf) {
                transform.Find("GoodsBuyPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("GoodsBuyPanel").gameObject.activeSelf) {
                transform.Find("GoodsBuyPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenCangPanel) {
            isShowBack = true;
            if (!transform.Find("CangPanel").gameObject.activeSelf) {
                transform.Find("CangPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("CangPanel").gameObject.activeSelf) {
                transform.Find("CangPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenPausePanel) {
            isShowBack = true;
            if (!transform.Find("PausePanel").gameObject.activeSelf) {
                transform.Find("PausePanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("PausePanel").gameObject.activeSelf) {
                transform.Find("PausePanel").gameObject.SetActive(false);
            }
        }
        // EndPanel and EndPKPanel use separate flags, so both can be active at the same time.
        if (MainLoad.isOpenEndPanel) {
            isShowBack = true;
            if (!transform.Find("EndPanel").gameObject.activeSelf) {
                transform.Find("EndPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("EndPanel").gameObject.activeSelf) {
                transform.Find("EndPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenEndPKPanel) {
            isShowBack = true;
            if (!transform.Find("EndPKPanel").gameObject.activeSelf) {
                transform.Find("EndPKPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("EndPKPanel").gameObject.activeSelf) {
                transform.Find("EndPKPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenGoodsSellPanel) {
            isShowBack = true;
            if (!transform.Find("GoodsSellPanel").gameObject.activeSelf) {
                transform.Find("GoodsSellPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("GoodsSellPanel").gameObject.activeSelf) {
                transform.Find("GoodsSellPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenAchievePanel) {
            isShowBack = true;
            if (!transform.Find("AchievePanel").gameObject.activeSelf) {
                transform.Find("AchievePanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("AchievePanel").gameObject.activeSelf) {
                transform.Find("AchievePanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenFestivalPanel) {
            isShowBack = true;
            if (!transform.Find("FestivalPanel").gameObject.activeSelf) {
                transform.Find("FestivalPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("FestivalPanel").gameObject.activeSelf) {
                transform.Find("FestivalPanel").gameObject.SetActive(false);
            }
        }
        // OutLineAwardPanel clears this flag from its buttons, which hides it here on the next
        // frame.
        if (MainLoad.isOpenOutLineAwardPanel) {
            isShowBack = true;
            if (!transform.Find("OutLineAwardPanel").gameObject.activeSelf) {
                transform.Find("OutLineAwardPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("OutLineAwardPanel").gameObject.activeSelf) {
                transform.Find("OutLineAwardPanel").gameObject.SetActive(false);
            }
        }
        // The flag is spelled isOpenLinePkPanel, but the child it drives is named "LinePKPanel".
        if (MainLoad.isOpenLinePkPanel) {
            isShowBack = true;
            if (!transform.Find("LinePKPanel").gameObject.activeSelf) {
                transform.Find("LinePKPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("LinePKPanel").gameObject.activeSelf) {
                transform.Find("LinePKPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenDayTaskPanel) {
            isShowBack = true;
            if (!transform.Find("DayTaskPanel").gameObject.activeSelf) {
                transform.Find("DayTaskPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("DayTaskPanel").gameObject.activeSelf) {
                transform.Find("DayTaskPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenSetPanel) {
            isShowBack = true;
            if (!transform.Find("SetPanel").gameObject.activeSelf) {
                transform.Find("SetPanel").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("SetPanel").gameObject.activeSelf) {
                transform.Find("SetPanel").gameObject.SetActive(false);
            }
        }

        // The backdrop is evaluated only after every panel flag has been checked.
        if (isShowBack) {
            if (!transform.Find("Back").gameObject.activeSelf) {
                transform.Find("Back").gameObject.SetActive(true);
            }
        }
        else {
            if (transform.Find("Back").gameObject.activeSelf) {
                transform.Find("Back").gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Each TipShow entry is a string list whose element 0 selects the tip type and whose later
    /// elements carry its data.
    /// </summary>
    void UpdateTipShow() {
        if (MainLoad.TipShow.Count > 0) {
            // Types "0" and "1" both use TipText and differ only in colour: green for "0", red for
            // "1".
            if (MainLoad.TipShow[0][0] == "0") {
                GameObject Obj = Instantiate(TipText);
                Obj.transform.parent = transform;
                Obj.transform.Find("Text").GetComponent<Text>().text = MainLoad.TipShow[0][1];
                Obj.transform.Find("Text").GetComponent<Text>().color = new Color(0.1f, 0.68f, 0f, 1f);
            }
            else if (MainLoad.TipShow[0][0] == "1") {
                GameObject Obj = Instantiate(TipText);
                Obj.transform.parent = transform;
                Obj.transform.Find("Text").GetComponent<Text>().text = MainLoad.TipShow[0][1];
                Obj.transform.Find("Text").GetComponent<Text>().color = new Color(0.87f, 0.18f, 0.13f, 1f);
            }
            else if (MainLoad.TipShow[0][0] == "2") {
                GameObject Obj = Instantiate(TipCash);
                Obj.transform.parent = transform;
                Obj.transform.Find("CashNum").Find("Num").GetComponent<Text>().text = "+@".Replace("@", FormulaData.NumShow(0, int.Parse(MainLoad.TipShow[0][1]), 2));
            }
            else if (MainLoad.TipShow[0][0] == "3") {
                GameObject Obj = Instantiate(TipGoods);
                Obj.transform.parent = transform;
                Obj.name = MainLoad.TipShow[0][1];
                Obj.GetComponent<TipGoods>().Num = int.Parse(MainLoad.TipShow[0][2]);
            }
            else if (MainLoad.TipShow[0][0] == "4") {
                MainLoad.AudioID = 2;
                GameObject Obj = Instantiate(TipLvUp);
                Obj.transform.parent = transform;
                Obj.transform.localPosition = new Vector3(0f, 0f, 0f);
                Obj.name = MainLoad.TipShow[0][1];
            }
            else if (MainLoad.TipShow[0][0] == "5") {
                MainLoad.AudioID = 3;
                GameObject Obj = Instantiate(TipSkill);
                Obj.transform.parent = transform;
                Obj.transform.localPosition = new Vector3(0f, 0f, 0f);
                Obj.name = MainLoad.TipShow[0][1];
            }

            // The entry is removed even when its type matches none of the branches, so an unknown
            // type is dropped without blocking later tips.
            MainLoad.TipShow.RemoveAt(0);
        }
    }
}
