/*
 * Builds and animates the achievements panel. Each time it is enabled, it drops in from above. On
 * its first start, it fills a scroll list with one prefab per entry in MainLoad.Achieve_All. The
 * close button only requests a click sound and clears MainLoad.isOpenAchievePanel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class AchievePanel : MonoBehaviour
{
    void Start()
    {
        //注册监听函数
        transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(() => { CloseBT(); });

        initShow();
    }

    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500, 0);
        // The panel starts 500 units above its rest point and moves down over 0.3 seconds; OutBack
        // with overshoot 1 makes it pass y 0 slightly and settle back.
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "成就";
        // Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
        // runs and every old child is removed.
        for (int i = 0; i < transform.Find("AllAchieve").Find("Viewport").Find("Content").childCount; i++)
        {
            GameObject.Destroy(transform.Find("AllAchieve").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Height is a 10-unit margin plus 160 per achievement; for example, 3 achievements give
        // 490.
        transform.Find("AllAchieve").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 10 + 160 * MainLoad.Achieve_All.Count);
        for (int i = 0; i < MainLoad.Achieve_All.Count; i++)
        {
            //展示成就
            GameObject tempAchieve = GameObject.Instantiate((GameObject)Resources.Load("AllAchieve/"+ i.ToString()));
            tempAchieve.name = i.ToString();
            tempAchieve.transform.parent = transform.Find("AllAchieve").Find("Viewport").Find("Content");
            tempAchieve.transform.localScale = new Vector3(1, 1, 1);
            // Rows are centred 160 apart, starting half a row down: index 0 sits at y -80 and
            // index 1 at y -240.
            tempAchieve.transform.localPosition = new Vector3(0, -80 - 160 * i, 0);
        }
    }

    private void CloseBT()
    {
        // AudioID 1 is consumed by AllAudio, which plays the click sound.
        MainLoad.AudioID = 1;
        MainLoad.isOpenAchievePanel = false;
    }
}
