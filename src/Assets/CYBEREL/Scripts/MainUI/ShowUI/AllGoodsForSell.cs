/*
 * Fills a horizontal scroll list of sale goods in one of two modes chosen by MainLoad.SellID. In
 * festival mode (1), the list is built once on enable from an inclusive goods ID range. In normal
 * mode (0), Update rebuilds the list whenever the number of entries in MainLoad.Goods_now changes.
 * Each created item gets a PerGoodsForSell ShowID that matches the mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllGoodsForSell : MonoBehaviour
{
    /// <summary>
    /// Holds the Goods_now count at the last rebuild; -1 means nothing has been built yet.
    /// </summary>
    private int GoodsclassNum_last;

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void Update()
    {
        UpdateShow();
    }

    void OnEnableData()
    {
        // Setting -1 makes the first Update after enabling always rebuild in normal mode, because
        // a count is never negative.
        GoodsclassNum_last = -1;
    }

    void OnEnableShow()
    {
        //节日选品
        if (MainLoad.SellID == 1)
        {
            //销毁所有
            for (int i = 0; i < transform.Find("Viewport").Find("Content").childCount; i++)
            {
                GameObject.Destroy(transform.Find("Viewport").Find("Content").GetChild(i).gameObject);
            }
            //全部货品 - 创建
            transform.Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 100 + 120 * (int.Parse(MainLoad.Festival_All[MainLoad.FestivalID_now][4]) - int.Parse(MainLoad.Festival_All[MainLoad.FestivalID_now][3]) + 1));
            for (int i = int.Parse(MainLoad.Festival_All[MainLoad.FestivalID_now][3]); i < int.Parse(MainLoad.Festival_All[MainLoad.FestivalID_now][4]) + 1; i++)
            {
                //展示每一个节日货品
                GameObject tempGoods = GameObject.Instantiate((GameObject)Resources.Load("AllGoods/SellShow/" + i.ToString()));
                tempGoods.name = i.ToString();
                tempGoods.transform.GetComponent<PerGoodsForSell>().ShowID = 1;
                tempGoods.transform.parent = transform.Find("Viewport").Find("Content");
                tempGoods.transform.localScale = new Vector3(1, 1, 1);
                // The x position is based on the offset from the first ID, so IDs 5, 6 and 7 sit
                // at 65, 185 and 305.
                tempGoods.transform.localPosition = new Vector3(65 + 120 * (i - int.Parse(MainLoad.Festival_All[MainLoad.FestivalID_now][3])), 20, 0);
            }
        }
    }

    void UpdateShow()
    {
        //正常选品
        if (MainLoad.SellID == 0)
        {
            //全部货品 - 刷新
            if (GoodsclassNum_last != MainLoad.Goods_now.Count)
            {
                GoodsclassNum_last = MainLoad.Goods_now.Count;
                //销毁所有
                for (int i = 0; i < transform.Find("Viewport").Find("Content").childCount; i++)
                {
                    GameObject.Destroy(transform.Find("Viewport").Find("Content").GetChild(i).gameObject);
                }
                //全部货品 - 创建
                transform.Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 100 + 120 * MainLoad.Goods_now.Count);
                for (int i = 0; i < MainLoad.Goods_now.Count; i++)
                {
                    //展示货品
                    GameObject tempGoods = GameObject.Instantiate((GameObject)Resources.Load("AllGoods/SellShow/" + MainLoad.Goods_now[i][0]));
                    tempGoods.name = MainLoad.Goods_now[i][0];
                    tempGoods.transform.GetComponent<PerGoodsForSell>().ShowID = 0;
                    tempGoods.transform.parent = transform.Find("Viewport").Find("Content");
                    tempGoods.transform.localScale = new Vector3(1, 1, 1);
                    tempGoods.transform.localPosition = new Vector3(60 + 120 * i, 20, 0);
                }
            }
        }
    }
}
