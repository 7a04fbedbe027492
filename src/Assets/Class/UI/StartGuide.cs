/*
 * This is the opening guide panel. It shows the intro text and, based on the role stored in
 * Perdata[12], shows child "1" for role "0" or child "0" for role "1". Pressing the button
 * advances MainLoad.Guide_ID.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StartGuide:MonoBehaviour{
	void Start(){
		transform.Find("SureBT").GetComponent<Button> ().onClick.AddListener (delegate {SureBT();});
		initShow ();
	}

	private void initShow(){
		transform.Find("Panel").Find("Text").GetComponent<Text> ().text = "恭喜你成为带货主播，下面跟我简单学习一下基本的操作吧！";
		transform.Find("SureBT").Find("Text").GetComponent<Text> ().text = "开始";

		// The child shown is the opposite of the role ID. Any other value leaves both children as
		// they are.
		if (MainLoad.Perdata [12] == "0") {
			transform.Find ("0").gameObject.SetActive (false);
			transform.Find ("1").gameObject.SetActive (true);
		} else if (MainLoad.Perdata [12] == "1") {
			transform.Find ("0").gameObject.SetActive (true);
			transform.Find ("1").gameObject.SetActive (false);
		}
	}

	void OnEnable(){
		OnEnableShow ();
	}

	private void OnEnableShow(){
		transform.localPosition = new Vector3 (0, 500, 0);
		transform.DOLocalMoveY (0, 0.3f).SetEase (Ease.OutBack);
	}

	private void SureBT(){
		MainLoad.AudioID = 1;
		// Guide_ID grows by one per press and stops at 20.
		if (MainLoad.Guide_ID < 20) {
			MainLoad.Guide_ID += 1;
		}
	}
}
