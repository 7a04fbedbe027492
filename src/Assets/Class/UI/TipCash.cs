/*
 * Pops a tip in from zero scale, floats it from local Y 100 to 400, then destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipCash:MonoBehaviour{
	void Start(){
		initShow ();
	}

	private void initShow(){
		transform.localScale = new Vector3 (0, 0, 0);
		transform.localPosition = new Vector3 (0, 100, 0);
		transform.DOScale (new Vector3 (1, 1, 1), 0.3f).SetEase(Ease.OutBack);
		transform.DOLocalMoveY (400, 1.4f).SetEase (Ease.OutCubic);
		// Fires before the 1.4 s move ends.
		Invoke ("EndShow", 1.2f);
	}

	private void EndShow(){
		Destroy (gameObject);
	}
}
