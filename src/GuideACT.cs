/*
 * Every frame, sets the attached Button's interactable flag from the shared MainLoad.Guide_ID
 * step. Below 12, only the button whose GuideID equals the step is enabled and all others are
 * disabled; from 12 on, buttons are only ever enabled, never disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideACT : MonoBehaviour
{
    public int GuideID;
    void Update()
    {
        UpdateData();
    }


    void UpdateData()
    {
        if (MainLoad.Guide_ID < 12)
        {
            if (MainLoad.Guide_ID == GuideID)
            {
                //open
                if (!GetComponent<Button>().interactable)
                {
                    GetComponent<Button>().interactable = true;
                }
            }
            else
            {
                if (GetComponent<Button>().interactable)
                {
                    GetComponent<Button>().interactable = false;
                }
            }
        }
        else
        {
            // A GuideID 5 button is left untouched once the guide passes 11, so it keeps whatever
            // state the earlier steps left it in.
            if (GuideID != 5)
            {
                if (!GetComponent<Button>().interactable)
                {
                    GetComponent<Button>().interactable = true;
                }
            }
        }
    }

}
