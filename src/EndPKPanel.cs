/*
 * Shows a PK result when enabled: it pauses play, drops the panel in from 500 above, and shows win
 * or loss with the fan gain. The gain is FansAddForPKInit times PKID_now on a win and 0 otherwise.
 * Closing adds that gain to Perdata[0], capped at FansMax, counts a daily task of type "2", and
 * clears the selling, pause and panel flags.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EndPKPanel : MonoBehaviour {

    int FansAdd_now;

    void Start() {
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => {CloseBT();});
    }

    void OnEnable() {
        transform.localPosition = new Vector3(0f,500f,0f);
        // Data must come first, because the text shows FansAdd_now.
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(0f,0.3f).SetEase(Ease.OutBack);
    }

    void OnEnableData() {
        MainLoad.isPause = true;
        // A support rate of exactly 50 counts as a loss.
        if (MainLoad.PKNum > 50) {
            FansAdd_now = MainLoad.FansAddForPKInit * MainLoad.PKID_now;
        } else {
            FansAdd_now = 0;
        }
    }

    void OnEnableShow() {
        if (MainLoad.PKNum > 50) {
            transform.Find("Title").GetComponent<Text>().text = "PK胜利！";
        } else {
            transform.Find("Title").GetComponent<Text>().text = "PK失败";
        }
        transform.Find("PKNum").GetComponent<Text>().text = "支持率：@%".Replace("@",MainLoad.PKNum.ToString());
        transform.Find("FansAdd").GetComponent<Text>().text = "粉丝增加：@".Replace("@",FormulaData.NumShow(0,FansAdd_now,2));
    }

    void CloseBT() {
        if (MainLoad.PKNum > 50) {
            MainLoad.Perdata[0] = System.Math.Min(MainLoad.FansMax, long.Parse(MainLoad.Perdata[0]) + FansAdd_now).ToString();
            FormulaData.DayTaskAdd("2",1);
        }
        MainLoad.isSelling = false;
        MainLoad.isPause = false;
        MainLoad.isOpenEndPKPanel = false;
        MainLoad.AudioID = 1;
        MainLoad.isSaveData = true;//存储
    }

}
