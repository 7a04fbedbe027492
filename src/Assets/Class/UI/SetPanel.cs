/*
 * This settings panel shows music and sound toggles read from MainLoad.SetData[0] and [1] each
 * time it is enabled. The public MusicSet and AudioSet write the toggle states back as "1" or "0"
 * and set MainLoad.AudioID to 1. Closing raises the save flag and clears MainLoad.isOpenSetPanel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SetPanel:MonoBehaviour{
	void Start(){
		transform.Find("CloseBT").GetComponent<Button> ().onClick.AddListener (delegate {CloseBT();});
		initShow ();
	}

	void OnEnable(){
		// The panel is reset 500 units up before the toggles are refreshed. It then eases down to
		// 0 over 0.3 s.
		transform.localPosition = new Vector3 (0, 500, 0);
		OnEnableShow ();
		transform.DOLocalMoveY (0, 0.3f).SetEase (Ease.OutBack);
	}

	private void initShow(){
		transform.Find("Title").GetComponent<Text> ().text = "设置";
		transform.Find("TipA").GetComponent<Text> ().text = "音乐";
		transform.Find("TipB").GetComponent<Text> ().text = "音效";
	}

	private void OnEnableShow(){
		// Only the exact string "0" means off. Any other value, including an empty string, turns
		// the toggle on.
		if (MainLoad.SetData [0] == "0") {
			transform.Find ("MusicBT").GetComponent<Toggle> ().isOn = false;
		} else {
			transform.Find ("MusicBT").GetComponent<Toggle> ().isOn = true;
		}
		if (MainLoad.SetData [1] == "0") {
			transform.Find ("AudioBT").GetComponent<Toggle> ().isOn = false;
		} else {
			transform.Find ("AudioBT").GetComponent<Toggle> ().isOn = true;
		}
	}
		
	public void MusicSet(){
		if (transform.Find ("MusicBT").GetComponent<Toggle> ().isOn) {
			MainLoad.SetData [0] = "1";
		} else {
			MainLoad.SetData [0] = "0";
		}
		// AudioID is set to 1 after the setting is stored, as with every button in these panels.
		MainLoad.AudioID = 1;
	}

	public void AudioSet(){
		if (transform.Find ("AudioBT").GetComponent<Toggle> ().isOn) {
			MainLoad.SetData [1] = "1";
		} else {
			MainLoad.SetData [1] = "0";
		}
		MainLoad.AudioID = 1;
	}

	private void CloseBT(){
		MainLoad.AudioID = 1;
		// Setting changes are only flagged for saving when the panel is closed, not on each
		// toggle.
		MainLoad.isSaveData = true;
		MainLoad.isOpenSetPanel = false;
	}
}
