/*
 * Shows a grid of PK opponents with a refresh whose uses are capped per day. Start builds the grid
 * once and wires both buttons; OnEnable updates the counter and slides the panel in. The refresh
 * button requests an ad by setting ADData to [4,0] and raising isShowAD; Update then polls ADData
 * until it reads [4,1], consumes that result, counts the refresh, resets every current PK entry
 * and flags the data for saving.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class LinePKPanel : MonoBehaviour
{
    void Start()
    {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            CloseBT();
        });
        transform.Find("UpDateBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            UpDateBT();
        });

        initShow();
    }
    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();

        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void Update()
    {
        UpdateADData();
    }


    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "连麦PK";




        transform.Find("UpDateBT").Find("Text").GetComponent<Text>().text = "刷新";

        // Entries start at index 1, giving ceil((Count-1)/3) rows of 360: Count 8 gives 7 entries,
        // 3 rows and a height of 1100.
        transform.Find("AllPK").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 20 + 360 * Mathf.CeilToInt((MainLoad.PlayerLv_Data.Count - 1) / 3f));
        for (int i = 1; i < MainLoad.PlayerLv_Data.Count; i++)
        {
            string pathName = null;
            // Perdata[12] equal to "0" selects folder "1"; any other value selects folder "0".
            if (MainLoad.Perdata[12] == "0")
            {
                pathName = "1/" + i;
            }
            else
            {
                pathName = "0/" + i;
            }
            GameObject play = Instantiate((GameObject)Resources.Load("AllPK/" + pathName));
            play.name = i.ToString();
            play.transform.parent = transform.Find("AllPK").Find("Viewport").Find("Content");
            play.transform.localScale = new Vector3(1, 1, 1);

            // Column (i-1)%3 sets x to -200, 0 or 200, and row floor((i-1)/3) steps y down by 360:
            // i=5 lands at (0, -520).
            play.transform.localPosition = new Vector3(-200 + 200 * ((i - 1) % 3), -160 - 360 * Mathf.FloorToInt((i - 1) / 3f), 0);

        }
    }
    void OnEnableShow()
    {
        updateNumShow();
    }

    void updateNumShow()
    {
        transform.Find("updateNum").GetComponent<Text>().text = "今日刷新次数：@/#".Replace("@", MainLoad.Perdata[8]).Replace("#", MainLoad.updatePKNum_Max.ToString());
        // Perdata[8] holds today's refresh count as a decimal string; the mask is shown to cover
        // the button once the count reaches the maximum.
        if (int.Parse(MainLoad.Perdata[8]) < MainLoad.updatePKNum_Max)
        {
            transform.Find("UpDateBT").Find("Mask").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("UpDateBT").Find("Mask").gameObject.SetActive(true);
        }
    }
    void UpdateADData()
    {
        if (MainLoad.ADData[0] == 4 && MainLoad.ADData[1] == 1)
        {
            // Resetting ADData here makes each granted ad count only once.
            MainLoad.ADData[0] = -1;
            MainLoad.ADData[1] = 0;

            MainLoad.Perdata[8] = (int.Parse(MainLoad.Perdata[8]) + 1).ToString();
            for (int i = 0; i < MainLoad.LinePKData_now.Count; i++)
            {
                // Setting each entry's first field to "0" is the actual refresh of the PK list.
                MainLoad.LinePKData_now[i][0] = "0";
            }
            updateNumShow();
            MainLoad.isSaveData = true;
        }
    }


    void UpDateBT()
    {
        if (int.Parse(MainLoad.Perdata[8]) < MainLoad.updatePKNum_Max)
        {
            MainLoad.ADData[0] = 4;
            MainLoad.ADData[1] = 0;
            MainLoad.isShowAD = true;
        }
        else
        {
            // A tip entry pairs a type code with its message text.
            MainLoad.TipShow.Add(new List<string> { "1", "今日刷新次数已达上限！" });
        }


        MainLoad.AudioID = 1;
    }


    void CloseBT()
    {
        MainLoad.AudioID = 1;

        MainLoad.isOpenLinePkPanel = false;
    }
}
