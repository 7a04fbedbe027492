/*
 * This skill panel builds its list once in Start. For each SkillData_All entry it instantiates the
 * prefab Resources/AllSkill/Up/{index} into the scroll content and stacks the items 165 units
 * apart. Every time the panel is enabled, it slides down from 500 units above.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SkillPanel:MonoBehaviour{
	void Start(){
		transform.Find("CloseBT").GetComponent<Button> ().onClick.AddListener (delegate {CloseBT();});
		InitShow ();
	}

	void OnEnable(){
		transform.localPosition = new Vector3 (0, 500, 0);
		transform.DOLocalMoveY (0, 0.3f).SetEase (Ease.OutBack);
	}

	private void InitShow(){
		transform.Find("Title").GetComponent<Text> ().text = "技能";

		// The content height is 20 + 165 × count. For example, 3 skills give 515.
		transform.Find("AllSkill/Viewport/Content").GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, 20 + 165 * MainLoad.SkillData_All.Count);

		for (int i = 0; i < MainLoad.SkillData_All.Count; i++) {
			// If the prefab for an index is missing, Resources.Load returns null and Instantiate
			// throws.
			GameObject item = Instantiate (Resources.Load ("AllSkill/Up/" + i) as GameObject);
			item.name = "" + i;
			item.transform.parent = transform.Find("AllSkill/Viewport/Content");
			item.transform.localScale = new Vector3 (1, 1, 1);
			// Item i is placed at y = -100 - 165i, so the items sit at -100, -265, -430 and so on.
			item.transform.localPosition = new Vector3 (0, -100 - 165 * i, 0);
		}
	}

	private void CloseBT(){
		MainLoad.AudioID = 1;
		MainLoad.isOpenSkillPanel = false;
	}
}
