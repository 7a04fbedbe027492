/*
 * A purchase panel: the player picks goods from a list of every goods type into a selection
 * bounded by warehouse capacity, then pays for all of it at once. Shared state lives in MainLoad
 * statics: stock in Goods_now, cash in Perdata[1], the capacity level in Perdata[4], and the flags
 * isFullCang_BuyPanel and isOpenGoodsBuyPanel. Start wires the three buttons and builds the
 * catalogue once, while each OnEnable clears the selection, recounts stock and redraws.
 * Select_Add, Select_Remove and FullBT change the selection and call SelectShow, which recomputes
 * the totals and rebuilds the selected list; BuyBT commits the selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GoodsBuyPanel : MonoBehaviour {

    /// <summary>
    /// Each id appears in at most one entry, because SelectNum_Add merges into an existing entry
    /// before appending.
    /// </summary>
    List<List<int>> Selected_now;//已选商品 0商品ID 1数量
    /// <summary>
    /// Units already in stock, summed in OnEnableData and fixed while the panel is open;
    /// SelectNum_now and CashAll_now are totals over Selected_now, rebuilt by SelectShow.
    /// </summary>
    int CangNum_now;
    int SelectNum_now;
    int CashAll_now;
    /// <summary>
    /// The id added most recently, or -1 after OnEnable; FullBT fills the free space with it.
    /// </summary>
    int SelectID_last;

    void Start() {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => {CloseBT();});
        transform.Find("FullBT").GetComponent<Button>().onClick.AddListener(() => {FullBT();});
        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(() => {BuyBT();});

        InitShow();
    }

    /// <summary>
    /// In Unity OnEnable runs before Start, so on the first opening SelectShow draws an empty
    /// selection before InitShow builds the catalogue. The panel starts 500 units up and slides to
    /// 0 in 0.3 s with an overshoot.
    /// </summary>
    void OnEnable() {
        transform.localPosition = new Vector3(0f,500f,0f);
        OnEnableData();
        SelectShow();
        transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.OutBack);
    }

    void Update() {
        UpdateShow();
    }

    void InitShow() {
        transform.Find("Title").GetComponent<Text>().text = "采购";
        transform.Find("FullBT").Find("Text").GetComponent<Text>().text = "一键填满";
        transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = "购买";

        // Content height is 20 plus 120 per goods type; row T sits at y = -65 - 120T, so row 2 is
        // at -305.
        transform.Find("CanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 20 + 120*MainLoad.Goods_All.Count);

        for (int T = 0; T < MainLoad.Goods_All.Count; T++) {
            // Catalogue prefabs are loaded by index, so goods T needs the prefab AllGoods/Buy/T;
            // the rename drops the (Clone) suffix and leaves the id as the object's name.
            GameObject PerGoods = Instantiate(Resources.Load("AllGoods/Buy/" + T)) as GameObject;
            PerGoods.name = T.ToString();
            PerGoods.transform.parent = transform.Find("CanSelect").Find("Viewport").Find("Content");
            PerGoods.transform.localScale = new Vector3(1,1,1);
            PerGoods.transform.localPosition = new Vector3(0,- 60 - 120*T - 5,0);
        }
    }

    void OnEnableData() {
        Selected_now = new List<List<int>>();
        SelectID_last = -1;
        CangNum_now = 0;
        for (int T = 0; T < MainLoad.Goods_now.Count; T++) {
            // Goods_now entries are strings: index 0 is the id and index 1 the count.
            CangNum_now = CangNum_now + int.Parse(MainLoad.Goods_now[T][1]);
        }
    }

    //已选商品展示
    void SelectShow() {
        SelectNum_now = 0;
        CashAll_now = 0;
        for (int T = 0; T < Selected_now.Count; T++) {
            SelectNum_now = SelectNum_now + Selected_now[T][1];
            CashAll_now = CashAll_now + Selected_now[T][1] * int.Parse(MainLoad.Goods_All[Selected_now[T][0]][0]);
        }
        // Capacity is FormulaData.CangNumMax of the level in Perdata[4]. The flag turns true once
        // stock plus selection reaches that capacity, and it both blocks FullBT and disables it in
        // UpdateShow.
        MainLoad.isFullCang_BuyPanel = CangNum_now + SelectNum_now >= FormulaData.CangNumMax(int.Parse(MainLoad.Perdata[4]));

        transform.Find("CangNum").GetComponent<Text>().text = "仓库容量：@ / #".Replace("@",(CangNum_now + SelectNum_now).ToString()).Replace("#",FormulaData.CangNumMax(int.Parse(MainLoad.Perdata[4])).ToString());
        transform.Find("CashAll").GetComponent<Text>().text = FormulaData.NumShow(0,CashAll_now,2);

        // Destroy is deferred to the end of the frame, so the old rows still exist while the new
        // ones are added; new rows are placed by their index T, not by childCount.
        for (int T = 0; T < transform.Find("Selected").Find("Viewport").Find("Content").childCount; T++) {
            Destroy(transform.Find("Selected").Find("Viewport").Find("Content").GetChild(T).gameObject);
        }

        transform.Find("Selected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 20 + 120*Selected_now.Count);

        for (int T = 0; T < Selected_now.Count; T++) {
            GameObject PerGoods = Instantiate(Resources.Load("AllGoods/Buy/" + Selected_now[T][0])) as GameObject;
            PerGoods.name = Selected_now[T][0].ToString();
            // Rows in the selected list are marked as selected and carry their count.
            PerGoods.GetComponent<PerGoods_Buy>().isSelected = true;
            PerGoods.GetComponent<PerGoods_Buy>().Num = Selected_now[T][1];
            PerGoods.transform.parent = transform.Find("Selected").Find("Viewport").Find("Content");
            PerGoods.transform.localScale = new Vector3(1,1,1);
            PerGoods.transform.localPosition = new Vector3(0,- 60 - 120*T - 5,0);
        }
    }

    void UpdateShow() {
        //引导结束后 选择了商品且仓库未满才能一键填满
        if (MainLoad.Guide_ID >= 12) {
            // Checked only once Guide_ID reaches 12; before that the button keeps whatever
            // interactable state it has. The value is written only when it differs.
            if (transform.Find("FullBT").GetComponent<Button>().interactable != (Selected_now.Count > 0 && !MainLoad.isFullCang_BuyPanel)) {
                transform.Find("FullBT").GetComponent<Button>().interactable = Selected_now.Count > 0 && !MainLoad.isFullCang_BuyPanel;
            }
        }
    }

    void Select_Add(string id) {
        // Adds one unit per call, and only while stock plus selection is below capacity; the list
        // is redrawn either way.
        if (CangNum_now + SelectNum_now < FormulaData.CangNumMax(int.Parse(MainLoad.Perdata[4]))) {
            SelectNum_Add(int.Parse(id), 1);
        }
        SelectShow();
    }

    void Select_Remove(string id) {
        for (int T = 0; T < Selected_now.Count; T++) {
            if (Selected_now[T][0] == int.Parse(id)) {
                // Drops one unit and removes the entry at zero; the break stops at the first
                // match, which is also the only one.
                Selected_now[T][1] = Selected_now[T][1] - 1;
                if (Selected_now[T][1] <= 0) {
                    Selected_now.RemoveAt(T);
                }
                break;
            }
        }
        SelectShow();
    }

    /// <summary>
    /// Adds num to the existing entry for id, or appends a new entry.
    /// </summary>
    void SelectNum_Add(int id, int num) {
        SelectID_last = id;
        for (int T = 0; T < Selected_now.Count; T++) {
            if (Selected_now[T][0] == id) {
                Selected_now[T][1] = Selected_now[T][1] + num;
                return;
            }
        }
        Selected_now.Add(new List<int>{id,num});
    }

    //======================================== 按钮 ========================================//
    void FullBT() {
        if (SelectID_last >= 0 && !MainLoad.isFullCang_BuyPanel) {//用最后选择的商品填满仓库
            // Adds exactly the free space to the last chosen goods. For example, capacity 50,
            // stock 30 and 5 selected give 15 more.
            SelectNum_Add(SelectID_last, FormulaData.CangNumMax(int.Parse(MainLoad.Perdata[4])) - CangNum_now - SelectNum_now);
            SelectShow();
        }
        // The guide counter advances on every press while below 20, even when nothing was filled.
        if (MainLoad.Guide_ID < 20) {
            MainLoad.Guide_ID = MainLoad.Guide_ID + 1;
        }
        MainLoad.AudioID = 1;
    }

    void BuyBT() {
        // Perdata[1] holds cash as high|low, with the low part counted up to 100000000. Paying is
        // allowed if the high part is positive or the low part covers the cost. A single borrow
        // follows: 1|500 minus 800 gives 1|-300, then 0|99999700.
        if (int.Parse(MainLoad.Perdata[1].Split('|')[0]) > 0 || int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= CashAll_now) {
            MainLoad.Perdata[1] = MainLoad.Perdata[1].Split('|')[0] + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) - CashAll_now).ToString();
            if (int.Parse(MainLoad.Perdata[1].Split('|')[1]) < 0) {
                MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0])-1).ToString() + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) + 100000000).ToString();
            }
            for (int T = 0; T < Selected_now.Count; T++) {
                bool isHave = false;
                for (int i = 0; i < MainLoad.Goods_now.Count; i++) {
                    // Ids are compared as strings against Goods_now. An existing stack gets the
                    // count added; a new stack gets a third string, the Goods_All unit cost times
                    // GoodsPriceInit_now for that id, truncated to int.
                    if (MainLoad.Goods_now[i][0] == Selected_now[T][0].ToString()) {
                        MainLoad.Goods_now[i][1] = (int.Parse(MainLoad.Goods_now[i][1]) + Selected_now[T][1]).ToString();
                        isHave = true;
                        break;
                    }
                }
                if (!isHave) {
                    MainLoad.Goods_now.Add(new List<string>{
                        Selected_now[T][0].ToString(),
                        Selected_now[T][1].ToString(),
                        ((int)(int.Parse(MainLoad.Goods_All[Selected_now[T][0]][0]) * float.Parse(MainLoad.GoodsPriceInit_now[Selected_now[T][0]]))).ToString()
                    });
                }
            }

            MainLoad.TipShow.Add(new List<string>{"0","采购成功！"});
            if (MainLoad.Guide_ID < 20) {
                MainLoad.Guide_ID = MainLoad.Guide_ID + 1;
            }
            MainLoad.isSaveData = true;//存储
            // The selection is not cleared here; the next OnEnable resets it.
            MainLoad.isOpenGoodsBuyPanel = false;
        } else {
            MainLoad.TipShow.Add(new List<string>{"1","现金不足！"});
        }
        MainLoad.AudioID = 1;
    }

    void CloseBT() {
        MainLoad.AudioID = 1;
        MainLoad.isOpenGoodsBuyPanel = false;
    }

}
