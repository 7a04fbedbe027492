/*
 * Lists the current goods as scrolling rows in a panel that drops in from above each time it is
 * enabled, with the game paused while it is open. Start wires the close button and fills the fixed
 * labels once; OnEnable pauses, discards the previous rows, rebuilds one row per
 * MainLoad.Goods_now entry and then plays the slide-in tween. Closing resumes play and clears the
 * shared open flag.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GoodsSellPanel : MonoBehaviour
{
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            CloseBT();
        });

        InitShow();
    }
    void OnEnable()
    {
        // The panel starts 500 units above its rest spot so the OutBack tween drops it in with a
        // slight overshoot.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();

        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void InitShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "调整售价";

        transform.Find("Name").GetComponent<Text>().text = "商品";
        transform.Find("HaveNum").GetComponent<Text>().text = "数量";
        transform.Find("Prices").GetComponent<Text>().text = "进价/售价";
        transform.Find("Act").GetComponent<Text>().text = "调整价格";

        transform.Find("Tip").GetComponent<Text>().text = "(亏本出售可吸引更多粉丝，价格越低越吸粉)";
    }
    void OnEnableShow()
    {
        MainLoad.isPause = true;

        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and every old row is removed.
        for (int i = 0; i < transform.Find("AllGoods").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllGoods").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Content height is 10 plus 120 per row: three goods give 370.
        transform.Find("AllGoods").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 10 + 120 * MainLoad.Goods_now.Count);
        for (int i = 0; i < MainLoad.Goods_now.Count; i++)
        {
            // The first string of each entry names both the prefab under AllGoods/sell/ and the
            // new row object.
            GameObject goods = Instantiate((GameObject)Resources.Load("AllGoods/sell/" + MainLoad.Goods_now[i][0]));
            goods.name = MainLoad.Goods_now[i][0];
            goods.transform.parent = transform.Find("AllGoods").Find("Viewport").Find("Content");
            goods.transform.localScale = new Vector3(1, 1, 1);

            // Row i is centred at -65 - 120i, so row 0 sits at -65 and row 1 at -185.
            goods.transform.localPosition = new Vector3(0, -65 - 120 * i, 0);
        }
    }



    void CloseBT()
    {
        MainLoad.AudioID = 1;

        MainLoad.isPause = false;
        MainLoad.isOpenGoodsSellPanel = false;
    }
}
