/*
 * A pause dialog that slides in from above each time it is enabled and sets MainLoad.isPause. Its
 * buttons do not act directly; they only change shared MainLoad flags. Continue clears the pause
 * and pause-panel flags. End raises the end-panel flag and clears the pause-panel flag. Both set
 * AudioID to 1.
 */
using UnityEngine;
using DG.Tweening;

//暂停面板

public class PausePanel : MonoBehaviour
{
    void Start()
    {
        transform.Find("SureBT").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { SureBT(); });
        transform.Find("CancelBT").GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => { CancelBT(); });
        initShow();
    }

    private void OnEnable()
    {
        // Resetting to 500 above centre before the tween makes every enable replay the slide-down
        // with its OutBack overshoot.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableData();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        transform.Find("Title").GetComponent<UnityEngine.UI.Text>().text = "暂停";
        transform.Find("Tip").GetComponent<UnityEngine.UI.Text>().text = "直播带货已暂停，是否继续直播？";
        transform.Find("SureBT").Find("Text").GetComponent<UnityEngine.UI.Text>().text = "继续直播";
        transform.Find("CancelBT").Find("Text").GetComponent<UnityEngine.UI.Text>().text = "结束直播";
    }

    void OnEnableData()
    {
        MainLoad.isPause = true;
    }

    //继续直播按钮
    void SureBT()
    {
        MainLoad.AudioID = 1;
        MainLoad.isPause = false;
        MainLoad.isOpenPausePanel = false;
    }

    //结束直播按钮
    void CancelBT()
    {
        MainLoad.AudioID = 1;
        // isPause is left true here, so play stays paused while the end flow takes over.
        MainLoad.isOpenEndPanel = true;
        MainLoad.isOpenPausePanel = false;
    }
}
