/*
 * Sets the canvas scale factor from a 750-wide reference and stores it in MainLoad.UIScaler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AutoScaleUI : MonoBehaviour
{
    void Awake()
    {
        //全机型适配
        if ((float)Screen.height / Screen.width < 1.7f)
        {
            // Below a 1.7 height/width ratio the factor reduces to height / 1275, so 2048 pixels
            // high gives about 1.61.
            transform.GetComponent<CanvasScaler>().scaleFactor = Screen.width * ((float)Screen.height / Screen.width / 1.7f) / 750f;
        }
        else
        {
            transform.GetComponent<CanvasScaler>().scaleFactor = Screen.width / 750f;
        }
        MainLoad.UIScaler = transform.GetComponent<CanvasScaler>().scaleFactor;
    }
}
