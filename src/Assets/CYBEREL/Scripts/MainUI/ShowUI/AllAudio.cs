/*
 * Plays the main menu's music and one-shot sounds by polling shared MainLoad state every frame.
 * SetData[0] turns the BGM child on or off. When SetData[1] is "1", a pending MainLoad.AudioID is
 * turned into activation of a sound child and then cleared to 0. Other scripts therefore request a
 * sound just by setting AudioID.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class AllAudio : MonoBehaviour
{
    void Start()
    {
        InitShow();
    }

    void Update()
    {
        updateShow();
    }

    void InitShow()
    {
        // All sound children start inactive, so they only play once updateShow activates them.
        transform.Find("BGM").gameObject.SetActive(false);
        transform.Find("UIClick").gameObject.SetActive(false);
        transform.Find("PlayerLvUp").gameObject.SetActive(false);
        transform.Find("SkillUnLock").gameObject.SetActive(false);
    }

    void updateShow()
    {
        //背景音乐
        if (MainLoad.SetData[0] == "0")
        {
            if (transform.Find("BGM").gameObject.activeSelf)
            {
                transform.Find("BGM").gameObject.SetActive(false);
            }
        }
        else if (MainLoad.SetData[0] == "1")
        {
            if (!transform.Find("BGM").gameObject.activeSelf)
            {
                transform.Find("BGM").gameObject.SetActive(true);
            }
        }
        //音效播放
        if (MainLoad.SetData[1] == "1")
        {
            if (MainLoad.AudioID == 1)
            {
                // A sound child that is still active is not reactivated, but the request is
                // cleared anyway, so a repeated request during that time plays nothing new.
                if (!transform.Find("UIClick").gameObject.activeSelf)
                {
                    transform.Find("UIClick").gameObject.SetActive(true);
                }
                MainLoad.AudioID = 0;
            }
            else if (MainLoad.AudioID == 2)
            {
                if (!transform.Find("PlayerLvUp").gameObject.activeSelf)
                {
                    transform.Find("PlayerLvUp").gameObject.SetActive(true);
                }
                MainLoad.AudioID = 0;
            }
            else if (MainLoad.AudioID == 3)
            {
                if (!transform.Find("SkillUnLock").gameObject.activeSelf)
                {
                    transform.Find("SkillUnLock").gameObject.SetActive(true);
                }
                MainLoad.AudioID = 0;
            }
        }
    }
}
