/*
 * Shows a cost tip: writes the count with a minus sign, adds an icon prefab picked by this
 * object's name, then pops the tip in above GoodsPriceBT, floats it up and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipGoods:MonoBehaviour{
	public int Num;
	void Start(){
		initShow ();
	}

	private void initShow(){
		transform.Find("Tip").GetComponent<Text> ().text = "-" + Num;

		GameObject item = Instantiate (Resources.Load ("AllGoods/Tip/" + name) as GameObject);
		item.transform.parent = transform.Find ("IconShow");
		item.transform.localScale = new Vector3 (1, 1, 1);
		item.transform.localPosition = new Vector3 (0, 0, 0);

		// Both offsets are multiplied by MainLoad.UIScaler because these positions are in world
		// space: the tip starts 100 and ends 300 above the button.
		float endY = transform.parent.parent.Find ("GameUI").Find ("GoodsPriceBT").position.y + MainLoad.UIScaler * 300;
		transform.localScale = new Vector3 (0, 0, 0);
		transform.position = transform.parent.parent.Find ("GameUI").Find ("GoodsPriceBT").position + new Vector3 (0, MainLoad.UIScaler * 100, 0);
		transform.DOScale (new Vector3 (1, 1, 1), 0.3f).SetEase(Ease.OutBack);
		transform.DOMoveY (endY, 1.2f).SetEase (Ease.OutCubic);
		Invoke ("EndShow", 1f);
	}

	private void EndShow(){
		Destroy (gameObject);
	}
}
