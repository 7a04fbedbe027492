/*
 * Shows a scrolling message feed. While the game is not paused, a frame countdown adds a
 * PerMessage prefab at the bottom, shifts every message up and removes the oldest once the feed is
 * full. Enabling clears the feed and restarts the countdown at 120 frames. Later waits come from
 * FormulaData.MessageCD.
 */
using UnityEngine;
using DG.Tweening;

public class AllMessageShow : MonoBehaviour
{
    private int AddMessageCD;
    private GameObject PerMessageA;

    void Start()
    {
        initData();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void Update()
    {
        // The countdown only runs while the game is unpaused, so pausing freezes the feed.
        if (!MainLoad.isPause)
        {
            UpdateShow();
        }
    }

    void initData()
    {
        PerMessageA = (GameObject)Resources.Load("PerMessage");
    }

    void OnEnableData()
    {
        AddMessageCD = 120;
    }

    void OnEnableShow()
    {
        //消息框清空
        for (int i = 0; i < transform.Find("AllMess").childCount; i++)
        {
            GameObject.Destroy(transform.Find("AllMess").GetChild(i).gameObject);
        }
    }

    void UpdateShow()
    {
        //冷却计时
        if (AddMessageCD > 0)
        {
            AddMessageCD--;
        }
        else
        {
            // The next wait depends on MainLoad.LineNum_Now parsed as an integer.
            AddMessageCD = FormulaData.MessageCD(int.Parse(MainLoad.LineNum_Now));
            GameObject tempMessage = GameObject.Instantiate(PerMessageA);
            tempMessage.transform.parent = transform.Find("AllMess");
            tempMessage.transform.localScale = new Vector3(1, 1, 1);
            tempMessage.transform.localPosition = new Vector3(15, -20, 0);

            for (int i = 0; i < transform.Find("AllMess").childCount; i++)
            {
                // The new message is included, so it ends at y 30. The moves are relative, so they
                // add up when tweens overlap.
                transform.Find("AllMess").GetChild(i).DOBlendableLocalMoveBy(new Vector3(0, 50, 0), 0.3f);
            }

            //消息不得大于最大消息数
            if (transform.Find("AllMess").childCount >= 6)
            {
                //直接销毁顶部消息
                Destroy(transform.Find("AllMess").GetChild(0).gameObject);
            }
        }
    }
}
