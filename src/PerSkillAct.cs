/*
 * Skill activation button. A click while off cooldown makes SkillID the active skill in MainLoad
 * with duration SkillData_All[id][6], then starts a cooldown of SkillData_All[id][5] with a small
 * scale punch.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PerSkillAct : MonoBehaviour
{
    public int SkillID;
    int SkillCD;
    private void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(()=> { clickBT(); });
    }
    private void OnEnable()
    {
        // Re-enabling resets SkillCD to zero, so a hidden and reshown button is ready at once.
        transform.localScale = new Vector3(0, 0, 0);
        OnEnableShow();
        transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack, 1f);
    }
    private void Update()
    {
        if (!MainLoad.isPause)
        {
            UpdateShow();
        }
    }
    void OnEnableShow()
    {
        SkillCD = 0;
    }
    /// <summary>
    /// SkillCD counts down once per unpaused frame, so column 5 is measured in frames. The CD
    /// overlay fill runs from 1 at activation to 0 when ready.
    /// </summary>
    void UpdateShow()
    {
        if (SkillCD > 0)
        {
            SkillCD--;
        }
        if (transform.Find("CD").GetComponent<Image>().fillAmount != SkillCD / float.Parse(MainLoad.SkillData_All[SkillID][5]))
        {
            transform.Find("CD").GetComponent<Image>().fillAmount = SkillCD / float.Parse(MainLoad.SkillData_All[SkillID][5]);
        }
    }
    void clickBT()
    {
        if (SkillCD <= 0)
        {
            if (MainLoad.Guide_ID < 20)
            {
                MainLoad.Guide_ID++;
            }
            MainLoad.skillID_now = SkillID;
            MainLoad.skillTime_Last = int.Parse(MainLoad.SkillData_All[SkillID][6]);
            SkillCD = int.Parse(MainLoad.SkillData_All[SkillID][5]);
            transform.localScale = new Vector3(1.2f, 1.2f, 1);
            transform.DOScale(new Vector3(1, 1, 1), 0.4f).SetEase(Ease.InOutBack, 1f);
            MainLoad.AudioID = 1;
        }
    }

}
