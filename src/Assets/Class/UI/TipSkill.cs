/*
 * This skill-unlock popup parses its GameObject name as an index into MainLoad.SkillData_All to
 * build its text, and loads the prefab Resources/AllSkill/Show/{name} into "IconShow". It scales
 * in over 0.4 s and drifts up 100 units. At 1.5 s it starts shrinking, and it is destroyed at
 * about 1.9 s.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipSkill:MonoBehaviour{
	public int Num;
	void Start(){
		initShow ();
	}

	private void initShow(){
		transform.Find("Tip").GetComponent<Text> ().text = "新技能“@”已解锁！".Replace("@",MainLoad.SkillData_All[int.Parse(name)][0]);

		GameObject item = Instantiate (Resources.Load ("AllSkill/Show/" + name) as GameObject);
		// Assigning parent keeps the world transform, which is why scale and position are reset to
		// local defaults right after.
		item.transform.parent = transform.Find ("IconShow");
		item.transform.localScale = new Vector3 (1, 1, 1);
		item.transform.localPosition = new Vector3 (0, 0, 0);

		transform.localScale = new Vector3 (0, 0, 0);
		transform.DOScale (new Vector3 (1, 1, 1), 0.4f).SetEase (Ease.OutBack);
		transform.DOBlendableLocalMoveBy (new Vector3 (0, 100, 0), 2);
		Invoke ("ScaleSmall", 1.5f);
	}

	private void ScaleSmall(){
		transform.DOScale (new Vector3 (0, 0, 0), 0.3f).SetEase (Ease.InBack);
		Invoke ("EndShow", 0.4f);
	}

	private void EndShow(){
		Destroy (gameObject);
	}
}
