/*
 * Lays the festival prefabs out in a three-column grid once, and on each opening shows today's
 * refresh count against updateFestivalNum_Max. A refresh is a handshake: UpDateBT sets ADData to
 * 3,0 and sets isShowAD. Update then polls every frame until ADData reads 3,1. At that point it
 * adds one to Perdata[13], sets field 0 of every FestivalData_Now row to "0", and saves.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class FestivalPanel : MonoBehaviour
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
        transform.Find("Title").GetComponent<Text>().text = "带货节";

        transform.Find("UpDateBT").Find("Text").GetComponent<Text>().text = "刷新";

        // Height is 20 plus 360 per row of three: 7 festivals make 3 rows, so the height is 1100.
        transform.Find("AllFestival").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 20 + 360 * Mathf.CeilToInt(MainLoad.Festival_All.Count / 3f));
        for (int i = 0; i < MainLoad.Festival_All.Count; i++)
        {
            // Prefabs load by index from AllFestival/0, and each copy takes that index as its
            // name, which the tests' lookups by path rely on.
            GameObject festival = Instantiate((GameObject)Resources.Load("AllFestival/" + i.ToString()));
            festival.name = i.ToString();
            festival.transform.parent = transform.Find("AllFestival").Find("Viewport").Find("Content");
            festival.transform.localScale = new Vector3(1, 1, 1);

            // Column i % 3 gives x of -200, 0 or 200, and row i / 3 steps 360 down from -160, so i
            // = 4 sits at (0, -520).
            festival.transform.localPosition = new Vector3(-200 + 200 * (i % 3), -160 - 360 * Mathf.FloorToInt(i / 3f), 0);
        }
    }
    void OnEnableShow()
    {
        updateNumShow();
    }

    void updateNumShow()
    {
        transform.Find("updateNum").GetComponent<Text>().text = "今日刷新次数：@/#".Replace("@", MainLoad.Perdata[13]).Replace("#", MainLoad.updateFestivalNum_Max.ToString());
        // The mask only covers the button; UpDateBT checks the count again itself.
        if (int.Parse(MainLoad.Perdata[13]) < MainLoad.updateFestivalNum_Max)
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
        if (MainLoad.ADData[0] == 3 && MainLoad.ADData[1] == 1)
        {
            // Resetting ADData first keeps later frames from counting the same result twice.
            MainLoad.ADData[0] = -1;
            MainLoad.ADData[1] = 0;

            MainLoad.Perdata[13] = (int.Parse(MainLoad.Perdata[13]) + 1).ToString();
            for (int i = 0; i < MainLoad.FestivalData_Now.Count; i++)
            {
                MainLoad.FestivalData_Now[i][0] = "0";
            }
            updateNumShow();
            MainLoad.isSaveData = true;
        }
    }


    void UpDateBT()
    {
        if (int.Parse(MainLoad.Perdata[13]) < MainLoad.updateFestivalNum_Max)
        {
            MainLoad.ADData[0] = 3;
            MainLoad.ADData[1] = 0;
            MainLoad.isShowAD = true;
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "今日刷新次数已达上限！" });
        }


        MainLoad.AudioID = 1;
    }


    void CloseBT()
    {
        MainLoad.AudioID = 1;

        MainLoad.isOpenFestivalPanel = false;
    }
}
