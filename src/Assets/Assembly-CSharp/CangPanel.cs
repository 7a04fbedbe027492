/*
 * Shows the warehouse panel: each time it is enabled it slides down into place, sums the
 * quantities held in MainLoad.Goods_now, rebuilds one row per good from a Resources prefab and
 * refreshes the capacity, level and upgrade-cost labels. The upgrade button spends cash from
 * MainLoad.Perdata[1], kept as "high|low" with 100000000 low units to one high unit, and raises
 * the level in Perdata[4]. Outcomes are reported through MainLoad.TipShow entries and MainLoad
 * flags such as isSaveData, AudioID and isOpenCangPanel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CangPanel : MonoBehaviour {

    /// <summary>
    /// Sum of the quantity column of every entry in MainLoad.Goods_now, recomputed only in
    /// OnEnableData.
    /// </summary>
    int CangNum_now;

    /// <summary>
    /// Runs once, so the button listeners and the fixed labels from InitShow are set up a single
    /// time.
    /// </summary>
    void Start() {
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(() => {UpBT();});
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => {CloseBT();});

        InitShow();
    }

    /// <summary>
    /// Runs on every activation, and on the first one before Start; the panel starts 500 units up
    /// and tweens to 0 over 0.3 seconds with an overshoot.
    /// </summary>
    void OnEnable() {
        transform.localPosition = new Vector3(0f,500f,0f);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.OutBack);
    }

    void InitShow() {
        transform.Find("Title").GetComponent<Text>().text = "仓库";

        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = "升级";

        transform.Find("Name").GetComponent<Text>().text = "商品";
        transform.Find("HaveNum").GetComponent<Text>().text = "数量";
        transform.Find("Prices").GetComponent<Text>().text = "进价/售价";
        transform.Find("Act").GetComponent<Text>().text = "调整价格";

        transform.Find("Tip").GetComponent<Text>().text = "满级";
    }

    void OnEnableData() {
        CangNum_now = 0;
        for (int T = 0; T < MainLoad.Goods_now.Count; T++) {
            // Column 1 is parsed as an int, so quantities "3" and "5" give a total of 8.
            CangNum_now = CangNum_now + int.Parse(MainLoad.Goods_now[T][1]);
        }
    }

    void OnEnableShow() {
        CangShow();

        //生成数据
        for (int T = 0; T < transform.Find("AllGoods").Find("Viewport").Find("Content").childCount; T++) {
            // Destroy only takes effect at the end of the frame, so childCount and the child
            // indices stay fixed while this loop runs.
            Destroy(transform.Find("AllGoods").Find("Viewport").Find("Content").GetChild(T).gameObject);
        }

        // Content height is 20 plus 120 per row, so 3 goods give 380 and the scroll view fits
        // every row.
        transform.Find("AllGoods").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 20 + 120*MainLoad.Goods_now.Count);

        for (int T = 0; T < MainLoad.Goods_now.Count; T++) {
            // The prefab is found by the good's id in column 0 under the Resources path
            // "AllGoods/sell/", and the row is renamed to that id.
            GameObject PerGoods = Instantiate(Resources.Load("AllGoods/sell/" + MainLoad.Goods_now[T][0])) as GameObject;
            PerGoods.name = MainLoad.Goods_now[T][0];
            PerGoods.transform.parent = transform.Find("AllGoods").Find("Viewport").Find("Content");
            PerGoods.transform.localScale = new Vector3(1,1,1);
            // Rows are 120 apart starting at -65: T=0 sits at -65, T=2 at -305.
            PerGoods.transform.localPosition = new Vector3(0,- 60 - 120*T - 5,0);
        }
    }

    void CangShow() {
        // The maximum capacity is derived from the warehouse level stored in Perdata[4].
        transform.Find("CangNum").GetComponent<Text>().text = "仓库容量：@ / #".Replace("@",CangNum_now.ToString()).Replace("#",FormulaData.CangNumMax(int.Parse(MainLoad.Perdata[4])).ToString());
        transform.Find("UpBT").Find("CashNeed").Find("Num").GetComponent<Text>().text = FormulaData.NumShow(0,FormulaData.UpCangCost(int.Parse(MainLoad.Perdata[4])),1);

        if (int.Parse(MainLoad.Perdata[4]) < MainLoad.CangLv_Max) {
            transform.Find("CangLv").GetComponent<Text>().text = "仓库：Lv @".Replace("@",MainLoad.Perdata[4]);
        } else {
            transform.Find("CangLv").GetComponent<Text>().text = "仓库：Lv @ <color=#ff0000ff>(满级)</color>".Replace("@",MainLoad.Perdata[4]);
        }

        // The mask covers the button unless the level is below the maximum and either the high
        // cash part is positive or the low part covers the cost; UpBT applies the same test.
        if (int.Parse(MainLoad.Perdata[4]) < MainLoad.CangLv_Max && (int.Parse(MainLoad.Perdata[1].Split('|')[0]) > 0 || int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= FormulaData.UpCangCost(int.Parse(MainLoad.Perdata[4])))) {//满级或现金不足不能升级
            transform.Find("UpBT").Find("Mask").gameObject.SetActive(false);
        } else {
            transform.Find("UpBT").Find("Mask").gameObject.SetActive(true);
        }
    }

    //======================================== 按钮 ========================================//
    void UpBT() {
        if (int.Parse(MainLoad.Perdata[4]) < MainLoad.CangLv_Max) {
            if (int.Parse(MainLoad.Perdata[1].Split('|')[0]) > 0 || int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= FormulaData.UpCangCost(int.Parse(MainLoad.Perdata[4]))) {
                // The cost comes out of the low part only; a negative result is then fixed by
                // borrowing from the high part.
                MainLoad.Perdata[1] = MainLoad.Perdata[1].Split('|')[0] + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) - FormulaData.UpCangCost(int.Parse(MainLoad.Perdata[4]))).ToString();
                if (int.Parse(MainLoad.Perdata[1].Split('|')[1]) < 0) {
                    // Borrow example: "1|500" with a cost of 2000 becomes "1|-1500", then
                    // "0|99998500".
                    MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0])-1).ToString() + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) + 100000000).ToString();
                }
                // The level rises after payment, so the cost was computed at the old level.
                MainLoad.Perdata[4] = (int.Parse(MainLoad.Perdata[4]) + 1).ToString();

                FormulaData.DayTaskAdd("6",1);

                MainLoad.TipShow.Add(new List<string>{"0","仓库升级成功！"});
                // Refreshes only the header labels; CangNum_now is unchanged because upgrading
                // does not touch goods.
                CangShow();
                MainLoad.isSaveData = true;//存储
            } else {
                MainLoad.TipShow.Add(new List<string>{"1","现金不足！"});
            }
        } else {
            MainLoad.TipShow.Add(new List<string>{"1","仓库等级已达到上限！"});
        }
        MainLoad.AudioID = 1;
    }

    void CloseBT() {
        // The guide step advances only while it is below 20.
        if (MainLoad.Guide_ID < 20) {
            MainLoad.Guide_ID = MainLoad.Guide_ID + 1;
        }

        MainLoad.AudioID = 1;
        MainLoad.isOpenCangPanel = false;
    }

}
