/*
 * Each time it is enabled, this overlay shows a start or end message based on MainLoad.isSelling,
 * then deactivates itself 0.4 s later through Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchUI:MonoBehaviour{
	void OnEnable(){
		OnEnableShow ();
	}

	private void OnEnableShow(){
		if (MainLoad.isSelling) {
			transform.Find("Tip").GetComponent<Text>().text = "直播准备中...";
		} else {
			transform.Find("Tip").GetComponent<Text>().text = "结束直播中...";
		}
		Invoke ("EndShow", 0.4f);
	}

	private void EndShow(){
		gameObject.SetActive (false);
	}
}
