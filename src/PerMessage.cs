/*
 * Builds one chat line from a random name and a random message. The message comes from
 * PKMessageText when SellID is 2, otherwise from AllMessageText at skillID_now + 1, so skill id -1
 * uses list 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerMessage : MonoBehaviour
{
    string MessageText;
    void Start()
    {
        initData();
        initShow();
    }
    void initData()
    {
        if (MainLoad.SellID == 2)
        {
            MessageText = MainLoad.PKMessageText[TrueRandom.GetRandom(MainLoad.PKMessageText.Count)];
        }
        else
        {
            MessageText = MainLoad.AllMessageText[MainLoad.skillID_now + 1][TrueRandom.GetRandom(MainLoad.AllMessageText[MainLoad.skillID_now + 1].Count)];
        }
    }
    void initShow()
    {
        transform.Find("Text").GetComponent<Text>().text = "<color=#00ffffff>@：</color><color=#ffffffff>$</color>".Replace("@", RandName.RandNameGet()).Replace("$", MessageText);
    }
}
