/*
 * Plays a story sequence by revealing children of All one at a time, about every 121 frames. After
 * the last child, it loads the SelectRole scene. The skip button loads that scene at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class AllStory : MonoBehaviour
{
    private int ShowCD;
    private int ShowID;

    void Start()
    {
        //按钮点击事件监听
        transform.Find("SkipBT").GetComponent<Button>().onClick.AddListener(() => { SkipBT(); });
        initShow();
    }

    void Update()
    {
        updateShow();
    }

    void initShow()
    {
        //所有剧情隐藏
        for (int i = 0; i < transform.Find("All").childCount; i++)
        {
            // Children are looked up by name later, so they must be named 0, 1, 2 and so on.
            transform.Find("All").GetChild(i).gameObject.SetActive(false);
        }
    }

    void updateShow()
    {
        //冷却计时 显示其他
        if (ShowCD > 0)
        {
            ShowCD--;
        }
        else
        {
            // One countdown is 120 decrements plus the frame that fires, so reveals are 121 frames
            // apart. The first child appears on the first frame.
            ShowCD = 120;
            //显示
            if (ShowID < transform.Find("All").childCount)
            {
                transform.Find("All").Find(ShowID.ToString()).gameObject.SetActive(true);
            }
            ShowID++;
        }
        //结束
        if (ShowID > transform.Find("All").childCount)
        {
            SkipBT();
        }
    }

    private void SkipBT()
    {
        SceneManager.LoadScene("SelectRole");
    }
}
