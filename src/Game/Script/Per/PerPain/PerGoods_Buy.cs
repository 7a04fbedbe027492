/*
 * Drives one goods button in a buy list. The object's name is parsed as an index into
 * MainLoad.Goods_All, whose column 0 is shown as the cost and whose column 1 is a requirement
 * compared against MainLoad.Perdata[0]. Clicks ask the object four parents up to add or remove
 * this item by name, or queue a tip while it is locked.
 */
using System.Collections.Generic;
using UnityEngine;

//选择购物单个物体

public class PerGoods_Buy : MonoBehaviour
{
    public bool isSelected;
    public int Num;
    /// <summary>
    /// Set only when the locked label is shown, and cleared by the next click, so each locked
    /// refresh queues at most one tip.
    /// </summary>
    bool isTipShow;
    void Start()
    {
        transform.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { ClickBT(); });
        InitShow();
    }

    private void OnEnable()
    {
        // Runs the unselected refresh 0.05 s after each enable rather than inside it.
        Invoke("OnEnableShow", 0.05f);
    }

    void InitShow()
    {
        if (isSelected)
        {
            transform.Find("CashNeed").gameObject.SetActive(true);
            transform.Find("Num").gameObject.SetActive(true);
            transform.Find("Unlock").gameObject.SetActive(false);
            transform.Find("Num").GetComponent<UnityEngine.UI.Text>().text = Num.ToString();
            transform.Find("CashNeed").Find("Num").GetComponent<UnityEngine.UI.Text>().text = FormulaData.NumShow(0,int.Parse(MainLoad.Goods_All[int.Parse(name)][0]),1);
        }
    }

    void OnEnableShow()
    {
        if (!isSelected)
        {
            transform.Find("Num").gameObject.SetActive(false);
            // Unlocked when Perdata[0] reaches column 1: 500 against 300 shows the cost, while 200
            // against 300 puts the requirement in the locked label.
            if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.Goods_All[int.Parse(name)][1]))
            {
                transform.Find("CashNeed").gameObject.SetActive(true);
                transform.Find("Unlock").gameObject.SetActive(false);
                transform.Find("CashNeed").Find("Num").GetComponent<UnityEngine.UI.Text>().text = FormulaData.NumShow(0, int.Parse(MainLoad.Goods_All[int.Parse(name)][0]), 1);
            }
            else
            {
                transform.Find("Unlock").GetComponent<UnityEngine.UI.Text>().text = "(粉丝#解锁)".Replace("#", FormulaData.NumShow(0, int.Parse(MainLoad.Goods_All[int.Parse(name)][1]), 1));
                transform.Find("CashNeed").gameObject.SetActive(false);
                transform.Find("Unlock").gameObject.SetActive(true);
                isTipShow = true;
            }
        }
    }

    void ClickBT()
    {
        MainLoad.AudioID = 1;
        RemoveOrAdd();

    }

    void RemoveOrAdd()
    {
        if (int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.Goods_All[int.Parse(name)][1]))
        {
            if (isSelected)
            {
                // The receiver gets this object's name as the item key.
                transform.parent.parent.parent.parent.gameObject.SendMessage("Select_Remove", name);
            }
            else
            {
                // Guide_ID rises by one per add click up to 20, even when the full flag below
                // blocks the add.
                if (MainLoad.Guide_ID<20)
                {
                    MainLoad.Guide_ID++;
                }
                if (!MainLoad.isFullCang_BuyPanel)
                {
                    transform.parent.parent.parent.parent.gameObject.SendMessage("Select_Add", name);
                }
            }
        }
        else
        {
            // Locked clicks queue the tip once, until the next refresh sets isTipShow again.
            if (isTipShow)
            {
                isTipShow = false;
                MainLoad.TipShow.Add(new List<string> { "1", "粉丝数未达到解锁要求！" });
            }

        }
       
    }
}
