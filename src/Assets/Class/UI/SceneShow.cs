/*
 * Each frame this component shows the PKScene child only while MainLoad.isSelling is true and
 * MainLoad.SellID is 2, and otherwise shows NormalScene. Each activeSelf check keeps SetActive
 * from being called unless the state actually changes.
 */
using UnityEngine;

public class SceneShow:MonoBehaviour{
	void Update(){
		UpdateShow ();
	}

	/// <summary>
	/// Every branch makes the two children mutually exclusive. The only thing that selects PKScene
	/// is SellID 2 during selling.
	/// </summary>
	private void UpdateShow(){
		if (MainLoad.isSelling) {
			if (MainLoad.SellID == 2) {
				if (!transform.Find ("PKScene").gameObject.activeSelf) {
					transform.Find ("PKScene").gameObject.SetActive (true);
				}
				if (transform.Find ("NormalScene").gameObject.activeSelf) {
					transform.Find ("NormalScene").gameObject.SetActive (false);
				}
			} else {
				if (transform.Find ("PKScene").gameObject.activeSelf) {
					transform.Find ("PKScene").gameObject.SetActive (false);
				}
				if (!transform.Find ("NormalScene").gameObject.activeSelf) {
					transform.Find ("NormalScene").gameObject.SetActive (true);
				}
			}
		} else {
			if (transform.Find ("PKScene").gameObject.activeSelf) {
				transform.Find ("PKScene").gameObject.SetActive (false);
			}
			if (!transform.Find ("NormalScene").gameObject.activeSelf) {
				transform.Find ("NormalScene").gameObject.SetActive (true);
			}
		}
	}
}
