/*
 * This role-selection panel wires two role buttons and a confirm button, defaults to role "0" and
 * slides in from above each time it is enabled. Confirming stores the chosen ID in
 * MainLoad.Perdata[12], raises the save flag and loads the MainGame scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class SelectRolePanel:MonoBehaviour{
	private string roleID;

	void Start(){
		transform.Find("SureBT").GetComponent<Button> ().onClick.AddListener (delegate {SureBT();});
		// The IDs passed here must match the child names "roler0" and "roler1", because Select
		// builds the child name from the ID.
		transform.Find("roler0").GetComponent<Button> ().onClick.AddListener (delegate {Select("0");});
		transform.Find("roler1").GetComponent<Button> ().onClick.AddListener (delegate {Select("1");});
		initData ();
		initShow ();
	}

	void OnEnable(){
		OnEnableShow ();
	}

	private void initData(){
		// This runs only in Start, so disabling and re-enabling the panel keeps the last
		// selection.
		roleID = "0";
	}

	private void initShow(){
		transform.Find("Title").GetComponent<Text> ().text = "选择角色";
		transform.Find("SureBT").Find("Text").GetComponent<Text> ().text = "确定";
		transform.Find("Roler0Name").GetComponent<Text> ().text = "阿诗 男";
		transform.Find("Roler1Name").GetComponent<Text> ().text = "阿薇 女";
		transform.Find("Roler0Tip").GetComponent<Text> ().text = "聪明善良，暖男一枚！";
		transform.Find("Roler1Tip").GetComponent<Text> ().text = "古灵精怪，热爱生活！";
	}

	private void OnEnableShow(){
		// The panel starts 1500 units above its rest position and eases back to 0 in 0.4 s. The
		// OutBack ease overshoots slightly before settling.
		transform.localPosition = new Vector3 (0, 1500, 0);
		transform.DOLocalMoveY (0, 0.4f).SetEase (Ease.OutBack);
	}

	private void Select(string ID){
		roleID = ID;
		// Moves the highlight onto the selected role button by copying that button's local
		// position.
		transform.Find ("SelectTip").localPosition = transform.Find ("roler" + ID).localPosition;
	}

	private void SureBT(){
		MainLoad.Perdata [12] = roleID;
		// The save is carried out by SaveData on a later frame when it sees the flag, not here
		// before the scene change.
		MainLoad.isSaveData = true;
		SceneManager.LoadScene ("MainGame");
	}
}
