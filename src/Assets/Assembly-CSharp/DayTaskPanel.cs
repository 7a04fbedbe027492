/*
 * Shows the daily task list and lets the player reroll it after an ad, with all state held in
 * static MainLoad fields. Awake wires the buttons, loads the PerTask prefab and sets the labels,
 * and each OnEnable redraws and slides the panel in. The refresh button only sets ADData to {2, 0}
 * and isShowAD; Update polls ADData each frame and on {2, 1} raises the count in Perdata[10],
 * regenerates the tasks, redraws and sets isSaveData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DayTaskPanel : MonoBehaviour {

    GameObject PerTaskA;

    void Awake() {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => {CloseBT();});
        transform.Find("UpDateBT").GetComponent<Button>().onClick.AddListener(() => {UpDateBT();});

        initData();
        initShow();
    }

    void OnEnable() {
        // Resetting the position before the tween makes every opening play the same 0.3 s OutBack
        // drop.
        transform.localPosition = new Vector3(0f,500f,0f);
        OnEnableShow();
        transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.OutBack);
    }

    void Update() {
        UpdateADData();
    }

    void initData() {
        PerTaskA = Resources.Load("PerTask") as GameObject;
    }

    void initShow() {
        transform.Find("Title").GetComponent<Text>().text = "每日任务";
        transform.Find("UpDateBT").Find("Text").GetComponent<Text>().text = "刷新";
    }



    void OnEnableShow() {
        updateNumShow();
        updateTaskShow();
    }

    void updateTaskData() {//更新任务
        MainLoad.DayTask_now = new List<List<string>>();
        MainLoad.DayTask_now = FormulaData.TaskCreate(0);//刷新赠送每日任务
    }

    void updateNumShow() {
        // Perdata[10] holds the refresh count as a string; with 2 used and a maximum of 5 the
        // label reads 2/5.
        transform.Find("updateNum").GetComponent<Text>().text = "今日刷新次数：@/#".Replace("@",MainLoad.Perdata[10]).Replace("#",MainLoad.updateTaskNum_Max.ToString());

        // The mask goes up once the count reaches the maximum, e.g. at 5 of 5.
        if (int.Parse(MainLoad.Perdata[10]) < MainLoad.updateTaskNum_Max) {//上限不能刷新
            transform.Find("UpDateBT").Find("Mask").gameObject.SetActive(false);
        } else {
            transform.Find("UpDateBT").Find("Mask").gameObject.SetActive(true);
        }
    }

    void updateTaskShow() {
        //生成数据
        for (int T = 0; T < transform.Find("AllTask").Find("Viewport").Find("Content").childCount; T++) {
            // Destroy is deferred to the end of the frame, so childCount does not shrink during
            // this loop.
            Destroy(transform.Find("AllTask").Find("Viewport").Find("Content").GetChild(T).gameObject);
        }

        transform.Find("AllTask").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 750);

        for (int T = 0; T < MainLoad.DayTask_now.Count; T++) {
            GameObject tempTask = Instantiate(PerTaskA);
            tempTask.name = T.ToString();
            tempTask.transform.parent = transform.Find("AllTask").Find("Viewport").Find("Content");
            tempTask.transform.localScale = new Vector3(1,1,1);
            // Rows sit 148 units apart starting at -75: row 0 at -75, row 1 at -223, row 2 at
            // -371.
            tempTask.transform.localPosition = new Vector3(0,- 75 - 148*T,0);
        }
    }

    //更新广告数据
    void UpdateADData() {
        if (MainLoad.ADData[0] == 2 && MainLoad.ADData[1] == 1) {
            // Resetting the pair stops later frames from counting the same ad again.
            MainLoad.ADData[0] = -1;
            MainLoad.ADData[1] = 0;//置零
            MainLoad.Perdata[10] = (int.Parse(MainLoad.Perdata[10])+1).ToString();//加1
            updateTaskData();//更新任务
            updateNumShow();//更新刷新次数显示
            updateTaskShow();//更新任务显示
            MainLoad.isSaveData = true;//存储
        }
    }

    void UpDateBT() {
        if (int.Parse(MainLoad.Perdata[10]) < MainLoad.updateTaskNum_Max) {//上限不能刷新        
            MainLoad.ADData[0] = 2;
            MainLoad.ADData[1] = 0;
            MainLoad.isShowAD = true;//启动广告
        } else {
            MainLoad.TipShow.Add(new List<string>{"1","今日刷新次数已达上限！"});
        }
        MainLoad.AudioID = 1;
    }

    void CloseBT() {
        MainLoad.AudioID = 1;
        MainLoad.isOpenDayTaskPanel = false;
    }

}
