/*
 * One gift popup, with its name indexing MainLoad.Award_All. On Start it credits the gift value
 * (column 1) to the Perdata[1] "high|low" currency and to EndData[4]. It then queues a reward tip
 * and raises the save flag. Next it scales in, showing a random sender name and the value, and
 * destroys itself one second later.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

//走秀奖励

public class PerAward : MonoBehaviour
{
    void Start()
    {
        initData();
        initShow();
    }

    void initData()
    {
        MainLoad.Perdata[1] = MainLoad.Perdata[1].Split('|')[0] + "|"
            + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) + int.Parse(MainLoad.Award_All[int.Parse(name)][1])).ToString();
        // When the low part reaches 100000000, one is carried into the high part, the same rule
        // achievements use.
        if (int.Parse(MainLoad.Perdata[1].Split('|')[1])>=100000000)
        {
            MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0])+1).ToString() + "|"
                + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) - 100000000).ToString();
        }
       
        MainLoad.EndData[4] = (int.Parse(MainLoad.EndData[4]) + int.Parse(MainLoad.Award_All[int.Parse(name)][1])).ToString();
        MainLoad.TipShow.Add(new List<string> { "2", MainLoad.Award_All[int.Parse(name)][1] });
        MainLoad.isSaveData = true;
    }

    void initShow()
    {
        transform.localScale = new Vector3(0, 0, 1);
        transform.DOScale(new Vector3(1, 1, 1), 0.25f).SetEase(Ease.OutBack, 1f);
        transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = "@-赠送".Replace("@", RandName.RandNameGet());
        transform.Find("Prices").GetComponent<UnityEngine.UI.Text>().text = "价值：@元".Replace("@", MainLoad.Award_All[int.Parse(name)][1]);
        // OutShow is looked up by name, so renaming that method silently stops the popup from
        // being destroyed.
        Invoke("OutShow", 1f);
    }

    void OutShow()
    {
        Destroy(gameObject);
    }

}
