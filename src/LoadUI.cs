/*
 * Sets the child Tip's Text to a loading message once on Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadUI : MonoBehaviour
{
    void Start()
    {
        initShow();
    }



    void initShow()
    {
        transform.Find("Tip").GetComponent<Text>().text = "加载中...";
    }


}
