/*
 * Upgrades the live room, reading and writing shared MainLoad.Perdata strings: index 2 is the room
 * level and index 1 is cash stored as "high|low". The flow matches UpLooksPanel, but previews load
 * straight from "AllRoom/" with no sub-folder, the cap is Room_Looks_Lv_Max[0], and the stat is a
 * percentage bonus from RoomFansAdd. OnEnable slides the panel in and OnEnableShow rebuilds it,
 * while UpBT spends cash, raises the level and redraws. CloseBT only sets the sound id and clears
 * MainLoad.isOpenUpRoomPanel.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class UpRoomPanel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Listeners are wired once in Start, and OnEnable handles the refresh, so reopening does
        // not add listeners again.
        transform.Find("UpBT").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate ()
        {
            UpBT();
        });
        transform.Find("CloseBT").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(delegate ()
        {
            CloseBT();
        });
        InitShow();
    }

    private void OnEnable()
    {
        // The panel is placed 500 units up, filled, then tweened to y 0 over 0.3 seconds with an
        // OutBack overshoot.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);
    }

    void InitShow()//首帧
    {
        transform.Find("Title").GetComponent<UnityEngine.UI.Text>().text = "升级直播间";
        transform.Find("Tip").GetComponent<UnityEngine.UI.Text>().text = "(粉丝越多，带货效率越高)";
        transform.Find("UpBT").Find("Text").GetComponent<UnityEngine.UI.Text>().text = "升级";

    }

    void OnEnableShow()//打开
    {
        // Children are destroyed at the end of the frame, so childCount is stable during both
        // loops.
        for (int i = 0; i < transform.Find("Now").childCount; i++)
        {
            Destroy(transform.Find("Now").GetChild(i).gameObject);
        }
        for (int j = 0; j < transform.Find("Next").childCount; j++)
        {
            Destroy(transform.Find("Next").GetChild(j).gameObject);
        }

        // Rooms group into blocks of RoomShowInit levels. With RoomShowInit 5 and level 12,
        // (12-1)/5 floors to 2, so "AllRoom/2" loads, labelled Lv 11.
        GameObject instObj = Instantiate((GameObject)Resources.Load("AllRoom/" + Mathf.FloorToInt((float.Parse(MainLoad.Perdata[2]) - 1) / MainLoad.RoomShowInit)));
        instObj.transform.Find("Lv").GetComponent<UnityEngine.UI.Text>().text = "Lv @".Replace("@", (Mathf.FloorToInt((float.Parse(MainLoad.Perdata[2]) - 1) / MainLoad.RoomShowInit) * MainLoad.RoomShowInit + 1).ToString());
        instObj.transform.parent = transform.Find("Now");
        instObj.transform.localScale = new Vector3(1, 1, 1);
        instObj.transform.localPosition = new Vector3(0, 0, 0);

        // Under the cap, the following block fills Next; in that example it is "AllRoom/3",
        // labelled Lv 16. At the cap, "AllRoom/-1" with a maxed tip fills it instead.
        if (int.Parse(MainLoad.Perdata[2]) < MainLoad.Room_Looks_Lv_Max[0])
        {
            GameObject instObj2 = Instantiate((GameObject)Resources.Load("AllRoom/" + (Mathf.FloorToInt((float.Parse(MainLoad.Perdata[2]) - 1) / MainLoad.RoomShowInit) + 1)));
            instObj2.transform.Find("Lv").GetComponent<UnityEngine.UI.Text>().text = "Lv @".Replace("@", ((Mathf.FloorToInt((float.Parse(MainLoad.Perdata[2]) - 1) / MainLoad.RoomShowInit) + 1) * MainLoad.RoomShowInit + 1).ToString());
            instObj2.transform.parent = transform.Find("Next");
            instObj2.transform.localScale = new Vector3(1, 1, 1);
            instObj2.transform.localPosition = new Vector3(0, 0, 0);

            transform.Find("Lv").GetComponent<UnityEngine.UI.Text>().text = "等级：Lv @ > <color=#18AE00ff>$</color>".Replace("@", MainLoad.Perdata[2]).Replace("$", (int.Parse(MainLoad.Perdata[2]) + 1).ToString());
            // The text shows the current RoomFansAdd value as a percentage, then the gain:
            // RoomFansAdd(level+1) minus RoomFansAdd(level).
            transform.Find("FansAdd").GetComponent<UnityEngine.UI.Text>().text = "吸粉加成：+@%<color=#18AE00ff>（升级 +$%）</color>"
                .Replace("@", FormulaData.RoomFansAdd(int.Parse(MainLoad.Perdata[2])).ToString())
                .Replace("$", (FormulaData.RoomFansAdd(int.Parse(MainLoad.Perdata[2]) + 1) - FormulaData.RoomFansAdd(int.Parse(MainLoad.Perdata[2]))).ToString());
        }
        else
        {
            GameObject instObj2 = Instantiate((GameObject)Resources.Load("AllRoom/-1"));
            instObj2.transform.Find("Tip").GetComponent<UnityEngine.UI.Text>().text = "(已满级)";
            instObj2.transform.parent = transform.Find("Next");
            instObj2.transform.localScale = new Vector3(1, 1, 1);
            instObj2.transform.localPosition = new Vector3(0, 0, 0);


            transform.Find("Lv").GetComponent<UnityEngine.UI.Text>().text = "等级：Lv @ <color=#DE2F21ff>（满级）</color>".Replace("@", MainLoad.Perdata[2]);
            transform.Find("FansAdd").GetComponent<UnityEngine.UI.Text>().text = "吸粉加成：+@%"
                .Replace("@", FormulaData.RoomFansAdd(int.Parse(MainLoad.Perdata[2])).ToString());
        }
        // The price text is set even at the cap, where the mask stays on.
        transform.Find("UpBT").Find("CashNeed").Find("Num").GetComponent<UnityEngine.UI.Text>().text
            = FormulaData.NumShow(0, FormulaData.UpRoomCost(int.Parse(MainLoad.Perdata[2])), 2);
        if (int.Parse(MainLoad.Perdata[2]) < MainLoad.Room_Looks_Lv_Max[0])
        {
            // A positive high cash part is enough on its own; otherwise the low part must cover
            // the cost.
            if (int.Parse(MainLoad.Perdata[1].Split('|')[0]) > 0 || int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= FormulaData.UpRoomCost(int.Parse(MainLoad.Perdata[2])))
            {
                transform.Find("UpBT").Find("Mask").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("UpBT").Find("Mask").gameObject.SetActive(true);
            }
        }
        else
        {
            transform.Find("UpBT").Find("Mask").gameObject.SetActive(true);
        }
    }

    void UpBT()
    {
        // Both conditions are checked again on click, using the data at that moment.
        if (int.Parse(MainLoad.Perdata[2]) < MainLoad.Room_Looks_Lv_Max[0])
        {
            if (int.Parse(MainLoad.Perdata[1].Split('|')[0]) > 0 || int.Parse(MainLoad.Perdata[1].Split('|')[1]) >= FormulaData.UpRoomCost(int.Parse(MainLoad.Perdata[2])))
            {
                MainLoad.Perdata[1] = MainLoad.Perdata[1].Split('|')[0] + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) - FormulaData.UpRoomCost(int.Parse(MainLoad.Perdata[2]))).ToString();
                // A negative low part borrows one from the high part and adds 100000000: "1|300"
                // less 1000 gives "1|-700", then "0|99999300".
                if (int.Parse(MainLoad.Perdata[1].Split('|')[1]) < 0)
                {
                    MainLoad.Perdata[1] = (int.Parse(MainLoad.Perdata[1].Split('|')[0]) - 1).ToString() + "|" + (int.Parse(MainLoad.Perdata[1].Split('|')[1]) + 100000000).ToString();
                }
                // The room level is raised after payment; DayTaskAdd("4", 1) counts it, and
                // OnEnableShow refreshes the panel before the success tip.
                MainLoad.Perdata[2] = (int.Parse(MainLoad.Perdata[2]) + 1).ToString();
                FormulaData.DayTaskAdd("4", 1);
                OnEnableShow();
                // isSaveData is set only on this success path; the failure paths add "1" tips and
                // change nothing.
                MainLoad.TipShow.Add(new List<string>() { "0", "直播间升级成功！" });
                MainLoad.isSaveData = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string>() { "1", "现金不足！" });
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string>() { "1", "直播间等级已达到最高！" });
        }
        // The sound id is set whichever branch ran.
        MainLoad.AudioID = 1;
    }

    void CloseBT()
    {
        MainLoad.AudioID = 1;
        MainLoad.isOpenUpRoomPanel = false;
    }
}
