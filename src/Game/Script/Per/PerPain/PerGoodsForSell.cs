/*
 * A goods row refreshed every frame. In detail mode (ShowID 0) it shows the count and price of the
 * Goods_now entry whose column 0 equals the object's name. In selection mode (ShowID 1) it hides
 * Num and shows the Goods_All price scaled by the festival bonus. Text is written only when it
 * changes.
 */
using UnityEngine;

//直播售卖的数量单个物体

public class PerGoodsForSell : MonoBehaviour
{
    //0是详情，1是选择数量
    public int ShowID;
    string goodsNum;
    int goodsPrices;
    void Start()
    {
        initShow();
    }

    private void Update()
    {
        updateShow();
    }

    void initShow()
    {
        if (ShowID == 1)
        {
            transform.Find("Num").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("Num").gameObject.SetActive(true);
        }
    }

    void updateShow()
    {
        if (ShowID == 0)
        {
            // The count resets to "0" so missing goods show zero. goodsPrices is not reset, so it
            // keeps the last matched price, or 0 if nothing has matched yet.
            goodsNum = "0";
            for (int i = 0; i < MainLoad.Goods_now.Count; i++)
            {
                if (name == MainLoad.Goods_now[i][0])
                {
                    goodsNum = MainLoad.Goods_now[i][1];
                    goodsPrices = int.Parse(MainLoad.Goods_now[i][2]);

                    // Only the first Goods_now entry with this name is used.
                    break;
                }
            }
            if (transform.Find("Num").GetComponentInParent<UnityEngine.UI.Text>().text != goodsNum)
            {
                transform.Find("Num").GetComponentInParent<UnityEngine.UI.Text>().text = goodsNum;
            }
            if (transform.Find("CashNeed").Find("Num").GetComponentInParent<UnityEngine.UI.Text>().text != FormulaData.NumShow(0, goodsPrices, 1))
            {
                transform.Find("CashNeed").Find("Num").GetComponentInParent<UnityEngine.UI.Text>().text = FormulaData.NumShow(0, goodsPrices, 1);
            }
        }
        else if (ShowID == 1)
        {
            // The bonus multiplies the base price by (1 + FestivalMoneyGet). A base of 50 with a
            // bonus of 1 shows 100.
            goodsPrices = int.Parse(MainLoad.Goods_All[int.Parse(name)][0]) * (1 + MainLoad.FestivalMoneyGet);
            if (transform.Find("CashNeed").Find("Num").GetComponentInParent<UnityEngine.UI.Text>().text != FormulaData.NumShow(0, goodsPrices, 1))
            {
                transform.Find("CashNeed").Find("Num").GetComponentInParent<UnityEngine.UI.Text>().text = FormulaData.NumShow(0, goodsPrices, 1);
            }
        }
    }
}
