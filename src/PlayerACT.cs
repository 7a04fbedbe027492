/*
 * Pushes a MainLoad skill ID into this object's Animator "SkillID" parameter whenever it changes,
 * following skillID_now when ShowID is 0 and skillID_other otherwise; PKScene sets ShowID on each
 * spawned actor.
 */
using UnityEngine;

public class PlayerACT : MonoBehaviour
{
    public int ShowID;
    Animator player_animator;
    int skillID_last;
    void Start()
    {
        initData();
    }

    void Update()
    {
        updateShow();
    }

    void initData()
    {
        // Sentinel that forces the first update to set the parameter, unless the current ID is
        // itself -100.
        skillID_last = -100;

        player_animator = GetComponent<Animator>();
    }

    void updateShow()
    {
        if (ShowID == 0)
        {
            if (skillID_last != MainLoad.skillID_now)
            {
                skillID_last = MainLoad.skillID_now;
                player_animator.SetInteger("SkillID", skillID_last);
            }
        }
        else
        {
            if (skillID_last != MainLoad.skillID_other)
            {
                skillID_last = MainLoad.skillID_other;
                player_animator.SetInteger("SkillID", skillID_last);
            }
        }
    }
}
