/*
 * Each frame, shows the PKBreak child only while MainLoad reports a sale in progress with SellID
 * 2, and hides it otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class KuangUI : MonoBehaviour
{
    void Update()
    {
        UpdateShow();
    }

    void UpdateShow()
    {
        //PK
        if (MainLoad.isSelling && MainLoad.SellID == 2)
        {
            // The activeSelf checks skip SetActive when nothing changed.
            if (!transform.Find("PKBreak").gameObject.activeSelf)
            {
                transform.Find("PKBreak").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("PKBreak").gameObject.activeSelf)
            {
                transform.Find("PKBreak").gameObject.SetActive(false);
            }
        }
    }
}
