/*
 * Slides the object into its resting local position from 500 units above or below, or 400 units
 * left or right, chosen by ShowID, after staying hidden for 0.1 s.
 */
using DG.Tweening;
using UnityEngine;

public class PerStory : MonoBehaviour
{
    public int ShowID = 0;
    Vector3 posiA;
    Vector3 posiB;
    private void OnEnable()
    {
        OnEnableData();
        Invoke("OnEnableShow", 0.1f);
    }
    void OnEnableData()
    {
        // Completing any running tween first leaves the object at its previous target, so posiA
        // stays the resting spot across re-enables.
        transform.DOKill(true);
        posiA = transform.localPosition;
        transform.localScale = new Vector3(0, 0, 0);
    }
    void OnEnableShow()
    {
        transform.localScale = new Vector3(1, 1, 1);
        if (ShowID==0)
        {
            posiB = posiA + new Vector3(0, 500, 0);
        }
        else if (ShowID == 1)
        {
            posiB = posiA + new Vector3(0, -500, 0);
        }
        else if (ShowID == 2)
        {
            posiB = posiA + new Vector3(-400, 0, 0);
        }
        else if (ShowID == 3)
        {
            // A ShowID outside 0–3 leaves posiB at its previous value.
            posiB = posiA + new Vector3(400, 0, 0);
        }
        transform.localPosition = posiB;
        transform.DOLocalMove(posiA,0.4f);
    }
}
