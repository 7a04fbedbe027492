/*
 * Rebuilds the room's back and front layers and the actor model whenever stored progress crosses
 * into a new display tier. Each frame it derives a room tier from MainLoad.Perdata[2] and an actor
 * tier from Perdata[3], and compares each with the tier last drawn. Only on a change does it clear
 * that layer's children and instantiate the matching prefab from Resources.
 */
using UnityEngine;

public class NormalScene : MonoBehaviour {

    /// <summary>
    /// Tier last instantiated, so a layer is only rebuilt when its tier changes rather than every
    /// frame.
    /// </summary>
    int RoomID_last;
    int ActorID_last;

    void Start () {
        initData();
	}
	
	void Update () {
        updateShow();
    }

    void initData() {
        // -1 forces a load on the first Update: any stored value of at least 1 gives a tier of 0
        // or more.
        RoomID_last = -1;
        ActorID_last = -1;
    }
    void updateShow() {
        // Tier is floor((value - 1) / RoomShowInit) in float math. For example, with Perdata[2] =
        // "7" and RoomShowInit = 5, (6) / 5 = 1.2 floors to 1, so prefabs "AllScene/SceneB/1" and
        // "AllScene/SceneF/1" are loaded.
        if (RoomID_last != Mathf.FloorToInt((float)(int.Parse(MainLoad.Perdata[2]) - 1) / MainLoad.RoomShowInit)) {
            RoomID_last = Mathf.FloorToInt((float)(int.Parse(MainLoad.Perdata[2]) - 1) / MainLoad.RoomShowInit);

            // Destroy only takes effect at the end of the frame, so childCount and GetChild(i)
            // stay stable while this loop runs over every old child.
            for (int i = 0; i < transform.Find("ShowA").Find("SceneF").childCount; i++) {
                Destroy(transform.Find("ShowA").Find("SceneF").GetChild(i).gameObject);
            }
            for (int i = 0; i < transform.Find("ShowA").Find("SceneB").childCount; i++) {
                Destroy(transform.Find("ShowA").Find("SceneB").GetChild(i).gameObject);
            }

            GameObject child1 = (GameObject)Instantiate(Resources.Load("AllScene/SceneB/" + RoomID_last.ToString()));
            // Assigning transform.parent keeps the world transform, so scale and position are
            // reset afterwards to sit exactly at the container's origin.
            child1.transform.parent = transform.Find("ShowA").Find("SceneB");
            child1.transform.localScale = new Vector3(1f, 1f, 1f);
            child1.transform.localPosition = new Vector3(0f, 0f, 0f);
            GameObject child2 = (GameObject)Instantiate(Resources.Load("AllScene/SceneF/" + RoomID_last.ToString()));
            child2.transform.parent = transform.Find("ShowA").Find("SceneF");
            child2.transform.localScale = new Vector3(1f, 1f, 1f);
            child2.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        if (ActorID_last != Mathf.FloorToInt((float)(int.Parse(MainLoad.Perdata[3]) - 1) / MainLoad.LooksShowInit)) {
            ActorID_last = Mathf.FloorToInt((float)(int.Parse(MainLoad.Perdata[3]) - 1) / MainLoad.LooksShowInit);

            for (int i = 0; i < transform.Find("ShowA").Find("Actor").childCount; i++) {
                Destroy(transform.Find("ShowA").Find("Actor").GetChild(i).gameObject);
            }

            // Actor prefabs sit in a folder named by Perdata[12], with the tier from Perdata[3]
            // and LooksShowInit as the file name.
            GameObject child3 = (GameObject)Instantiate(Resources.Load("AllScene/Actor/" + MainLoad.Perdata[12] + "/" + ActorID_last.ToString()));
            child3.transform.Find("body").GetComponent<PlayerACT>().ShowID = 0;
            child3.transform.parent = transform.Find("ShowA").Find("Actor");
            child3.transform.localScale = new Vector3(1f, 1f, 1f);
            child3.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }
}
