/*
 * This level-up popup parses its own GameObject name as an index into MainLoad.PlayerLv_Data and
 * shows that row's column 0. It scales in over 0.4 s and drifts up 50 units over 2 s. At 1.5 s it
 * starts shrinking, and it is destroyed at about 1.9 s.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipLvUp:MonoBehaviour{
	void Start(){
		initShow ();
	}
		
	private void initShow(){
		transform.Find("Tip").GetComponent<Text> ().text = "恭喜你";
		// The object's name must be an integer string within range. Otherwise int.Parse or the
		// list indexing throws.
		transform.Find("Text").GetComponent<Text> ().text = "升级为“@”".Replace("@",MainLoad.PlayerLv_Data[int.Parse(name)][0]);
		transform.localScale = new Vector3 (0, 0, 0);
		transform.DOScale (new Vector3 (1, 1, 1), 0.4f).SetEase (Ease.OutBack);
		transform.DOBlendableLocalMoveBy (new Vector3 (0, 50, 0), 2);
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
