/*
 * Each frame, checks the shared MainLoad.isShowAD flag, clears it and shows the ADUI child once
 * per request; at start, the local clock may also reveal TimeLink.
 */
using UnityEngine;

public class ADTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        initShow();
    }
    private void Update()
    {
        if (MainLoad.isShowAD)
        {
            // Clearing the flag first means later frames skip this branch until MainLoad sets it
            // again.
            MainLoad.isShowAD = false;
            transform.Find("ADUI").gameObject.SetActive(true);
        }
    }
    void initShow()
    {
        if (System.DateTime.Now.Year > 2021 || System.DateTime.Now.Month > 9)
            transform.Find("TimeLink").gameObject.SetActive(true);
    }
}
