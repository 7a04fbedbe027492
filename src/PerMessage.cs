using UnityEngine;
using UnityEngine.UI;

public class PerMessage : MonoBehaviour
{
    string MessgageText ;
    void Start()
    {
        initData();
        initShow();
    }
    void initData()
    {
        if (MainLoad.SellID == 2)
        {
            MessgageText = MainLoad.PKMessageText[TrueRandom.GetRanom(MainLoad.PKMessageText.Count)];
        }
        else
        {
            MessgageText = MainLoad.AllMessageText[(MainLoad.skillID_now + 1)][TrueRandom.GetRanom(MainLoad.AllMessageText[(MainLoad.skillID_now + 1)].Count)];
        }
    }
    void initShow()
    {
        transform.Find("Text").GetComponent<Text>().text = "<color=#00ffffff>@：</color><color=#ffffffff>$</color>".Replace("@", RandName.RandNameGet()).Replace("$", MessgageText);
    }
}
