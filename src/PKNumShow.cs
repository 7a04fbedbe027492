/*
 * Mirrors MainLoad.PKNum into a two-sided support display: the side labels are set once at Start,
 * then each frame NumA shows PKNum, NumB shows 100 minus it, and image T fills to PKNum/100, so 65
 * gives 65, 35 and a fill of 0.65.
 */
using UnityEngine;
using UnityEngine.UI;

public class PKNumShow : MonoBehaviour
{
    void Start()
    {
        initShow();
    }
    void Update()
    {
        UpdateShow();
    }
    void initShow()
    {
        transform.Find("NameA").GetComponent<Text>().text = "我方";

        transform.Find("NameB").GetComponent<Text>().text = "对方";
    }
    void UpdateShow()
    {
        // Each text and the fill are written only when the shown value differs from the freshly
        // built one.
        if (transform.Find("NumA").GetComponent<Text>().text != "支持率：@%".Replace("@", MainLoad.PKNum.ToString()))
        {
            transform.Find("NumA").GetComponent<Text>().text = "支持率：@%".Replace("@", MainLoad.PKNum.ToString());
        }
        if (transform.Find("NumB").GetComponent<Text>().text != "支持率：@%".Replace("@", (100 - MainLoad.PKNum).ToString()))
        {
            transform.Find("NumB").GetComponent<Text>().text = "支持率：@%".Replace("@", (100 - MainLoad.PKNum).ToString());
        }

        if (transform.Find("T").GetComponent<Image>().fillAmount != MainLoad.PKNum / 100f)
        {
            transform.Find("T").GetComponent<Image>().fillAmount = MainLoad.PKNum / 100f;
        }
    }

}
