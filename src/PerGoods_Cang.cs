/*
 * Lets the player raise or lower the sale price of one goods entry. Its row in MainLoad.Goods_now
 * is found by matching column 0 to this GameObject's name, and the same name is parsed as the
 * index into Goods_All and GoodsPriceInit_now, so it must be a numeric string. Prices move in
 * half-steps of a multiplier on the base price Goods_All[id][0]. Each change is written back as a
 * string into the shared MainLoad lists and raises isSaveData. The price label shows base /
 * current, green when the current price is above base and red when below.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PerGoods_Cang : MonoBehaviour
{
    void Start()
    {
        transform.Find("ReduceBT").GetComponent<Button>().onClick.AddListener(() => {  ReduceBT(); });
        transform.Find("AddBT").GetComponent<Button>().onClick.AddListener(() => { AddBT(); });
    }
    void OnEnable()
    {
        // Invoke finds the method by name, so renaming OnEnableShow breaks this 0.1 s deferred
        // refresh without a compile error.
        Invoke("OnEnableShow", 0.1f);
    }
    /// <summary>
    /// Does what PriceShow does and also sets the stock count from column 1. The loop stops at the
    /// first row whose id matches and leaves the labels untouched if none does.
    /// </summary>
    void OnEnableShow()
    {
        for (int i = 0; i < MainLoad.Goods_now.Count; i++)
        {
            if (name==MainLoad.Goods_now[i][0])
            {
                transform.Find("Num").GetComponent<Text>().text= MainLoad.Goods_now[i][1];
                if (int.Parse(MainLoad.Goods_now[i][2]) > int.Parse(MainLoad.Goods_All[int.Parse(name)][0]))
                {
                    transform.Find("Price").GetComponent<Text>().text = "@ / <color=#00ff00ff>$</color>".Replace("@", MainLoad.Goods_All[int.Parse(name)][0]).Replace("$", MainLoad.Goods_now[i][2]);
                }
                else if (int.Parse(MainLoad.Goods_now[i][2]) < int.Parse(MainLoad.Goods_All[int.Parse(name)][0]))
                {
                    transform.Find("Price").GetComponent<Text>().text = "@ / <color=#ff0000ff>$</color>".Replace("@", MainLoad.Goods_All[int.Parse(name)][0]).Replace("$", MainLoad.Goods_now[i][2]);
                }
                else
                {
                    transform.Find("Price").GetComponent<Text>().text = "@ / #".Replace("@", MainLoad.Goods_All[int.Parse(name)][0]).Replace("#", MainLoad.Goods_now[i][2]);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Called after each price change. Only the price label is redrawn, and the Num count keeps the
    /// value set on enable.
    /// </summary>
    void PriceShow()
    {
        for (int i = 0; i < MainLoad.Goods_now.Count; i++)
        {
            if (name == MainLoad.Goods_now[i][0])
            {
                if (int.Parse(MainLoad.Goods_now[i][2]) > int.Parse(MainLoad.Goods_All[int.Parse(name)][0]))
                {
                    transform.Find("Price").GetComponent<Text>().text = "@ / <color=#00ff00ff>$</color>".Replace("@", MainLoad.Goods_All[int.Parse(name)][0]).Replace("$", MainLoad.Goods_now[i][2]);
                }
                else if (int.Parse(MainLoad.Goods_now[i][2]) < int.Parse(MainLoad.Goods_All[int.Parse(name)][0]))
                {
                    transform.Find("Price").GetComponent<Text>().text = "@ / <color=#ff0000ff>$</color>".Replace("@", MainLoad.Goods_All[int.Parse(name)][0]).Replace("$", MainLoad.Goods_now[i][2]);
                }
                else
                {
                    transform.Find("Price").GetComponent<Text>().text = "@ / #".Replace("@", MainLoad.Goods_All[int.Parse(name)][0]).Replace("#", MainLoad.Goods_now[i][2]);
                }
                break;
            }
        }
    }
    void ReduceBT()
    {
        for (int i = 0; i < MainLoad.Goods_now.Count; i++)
        {
            if (name == MainLoad.Goods_now[i][0])
            {
                // Lowering is allowed while the current price is above zero. With base 100 and
                // multiplier 1.0 the new price is (int)(100 × 0.5) = 50 and the multiplier becomes
                // 0.5. One more press gives 0, after which the else branch queues a tip instead.
                if(int.Parse(MainLoad.Goods_now[i][2])> 0)
                {
                    // The price comes from the stored multiplier rather than the current price,
                    // and the multiplier is only stepped in the next statement; reversing the two
                    // would apply the half-step twice.
                    MainLoad.Goods_now[i][2] = ((int)(int.Parse(MainLoad.Goods_All[int.Parse(name)][0]) * (float.Parse(MainLoad.GoodsPriceInit_now[int.Parse(name)]) - 0.5f))).ToString();
                    MainLoad.GoodsPriceInit_now[int.Parse(name)] = (float.Parse(MainLoad.GoodsPriceInit_now[int.Parse(name)])-0.5f).ToString();
                    PriceShow();
                    MainLoad.isSaveData = true;
                }
                else
                {
                    MainLoad.TipShow.Add(new List<string>() { "1", "不能再低了，已经免费送了！" });
                }
                break;
            }
        }
        // The click sound flag is set whether or not the price changed.
        MainLoad.AudioID=1;
    }
    void AddBT()
    {
        // Any press of the raise button advances the guide counter until it reaches 20.
        if (MainLoad.Guide_ID < 20)
        {
            MainLoad.Guide_ID++;
        }
        for (int i = 0; i < MainLoad.Goods_now.Count; i++)
        {
            if (name == MainLoad.Goods_now[i][0])
            {
                // Raising is allowed while the price is below three times the base. With base 100
                // the multiplier climbs 1.5, 2.0, 2.5, 3.0, giving prices 150, 200, 250 and 300.
                // At 300 the check fails and a tip is queued.
                if (int.Parse(MainLoad.Goods_now[i][2]) < (int.Parse(MainLoad.Goods_All[int.Parse(name)][0])*3))
                {
                    // The (int) cast truncates; for example, base 15 at multiplier 1.5 gives 22,
                    // not 22.5.
                    MainLoad.Goods_now[i][2] = ((int)(int.Parse(MainLoad.Goods_All[int.Parse(name)][0]) * (float.Parse(MainLoad.GoodsPriceInit_now[int.Parse(name)]) + 0.5f))).ToString();
                    MainLoad.GoodsPriceInit_now[int.Parse(name)] = (float.Parse(MainLoad.GoodsPriceInit_now[int.Parse(name)]) + 0.5f).ToString();
                    PriceShow();
                    MainLoad.isSaveData = true;
                }
                else
                {
                    MainLoad.TipShow.Add(new List<string>() { "1", "售价最高不能超过进价2倍！" });
                }
                break;
            }
        }
        MainLoad.AudioID = 1;
    }
}
