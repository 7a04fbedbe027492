/*
 * Drives the step-by-step tutorial overlay from the shared MainLoad.Guide_ID value. Update polls
 * that value each frame and acts only when it changes. Step 2 shows the Back and Start children.
 * Steps 3 to 11 hide them and call UpdateShow, either right away or through a delayed Invoke.
 * UpdateShow picks, per step, a target among this object's siblings, a panel offset and a hint
 * text, then moves the Tip child onto the target and lays out the Panel child relative to Tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideUI : MonoBehaviour
{
    /// <summary>
    /// Step last handled by Update; initData sets it to -10 so the first Update sees a change for
    /// any non-negative step and lays out the overlay.
    /// </summary>
    int GuideIDLast;
    Vector3 posiA;
    /// <summary>
    /// Per-step layout offset: x becomes PanelA's local x, and y is added to Tip's local y to give
    /// Panel's local y.
    /// </summary>
    Vector3 posiB;
    string ShowText;

    float timeDelay;


    void Start()
    {
        initData();
    }
    void Update()
    {
        // Runs once per step change; steps with no branch here, such as 0, 1 or 12 and above, only
        // record GuideIDLast and leave the children as they were.
        if (GuideIDLast != MainLoad.Guide_ID)
        {
            GuideIDLast = MainLoad.Guide_ID;
            if (MainLoad.Guide_ID == 2)
            {
                transform.Find("Back").gameObject.SetActive(true);
                transform.Find("Start").gameObject.SetActive(true);
                transform.Find("Tip").gameObject.SetActive(false);
                transform.Find("Panel").gameObject.SetActive(false);
            }
            else if (MainLoad.Guide_ID == 3)
            {
                transform.Find("Back").gameObject.SetActive(false);
                transform.Find("Start").gameObject.SetActive(false);
                UpdateShow();
            }
            else if (MainLoad.Guide_ID == 4)
            {
                transform.Find("Back").gameObject.SetActive(false);
                transform.Find("Start").gameObject.SetActive(false);
                transform.Find("Tip").gameObject.SetActive(false);
                transform.Find("Panel").gameObject.SetActive(false);
                // Tip and Panel stay hidden for 0.3 s, and UpdateShow reads the target's position
                // when it fires rather than now. Invoke finds the method by name, so renaming
                // UpdateShow breaks this call without a compile error.
                Invoke("UpdateShow", 0.3f);


            }
            else if (MainLoad.Guide_ID == 5)
            {
                transform.Find("Back").gameObject.SetActive(false);
                transform.Find("Start").gameObject.SetActive(false);
                UpdateShow();
            }
            else if (MainLoad.Guide_ID == 6)
            {
                transform.Find("Back").gameObject.SetActive(false);
                transform.Find("Start").gameObject.SetActive(false);
                UpdateShow();
            }
            else if (MainLoad.Guide_ID == 7)
            {
                transform.Find("Back").gameObject.SetActive(false);
                transform.Find("Start").gameObject.SetActive(false);
                UpdateShow();
            }
            else if (MainLoad.Guide_ID == 8)
            {
                transform.Find("Back").gameObject.SetActive(false);
                transform.Find("Start").gameObject.SetActive(false);
                transform.Find("Tip").gameObject.SetActive(false);
                transform.Find("Panel").gameObject.SetActive(false);
                Invoke("UpdateShow", 0.3f);
            }
            else if (MainLoad.Guide_ID == 9)
            {
                transform.Find("Back").gameObject.SetActive(false);
                transform.Find("Start").gameObject.SetActive(false);
                UpdateShow();
            }
            else if (MainLoad.Guide_ID == 10)
            {
                transform.Find("Back").gameObject.SetActive(false);
                transform.Find("Start").gameObject.SetActive(false);
                UpdateShow();
            }
            else if (MainLoad.Guide_ID == 11)
            {
                transform.Find("Back").gameObject.SetActive(false);
                transform.Find("Start").gameObject.SetActive(false);

                transform.Find("Tip").gameObject.SetActive(false);
                transform.Find("Panel").gameObject.SetActive(false);
                // Same hidden-then-delayed pattern as steps 4 and 8, with a 0.5 s wait.
                Invoke("UpdateShow", 0.5f);
            }
        }

    }


    void initData()
    {
        GuideIDLast = -10;
    }



    /// <summary>
    /// Reads MainLoad.Guide_ID when it runs, so a step change during a pending Invoke shows the new
    /// step's tip. For a step outside 3 to 11, posiA, posiB and ShowText keep their previous values
    /// and the last tip is shown again.
    /// </summary>
    void UpdateShow()
    {
        if (MainLoad.Guide_ID == 3)
        {
            posiA = transform.parent.Find("MainUI").Find("GoodsBT").position;
            // Example for step 3: Tip lands on GoodsBT, Panel's local y becomes Tip's local y plus
            // 250, and PanelA shifts 100 units left.
            posiB = new Vector3(-100, 250, 0);
            ShowText = "打开商店，采购商品，用于直播出售！";
        }
        else if (MainLoad.Guide_ID == 4)
        {
            posiA = transform.parent.Find("PanelUI").Find("GoodsBuyPanel").Find("CanSelect").Find("Viewport").Find("Content").Find("0").position;
            posiB = new Vector3(0, -280, 0);
            ShowText = "“点击”要购买的商品，把仓库填满吧！";
        }
        else if (MainLoad.Guide_ID == 5)
        {
            posiA = transform.parent.Find("PanelUI").Find("GoodsBuyPanel").Find("FullBT").position;
            posiB = new Vector3(0, -170, 0);
            ShowText = "单个选择太麻烦，可以选择一键填满！";
        }
        else if (MainLoad.Guide_ID == 6)
        {
            posiA = transform.parent.Find("PanelUI").Find("GoodsBuyPanel").Find("BuyBT").position;
            posiB = new Vector3(0, -180, 0);
            ShowText = "商品已选择完成，点击付款购买吧！";
        }
        else if (MainLoad.Guide_ID == 7)
        {
            posiA = transform.parent.Find("MainUI").Find("CangBT").position;
            posiB = new Vector3(100, 250, 0);
            ShowText = "打开仓库，查看并调整商品的价格！";
        }
        else if (MainLoad.Guide_ID == 8)
        {
            posiA = transform.parent.Find("PanelUI").Find("CangPanel").Find("AllGoods").Find("Viewport").Find("Content").Find("0").Find("AddBT").position;
            posiB = new Vector3(0, -180, 0);
            ShowText = "点击提高该商品的售价,获得更多利润！";
        }
        else if (MainLoad.Guide_ID == 9)
        {
            posiA = transform.parent.Find("PanelUI").Find("CangPanel").Find("CloseBT").position;
            posiB = new Vector3(0, 194, 0);
            ShowText = "价格调整完成后，点击关闭仓库！";
        }
        else if (MainLoad.Guide_ID == 10)
        {
            posiA = transform.parent.Find("MainUI").Find("StartSellBT").position;
            posiB = new Vector3(100, -234, 0);
            ShowText = "商品已准备好，开始直播带货啦！";
        }
        else if (MainLoad.Guide_ID == 11)
        {
            posiA = transform.parent.Find("GameUI").Find("AllSkill").Find("0").position;
            posiB = new Vector3(0, -172, 0);
            ShowText = "点击释放技能，增加人气和带货加成！";
        }


        // Steps 2, 4, 8 and 11 hide Tip and Panel, so they are switched back on here whenever a
        // tip is shown.
        if (!transform.Find("Tip").gameObject.activeSelf)
        {
            transform.Find("Tip").gameObject.SetActive(true);
        }
        if (!transform.Find("Panel").gameObject.activeSelf)
        {
            transform.Find("Panel").gameObject.SetActive(true);
        }



        // Tip must move first, because Panel's height is computed from Tip's new local y. Both are
        // children of this transform, so their local positions share one space. For example, Tip
        // at local y 120 with posiB.y 250 puts Panel at (0, 370, 0).
        transform.Find("Tip").position = posiA;

        transform.Find("Panel").localPosition = new Vector3(0, transform.Find("Tip").localPosition.y + posiB.y, 0);
        transform.Find("Panel").Find("PanelA").localPosition = new Vector3(posiB.x, 0, 0);
        transform.Find("Panel").Find("PanelA").Find("Text").GetComponent<Text>().text = ShowText;

    }
}
