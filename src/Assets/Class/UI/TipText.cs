/*
 * Pops a text tip in halfway up and floats it toward the top of the scaled screen, destroying it
 * after 1.5 s.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipText:MonoBehaviour{
	void Start(){
		initShow ();
	}
		
	private void initShow(){
		// For example, at height 1920 and scaler 1, endY is 910.5.
		float endY = (Screen.height * (1 / MainLoad.UIScaler) + 1) / 2 - 50;
		transform.localScale = new Vector3 (0, 0, 0);
		transform.localPosition = new Vector3 (0, endY / 2, 0);
		transform.DOScale (new Vector3 (1, 1, 1), 0.3f).SetEase (Ease.OutBack);
		transform.DOLocalMoveY (endY, 2).SetEase (Ease.OutCubic);
		Invoke ("EndShow", 1.5f);
	}

	private void EndShow(){
		Destroy (gameObject);
	}
}
