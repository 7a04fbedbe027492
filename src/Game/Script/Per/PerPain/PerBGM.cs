/*
 * Fades its AudioSource from silence to full volume over five seconds on Start.
 */
using UnityEngine;
using DG.Tweening;

//背景音乐物体

public class PerBGM : MonoBehaviour
{
    void Start()
    {
        InitShow();
    }

    void InitShow()
    {
        transform.GetComponent<AudioSource>().volume = 0;
        transform.GetComponent<AudioSource>().DOFade(1, 5);
    }
}
