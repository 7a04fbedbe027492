/*
 * Drives a button that toggles auto skill use stored in MainLoad.SetData[2]. Update keeps the
 * label in sync with that value, and a click flips it and requests the click sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AutoSkillBT : MonoBehaviour
{
    void Start()
    {
        //按钮点击事件监听
        transform.GetComponent<Button>().onClick.AddListener(() => { AutoBT(); });
    }

    void Update()
    {
        UpdateShow();
    }

    private void UpdateShow()
    {
        //展示
        if(MainLoad.SetData[2] == "0")
        {
            //尝试改为自动
            if (transform.Find("Text").GetComponent<Text>().text != "自动")
            {
                transform.Find("Text").GetComponent<Text>().text = "自动";
            }
        }
        else
        {
            //尝试改为手动
            if (transform.Find("Text").GetComponent<Text>().text != "手动")
            {
                transform.Find("Text").GetComponent<Text>().text = "手动";
            }
        }
    }

    private void AutoBT()
    {
        // Any value other than "0" becomes "0".
        if (MainLoad.SetData[2] == "0")
        {
            MainLoad.SetData[2] = "1";
        }
        else
        {
            MainLoad.SetData[2] = "0";
        }
        MainLoad.AudioID = 1;
    }
}
