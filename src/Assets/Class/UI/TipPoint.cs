/*
 * This is a notification dot. ShowID selects one of nine conditions (0 to 8), each computed from
 * MainLoad data, and the result shows or hides the child "Tip". The condition is re-evaluated
 * every 21 frames, starting on the first frame, so the dot updates on a frame count rather than a
 * fixed time.
 */
using UnityEngine;

public class TipPoint:MonoBehaviour{
	/// <summary>
	/// Values outside 0 to 8 match no branch, so the dot stays hidden.
	/// </summary>
	public int ShowID;
	private int ShowCD;
	private bool isCanShow;
	private int playerLv;
	private int CangNum_now;

	void Update(){
		if (ShowCD > 0) {
			ShowCD -= 1;
		} else {
			// The counter reaches zero, then counts 20 frames down, which gives one update every
			// 21 frames.
			ShowCD = 20;
			updateShow ();
		}
	}

	private void updateShow(){
		isCanShow = false;

		if (ShowID == 0) {
			for (int i = 0; i < MainLoad.DayTask_now.Count; i++) {
				// A daily task counts when its column 3 has reached column 1 and its column 4 is
				// still "0". One matching task is enough.
				if (int.Parse(MainLoad.DayTask_now[i][3]) >= int.Parse(MainLoad.DayTask_now[i][1]) && MainLoad.DayTask_now[i][4] == "0") {
					isCanShow = true;
					break;
				}
			}
		} else if (ShowID == 1) {
			playerLv = 0;
			// playerLv ends as the last index whose threshold in column 1 is at or below
			// Perdata[0]. With thresholds 0, 100 and 300, a Perdata[0] of 150 gives 1.
			for (int i = 0; i < MainLoad.PlayerLv_Data.Count; i++) {
				if(int.Parse(MainLoad.Perdata[0])>=int.Parse(MainLoad.PlayerLv_Data[i][1])){
					playerLv = i;
				}
			}
			// The type in column 1 picks the value to test: Perdata 3, 2, 4, 5, 0 or the player
			// level. Achieve_now must have at least as many rows as Achieve_All.
			for (int i = 0; i < MainLoad.Achieve_All.Count; i++) {
				if (MainLoad.Achieve_All[i][1] == "0") {
					// The target is column 2 × Achieve_now[i][0]. For example, a target of 10 with
					// a current value of 3 needs 30.
					if (int.Parse (MainLoad.Perdata [3]) >= int.Parse (MainLoad.Achieve_All [i] [2]) * int.Parse (MainLoad.Achieve_now [i] [0])) {
						isCanShow = true;
					}
				} else if (MainLoad.Achieve_All[i][1] == "1") {
					if (int.Parse (MainLoad.Perdata [2]) >= int.Parse (MainLoad.Achieve_All [i] [2]) * int.Parse (MainLoad.Achieve_now [i] [0])) {
						isCanShow = true;
					}
				} else if (MainLoad.Achieve_All[i][1] == "2") {
					if(playerLv>=int.Parse (MainLoad.Achieve_All [i] [2]) * int.Parse (MainLoad.Achieve_now [i] [0])){
						isCanShow = true;
					}
				} else if (MainLoad.Achieve_All[i][1] == "3") {
					if (int.Parse (MainLoad.Perdata [4]) >= int.Parse (MainLoad.Achieve_All [i] [2]) * int.Parse (MainLoad.Achieve_now [i] [0])) {
						isCanShow = true;
					}
				} else if (MainLoad.Achieve_All[i][1] == "4") {
					if (int.Parse (MainLoad.Perdata [5]) >= int.Parse (MainLoad.Achieve_All [i] [2]) * int.Parse (MainLoad.Achieve_now [i] [0])) {
						isCanShow = true;
					}
				} else if (MainLoad.Achieve_All[i][1] == "5") {
					// Type 5 multiplies by the current value three times. A target of 10 with a
					// current value of 2 needs 80.
					if (int.Parse (MainLoad.Perdata [0]) >= int.Parse (MainLoad.Achieve_All [i] [2]) * int.Parse (MainLoad.Achieve_now [i] [0]) * int.Parse (MainLoad.Achieve_now [i] [0]) * int.Parse (MainLoad.Achieve_now [i] [0])) {
						isCanShow = true;
					}
				}

			}
		} else if (ShowID == 2) {
			int Lv = 0;
			for (int i = 0; i < MainLoad.PlayerLv_Data.Count; i++) {
				if(int.Parse(MainLoad.Perdata[0])>=int.Parse(MainLoad.PlayerLv_Data[i][1])){
					Lv = i;
				}
			}
			for (int i = 0; i < MainLoad.Festival_All.Count; i++) {
				// FestivalData_Now is indexed in parallel with Festival_All. A festival counts
				// once the level reaches column 2 and its entry is still "0".
				if (Lv >= int.Parse (MainLoad.Festival_All [i] [2]) && MainLoad.FestivalData_Now [i] [0] == "0") {
					isCanShow = true;
					break;
				}
			}
		} else if (ShowID == 3) {
			int Lv = 0;
			for (int i = 0; i < MainLoad.PlayerLv_Data.Count; i++) {
				if(int.Parse(MainLoad.Perdata[0])>=int.Parse(MainLoad.PlayerLv_Data[i][1])){
					Lv = i;
				}
			}
			// The loop starts at 1, so entry 0 never counts. Entry i becomes eligible once the
			// level is at least i.
			for (int i = 1; i < MainLoad.LinePKData_now.Count; i++) {
				if (MainLoad.LinePKData_now [i] [0] == "0" && Lv >= i) {
					isCanShow = true;
					break;
				}
			}
		} else if (ShowID == 4) {
			if (int.Parse (MainLoad.Perdata [3]) < MainLoad.Room_Looks_Lv_Max [1]) {
				// Perdata[1] is split on '|'. The dot shows when the first part is above 0 or the
				// second part covers the cost. For example, "0|500" against a cost of 400 shows
				// it.
				if(int.Parse(MainLoad.Perdata [1].Split('|') [0])>0 || int.Parse(MainLoad.Perdata [1].Split('|') [1])>=FormulaData.UpLooksCost(int.Parse(MainLoad.Perdata [3]))){
					isCanShow = true;
				}
			}
		} else if (ShowID == 5) {
			for (int i = 0; i < MainLoad.Skill_now.Count; i++) {
				// Skill i must be below SkillLv_Max, and Perdata[0] must have reached column 1 of
				// SkillData_All[i]. Both lists are indexed by the same i.
				if (int.Parse(MainLoad.Skill_now[i][0]) < MainLoad.SkillLv_Max && int.Parse(MainLoad.Perdata[0]) >= int.Parse(MainLoad.SkillData_All[i][1])) {
					if(int.Parse(MainLoad.Perdata [1].Split('|') [0])>0 || int.Parse(MainLoad.Perdata [1].Split('|') [1])>=FormulaData.UpSkillCost(i,int.Parse(MainLoad.Skill_now[i][0]))){
						isCanShow = true;
						break;
					}
				}
			}
		} else if (ShowID == 6) {
			if (int.Parse (MainLoad.Perdata [2]) < MainLoad.Room_Looks_Lv_Max [0]) {
				if(int.Parse(MainLoad.Perdata [1].Split('|') [0])>0 || int.Parse(MainLoad.Perdata [1].Split('|') [1])>=FormulaData.UpRoomCost(int.Parse(MainLoad.Perdata [2]))){
					isCanShow = true;
				}
			}
		} else if (ShowID == 7) {
			if (int.Parse (MainLoad.Perdata [4]) < MainLoad.CangLv_Max) {
				if(int.Parse(MainLoad.Perdata [1].Split('|') [0])>0 || int.Parse(MainLoad.Perdata [1].Split('|') [1])>=FormulaData.UpCangCost(int.Parse(MainLoad.Perdata [4]))){
					isCanShow = true;
				}
			}
		} else if (ShowID == 8) {
			// This sums column 1 of every goods row and compares the total with the capacity that
			// FormulaData.CangNumMax returns for Perdata[4].
			CangNum_now = 0;
			for (int i = 0; i < MainLoad.Goods_now.Count; i++) {
				CangNum_now += int.Parse (MainLoad.Goods_now [i] [1]);
			}
			if (CangNum_now < FormulaData.CangNumMax (int.Parse (MainLoad.Perdata [4]))) {
				// Column 0 of the first Goods_All row is the amount the second part of Perdata[1]
				// is compared against.
				if(int.Parse(MainLoad.Perdata [1].Split('|') [1])>=int.Parse(MainLoad.Goods_All [0] [0]) || int.Parse(MainLoad.Perdata [1].Split('|') [0])>0){
					isCanShow = true;
				}
			}
		}

		// SetActive is only called when the visibility changes.
		if (transform.Find ("Tip").gameObject.activeSelf != isCanShow) {
			transform.Find ("Tip").gameObject.SetActive (isCanShow);
		}
	}
}
