/*
 * Each time the object is enabled, rebuilds two showcases by clearing the children of the SceneB,
 * SceneF and Actor holders under ShowA and ShowB and instantiating fresh prefabs from Resources.
 * ShowA takes its room and actor indices from Perdata values scaled down by MainLoad's show-init
 * counts, while ShowB uses PKID_now minus one for both. Each spawned actor's PlayerACT gets a
 * ShowID that decides which MainLoad skill ID it animates.
 */
using UnityEngine;

public class PKScene : MonoBehaviour
{
    int RoomID_A;
    int RoomID_B;
    int ActorID_A;
    int ActorID_B;
    string ActorClass;
    void Start()
    {
    }

    void OnEnable()
    {
        OnEnableShowA();
        OnEnableShowB();

    }
    void OnEnableShowA()
    {
        // Converts a 1-based Perdata value into a group index: with Perdata[2] = "7" and
        // RoomShowInit = 3, (7 - 1) / 3.0 = 2.0 floors to 2 and loads AllScene/SceneB/2, while
        // values 1 to 3 all map to 0.
        RoomID_A = Mathf.FloorToInt((int.Parse(MainLoad.Perdata[2]) - 1) / (float)MainLoad.RoomShowInit);
        ActorID_A = Mathf.FloorToInt((int.Parse(MainLoad.Perdata[3]) - 1) / (float)MainLoad.LooksShowInit);


        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every old child is reached by the index.
        for (int i = 0; i < transform.Find("ShowA").Find("SceneF").childCount; i++)
        {
            Destroy(transform.Find("ShowA").Find("SceneF").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("ShowA").Find("SceneB").childCount; i++)
        {
            Destroy(transform.Find("ShowA").Find("SceneB").GetChild(i).gameObject);
        }


        GameObject sceneB = Instantiate(Resources.Load("AllScene/SceneB/" + RoomID_A)) as GameObject;
        // Assigning parent keeps the world transform, so scale and position are reset next to
        // place the prefab at the holder's origin at unit scale.
        sceneB.transform.parent = transform.Find("ShowA").Find("SceneB");
        sceneB.transform.localScale = new Vector3(1, 1, 1);
        sceneB.transform.localPosition = new Vector3(0, 0, 0);
        // Side A's sprites draw only inside sprite-mask coverage, while side B's below use
        // VisibleOutsideMask and draw only outside it.
        sceneB.transform.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;


        GameObject sceneF = Instantiate(Resources.Load("AllScene/SceneF/" + RoomID_A)) as GameObject;
        sceneF.transform.parent = transform.Find("ShowA").Find("SceneF");
        sceneF.transform.localScale = new Vector3(1, 1, 1);
        sceneF.transform.localPosition = new Vector3(0, 0, 0);
        sceneF.transform.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;



        for (int i = 0; i < transform.Find("ShowA").Find("Actor").childCount; i++)
        {
            Destroy(transform.Find("ShowA").Find("Actor").GetChild(i).gameObject);
        }

        // Perdata[12] picks the actor folder, and ShowID 0 makes this actor follow
        // MainLoad.skillID_now.
        GameObject actor = Instantiate(Resources.Load("AllScene/Actor/" + MainLoad.Perdata[12] + "/" + ActorID_A)) as GameObject;
        actor.transform.Find("body").GetComponent<PlayerACT>().ShowID = 0;
        actor.transform.parent = transform.Find("ShowA").Find("Actor");
        actor.transform.localScale = new Vector3(1, 1, 1);
        actor.transform.localPosition = new Vector3(0, 0, 0);

    }

    void OnEnableShowB()
    {

        RoomID_B = MainLoad.PKID_now - 1;
        ActorID_B = MainLoad.PKID_now - 1;
        // The opponent uses the other actor folder: "0" becomes "1", and any other value becomes
        // "0".
        if (MainLoad.Perdata[12] == "0")
        {
            ActorClass = "1";
        }
        else
        {
            ActorClass = "0";
        }

        for (int i = 0; i < transform.Find("ShowB").Find("SceneF").childCount; i++)
        {
            Destroy(transform.Find("ShowB").Find("SceneF").GetChild(i).gameObject);
        }
        for (int i = 0; i < transform.Find("ShowB").Find("SceneB").childCount; i++)
        {
            Destroy(transform.Find("ShowB").Find("SceneB").GetChild(i).gameObject);
        }


        GameObject sceneB = Instantiate(Resources.Load("AllScene/SceneB/" + RoomID_B)) as GameObject;
        sceneB.transform.parent = transform.Find("ShowB").Find("SceneB");
        sceneB.transform.localScale = new Vector3(1, 1, 1);
        sceneB.transform.localPosition = new Vector3(0, 0, 0);
        sceneB.transform.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleOutsideMask;


        GameObject sceneF = Instantiate(Resources.Load("AllScene/SceneF/" + RoomID_B)) as GameObject;
        sceneF.transform.parent = transform.Find("ShowB").Find("SceneF");
        sceneF.transform.localScale = new Vector3(1, 1, 1);
        sceneF.transform.localPosition = new Vector3(0, 0, 0);
        sceneF.transform.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleOutsideMask;



        for (int i = 0; i < transform.Find("ShowB").Find("Actor").childCount; i++)
        {
            Destroy(transform.Find("ShowB").Find("Actor").GetChild(i).gameObject);
        }

        GameObject actor = Instantiate(Resources.Load("AllScene/Actor/" + ActorClass + "/" + ActorID_B)) as GameObject;
        // ShowID 1 makes this actor follow MainLoad.skillID_other instead.
        actor.transform.Find("body").GetComponent<PlayerACT>().ShowID = 1;
        actor.transform.parent = transform.Find("ShowB").Find("Actor");
        actor.transform.localScale = new Vector3(1, 1, 1);
        actor.transform.localPosition = new Vector3(0, 0, 0);

    }
}
