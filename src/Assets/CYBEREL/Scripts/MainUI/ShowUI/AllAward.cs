/*
 * Spawns award pickups under this object on a frame countdown while the game is not paused. Each
 * roll picks an award ID from MainLoad.AwardRange and loads the prefab of that name. The pickup
 * spawns only when the roll is below the chance that FormulaData gives for the ID, and a tween
 * slides the kept children up.
 */
using UnityEngine;
using DG.Tweening;

public class AllAward : MonoBehaviour
{
    private int AddAWardCD;
    private int RandGetAward;
    private int RandAwardID;

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    void Update()
    {
        if (!MainLoad.isPause)
        {
            UpdateShow();
        }
    }

    void OnEnableData()
    {
        AddAWardCD = 15;
    }

    void OnEnableShow()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so child indices stay stable while this
            // forward loop runs.
            GameObject.Destroy(transform.GetChild(i).gameObject);
        }
    }

    void UpdateShow()
    {
        //冷却计时
        if (AddAWardCD > 0)
        {
            AddAWardCD--;
        }
        else
        {
            // After the first 15-frame wait, a roll happens once every 31 frames: 30 decrements
            // plus this reset frame.
            AddAWardCD = 30;
            RandGetAward = TrueRandom.GetRandom(100) + 1;
            //随机获取掉落物
            for (int i = 0; i < MainLoad.AwardRange.Count; i++)
            {
                // Rows are tried in list order and the first whose threshold the parsed line
                // number reaches wins. Its ID spread is [2] - [1] + 1 values, offset by [1].
                if (int.Parse(MainLoad.LineNum_Now) >= MainLoad.AwardRange[i][0])
                {
                    RandAwardID = TrueRandom.GetRandom(MainLoad.AwardRange[i][2] - MainLoad.AwardRange[i][1] + 1) + MainLoad.AwardRange[i][1];
                    break;
                }
            }

            //如果符合掉落概率条件的话
            if (RandGetAward < FormulaData.RandGetAWard(RandAwardID))
            {
                GameObject tempAward = GameObject.Instantiate((GameObject)Resources.Load("AllAward/" + RandAwardID.ToString()));
                tempAward.name = RandAwardID.ToString();
                tempAward.transform.parent = transform;
                tempAward.transform.localScale = new Vector3(1, 1, 1);
                tempAward.transform.localPosition = new Vector3(25,250,0);

                // With three children the oldest is destroyed. The delayed MoveUp runs after that
                // destruction, so it lays out the two survivors at y 370 and 250 and leaves the
                // newest where it spawned. The "MoveUp" string must match the method name.
                if (transform.childCount > 1)
                {
                    if (transform.childCount > 2)
                    {
                        //直接销毁第一个
                        Destroy(transform.GetChild(0).gameObject);
                    }

                    //剩余掉落物向上移动
                    Invoke("MoveUp", 0.05f);
                }
            }
        }
    }

    void MoveUp()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).DOLocalMoveY(370 - i * 120, 0.2f).SetEase(Ease.OutBack, 1f);
        }
    }
}
