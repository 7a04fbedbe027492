/*
 * Runs the main menu screen: it wires eleven buttons to handlers, sets their labels and positions
 * once, and refreshes the level title, day count, fans and cash from the shared MainLoad.Perdata
 * string array. Nothing here opens panels or plays audio directly; each handler only raises a
 * MainLoad flag or sets MainLoad.AudioID for other code to act on. Starting a sale either begins
 * at once or, when Perdata[6] is 0 or below, requests an ad, and Update watches MainLoad.ADData to
 * start the sale once the ad reports back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class MainUI : MonoBehaviour {

    /// <summary>
    /// Each button is found by child name, so a renamed or missing child makes Find return null and
    /// throws here, before initShow runs.
    /// </summary>
    void Start() {
        transform.Find("LooksBT").GetComponent<Button>().onClick.AddListener(delegate () {
            LooksBT();
        });
        transform.Find("SkillBT").GetComponent<Button>().onClick.AddListener(delegate () {
            SkillBT();
        });
        transform.Find("RoomBT").GetComponent<Button>().onClick.AddListener(delegate () {
            RoomBT();
        });
        transform.Find("CangBT").GetComponent<Button>().onClick.AddListener(delegate () {
            CangBT();
        });
        transform.Find("GoodsBT").GetComponent<Button>().onClick.AddListener(delegate () {
            GoodsBT();
        });
        transform.Find("AchieveBT").GetComponent<Button>().onClick.AddListener(delegate () {
            AchieveBT();
        });
        transform.Find("FestivalBT").GetComponent<Button>().onClick.AddListener(delegate () {
            FestivalBT();
        });
        transform.Find("LinePkBT").GetComponent<Button>().onClick.AddListener(delegate () {
            LinePkBT();
        });
        transform.Find("StartSellBT").GetComponent<Button>().onClick.AddListener(delegate () {
            StartSellBT();
        });
        transform.Find("DayTaskBT").GetComponent<Button>().onClick.AddListener(delegate () {
            DayTaskBT();
        });
        transform.Find("SetBT").GetComponent<Button>().onClick.AddListener(delegate () {
            SetBT();
        });
        initShow();
    }
    /// <summary>
    /// Runs on every re-enable, not just the first, so the skill selection is cleared and the title
    /// and day text are rebuilt each time the menu reappears.
    /// </summary>
    void OnEnable() {
        OnEnableData();
        OnEnableShow();
    }
    /// <summary>
    /// The ad check runs before the display refresh, so fields it changes are shown in the same
    /// frame.
    /// </summary>
    void Update() {
        UpdateADData();
        UpdateShow();
    }

    void initShow() {
        // Only the values "0" and "1" toggle the two level children; any other value leaves both
        // as they were in the scene.
        if (MainLoad.Perdata[12] == "0") {
            transform.Find("PlayerLv").Find("0").gameObject.SetActive(true);
            transform.Find("PlayerLv").Find("1").gameObject.SetActive(false);
        }
        else if (MainLoad.Perdata[12] == "1") {
            transform.Find("PlayerLv").Find("0").gameObject.SetActive(false);
            transform.Find("PlayerLv").Find("1").gameObject.SetActive(true);
        }
        transform.Find("SetBT").Find("Text").GetComponent<Text>().text = "设置";
        transform.Find("DayTaskBT").Find("Text").GetComponent<Text>().text = "任务";
        transform.Find("AchieveBT").Find("Text").GetComponent<Text>().text = "成就";
        transform.Find("FestivalBT").Find("Text").GetComponent<Text>().text = "带货节";
        transform.Find("LinePkBT").Find("Text").GetComponent<Text>().text = "连线PK";
        transform.Find("LooksBT").Find("Text").GetComponent<Text>().text = "形象";
        transform.Find("SkillBT").Find("Text").GetComponent<Text>().text = "技能";
        transform.Find("RoomBT").Find("Text").GetComponent<Text>().text = "直播间";
        transform.Find("CangBT").Find("Text").GetComponent<Text>().text = "仓库";
        transform.Find("GoodsBT").Find("Text").GetComponent<Text>().text = "采购";
        transform.Find("StartSellBT").Find("Text").GetComponent<Text>().text = "开始直播";
        // Duration 0 places the five bottom buttons instantly at fixed fractions of the scaled
        // screen width, e.g. width 1080 and UIScaler 1 gives -410.4, -205.2, 0, 205.2 and 410.4.
        transform.Find("GoodsBT").DOLocalMoveX(-0.38f * (Screen.width * (1f / MainLoad.UIScaler)), 0f);
        transform.Find("LooksBT").DOLocalMoveX(-0.19f * (Screen.width * (1f / MainLoad.UIScaler)), 0f);
        transform.Find("SkillBT").DOLocalMoveX(0f, 0f);
        transform.Find("RoomBT").DOLocalMoveX(0.19f * (Screen.width * (1f / MainLoad.UIScaler)), 0f);
        transform.Find("CangBT").DOLocalMoveX(0.38f * (Screen.width * (1f / MainLoad.UIScaler)), 0f);
    }
    void OnEnableData() {
        MainLoad.skillID_now = -1;
    }
    void OnEnableShow() {
        // The loop never breaks, so the last entry whose threshold in column 1 is at most the fan
        // count wins; fans 500 against thresholds 0, 100, 1000 picks the second title, and with no
        // match the text is left unchanged.
        for (int i = 0; i < MainLoad.PlayerLv_Data.Count; i++) {
            if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.PlayerLv_Data[i][1])) {
                transform.Find("PlayerLv").Find("Title").GetComponent<Text>().text = MainLoad.PlayerLv_Data[i][0];
            }
        }
        transform.Find("StartSellBT").Find("Days").GetComponent<Text>().text = "(第@天)".Replace("@", MainLoad.Perdata[5]);
    }
    void UpdateShow() {
        // Text is only assigned when the formatted value differs, which avoids rewriting the label
        // every frame.
        if (transform.Find("Fans").Find("Num").GetComponent<Text>().text != FormulaData.NumShow(0, int.Parse(MainLoad.Perdata[0]), 2)) {
            transform.Find("Fans").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(0, int.Parse(MainLoad.Perdata[0]), 2);
        }
        // Perdata[1] must hold two integers separated by '|', and both parts go to NumShow; a
        // missing part throws IndexOutOfRangeException.
        if (transform.Find("Cash").Find("Num").GetComponent<Text>().text != FormulaData.NumShow(int.Parse(MainLoad.Perdata[1].Split('|')[0]), int.Parse(MainLoad.Perdata[1].Split('|')[1]), 2)) {
            transform.Find("Cash").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(int.Parse(MainLoad.Perdata[1].Split('|')[0]), int.Parse(MainLoad.Perdata[1].Split('|')[1]), 2);
        }
    }
    void UpdateADData() {
        // StartSellBT leaves ADData at 0,0; once ADData[1] becomes 1 this block runs, sets
        // ADData[0] to -1 so it fires only once, repeats StartSellBT's resets, refills Perdata[6]
        // to "20" and asks for a save.
        if (MainLoad.ADData[0] == 0 && MainLoad.ADData[1] == 1) {
            MainLoad.ADData[0] = -1;
            MainLoad.ADData[1] = 0;
            MainLoad.skillID_now = -1;
            MainLoad.skillTime_Last = 0;
            MainLoad.SellID = 0;
            MainLoad.GameTimeLast_Now = 0;
            MainLoad.LineNum_Now = "0";
            MainLoad.isPause = false;
            MainLoad.isSelling = true;
            MainLoad.Perdata[6] = "20";
            MainLoad.isSaveData = true;
        }
    }

    void LooksBT() {
        MainLoad.isOpenUpLooksPanel = true;
        MainLoad.AudioID = 1;
    }
    void SkillBT() {
        MainLoad.isOpenSkillPanel = true;
        MainLoad.AudioID = 1;
    }
    void RoomBT() {
        MainLoad.isOpenUpRoomPanel = true;
        MainLoad.AudioID = 1;
    }
    void CangBT() {
        // Guide_ID rises by one per press until it reaches 20, then stays there.
        if (MainLoad.Guide_ID < 20) { MainLoad.Guide_ID++; }
        MainLoad.isOpenCangPanel = true;
        MainLoad.AudioID = 1;
    }
    void GoodsBT() {
        if (MainLoad.Guide_ID < 20) { MainLoad.Guide_ID++; }
        MainLoad.isOpenGoodsBuyPanel = true;
        MainLoad.AudioID = 1;
    }
    void AchieveBT() {
        MainLoad.isOpenAchievePanel = true;
        MainLoad.AudioID = 1;
    }
    void FestivalBT() {
        MainLoad.isOpenFestivalPanel = true;
        MainLoad.AudioID = 1;
    }
    void LinePkBT() {
        MainLoad.isOpenLinePkPanel = true;
        MainLoad.AudioID = 1;
    }
    void DayTaskBT() {
        MainLoad.isOpenDayTaskPanel = true;
        MainLoad.AudioID = 1;
    }
    void SetBT() {
        MainLoad.isOpenSetPanel = true;
        MainLoad.AudioID = 1;
    }
    void StartSellBT() {
        if (MainLoad.Guide_ID < 20) { MainLoad.Guide_ID++; }
        // Perdata[6] is only checked, not decremented, here; a value of 0 or less routes to the ad
        // request instead.
        if (int.Parse(MainLoad.Perdata[6]) > 0) {
            MainLoad.skillID_now = -1;
            MainLoad.skillTime_Last = 0;
            MainLoad.SellID = 0;
            MainLoad.GameTimeLast_Now = 0;
            MainLoad.LineNum_Now = "0";
            MainLoad.isPause = false;
            MainLoad.isSelling = true;
        }
        else {
            MainLoad.ADData[0] = 0;
            MainLoad.ADData[1] = 0;
            MainLoad.isShowAD = true;
        }
        MainLoad.AudioID = 1;
    }
}
