// Stands in for Unity's player (not the game): builds the scenes and prefabs of shared/scenes.md in code.
// Only what a script looks up or needs is made here; every other child is the stand-in's blank placeholder.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Find makes any missing link of the path as a blank child, so this both creates the object at
    /// path under root and gives it a new T. Calling it twice on one path puts two components on
    /// the same object, as the skill slots and audio children get.
    /// </summary>
    static T Add<T>(Transform root, string path) where T : Component
    {
        return root.Find(path).gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Used after the components are added. While a scene is built, Engine.Propagate returns at
    /// once, so this switch-off fires no OnDisable. BuildScene's later pass skips inactive
    /// children, so their scripts get no Awake or OnEnable until they are switched on.
    /// </summary>
    static void Inactive(Transform root, string path)
    {
        root.Find(path).gameObject.SetActive(false);
    }

    /// <summary>
    /// Engine.BuildScene calls this with the name given to LoadScene, and the returned objects
    /// become the scene's roots. A name matched by none of the cases below gives an empty scene.
    /// </summary>
    public static IEnumerable<GameObject> Build(string scene)
    {
        if (scene == "Load")
        {
            GameObject load = new GameObject("Load");
            load.AddComponent<MainLoad>();
            load.AddComponent<LoadUI>();
            return new[] { load };
        }
        if (scene == "Story")
        {
            GameObject story = new GameObject("Story");
            story.AddComponent<AllStory>();
            // Four children, All/0 to All/3, each get a PerStory whose ShowID equals its index.
            for (int i = 0; i < 4; i++) Add<PerStory>(story.transform, "All/" + i).ShowID = i;
            Add<Button>(story.transform, "SkipBT");
            return new[] { story };
        }
        if (scene == "SelectRole")
        {
            GameObject select = new GameObject("SelectRole");
            select.AddComponent<SelectRolePanel>();
            foreach (string bt in new[] { "roler0", "roler1", "SureBT" }) Add<Button>(select.transform, bt);
            // SaveData is a second root of this scene, beside SelectRole.
            GameObject save = new GameObject("SaveData");
            save.AddComponent<SaveData>();
            return new[] { select, save };
        }
        if (scene == "MainGame") return MainGame();
        return new GameObject[0];
    }

    static IEnumerable<GameObject> MainGame()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasScaler>();
        canvas.AddComponent<AutoScaleUI>();
        canvas.AddComponent<AllUI>();
        Transform c = canvas.transform;

        Add<MainUI>(c, "MainUI");
        // Each tip button gets a TipPoint whose ShowID is its place in this array, so DayTaskBT is
        // 0 and GoodsBT is 8; reordering the array renumbers them.
        string[] tipButtons = { "DayTaskBT", "AchieveBT", "FestivalBT", "LinePkBT", "LooksBT", "SkillBT", "RoomBT", "CangBT", "GoodsBT" };
        for (int i = 0; i < tipButtons.Length; i++) Add<TipPoint>(c, "MainUI/" + tipButtons[i]).ShowID = i;
        // GoodsBT ends up with both a TipPoint and a GuideACT.
        Add<GuideACT>(c, "MainUI/GoodsBT").GuideID = 3;
        Add<GuideACT>(c, "MainUI/CangBT").GuideID = 7;
        Add<GuideACT>(c, "MainUI/StartSellBT").GuideID = 10;

        Add<GameUI>(c, "GameUI");
        Add<AllSkillShow>(c, "GameUI/AllSkill");
        // Five skill slots, 0 to 4, each get a Button plus a PerSkillAct whose SkillID equals the
        // slot, and all start inactive.
        for (int i = 0; i < 5; i++)
        {
            Add<Button>(c, "GameUI/AllSkill/" + i);
            Add<PerSkillAct>(c, "GameUI/AllSkill/" + i).SkillID = i;
            Inactive(c, "GameUI/AllSkill/" + i);
        }
        // Find still reaches the slot after it was switched off, so slot 0 gets its GuideACT while
        // inactive.
        Add<GuideACT>(c, "GameUI/AllSkill/0").GuideID = 11;
        Add<Button>(c, "GameUI/AutoBT");
        Add<AutoSkillBT>(c, "GameUI/AutoBT");
        Add<AllMessageShow>(c, "GameUI/AllMessage");
        Add<AllAward>(c, "GameUI/AllAward");
        Add<AllGoodsForSell>(c, "GameUI/AllGoods");
        Add<PKNumShow>(c, "GameUI/PKNum");
        // GameUI is switched off with all its children already in place; they stay inactive in the
        // hierarchy until GameUI is shown.
        Inactive(c, "GameUI");

        Add<KuangUI>(c, "Kuang");
        Add<SwitchUI>(c, "SwitchUI");
        Inactive(c, "SwitchUI");
        Add<GuideUI>(c, "GuideUI");
        Add<StartGuide>(c, "GuideUI/Start");
        Inactive(c, "GuideUI");

        Add<PanelUI>(c, "PanelUI");
        Add<UpRoomPanel>(c, "PanelUI/UpRoomPanel");
        Add<UpLooksPanel>(c, "PanelUI/UpLooksPanel");
        Add<SkillPanel>(c, "PanelUI/SkillPanel");
        Add<GoodsBuyPanel>(c, "PanelUI/GoodsBuyPanel");
        Add<GuideACT>(c, "PanelUI/GoodsBuyPanel/FullBT").GuideID = 5;
        Add<GuideACT>(c, "PanelUI/GoodsBuyPanel/BuyBT").GuideID = 6;
        Add<CangPanel>(c, "PanelUI/CangPanel");
        Add<GuideACT>(c, "PanelUI/CangPanel/CloseBT").GuideID = 9;
        Add<PausePanel>(c, "PanelUI/PausePanel");
        Add<EndPanel>(c, "PanelUI/EndPanel");
        Add<EndPKPanel>(c, "PanelUI/EndPKPanel");
        Add<GoodsSellPanel>(c, "PanelUI/GoodsSellPanel");
        Add<AchievePanel>(c, "PanelUI/AchievePanel");
        Add<FestivalPanel>(c, "PanelUI/FestivalPanel");
        Add<OutLineAwardPanel>(c, "PanelUI/OutLineAwardPanel");
        Add<LinePKPanel>(c, "PanelUI/LinePKPanel");
        Add<DayTaskPanel>(c, "PanelUI/DayTaskPanel");
        SetPanel set = Add<SetPanel>(c, "PanelUI/SetPanel");
        // The listener ignores the toggle's new value: every change calls MusicSet on the SetPanel
        // added just above, and the next line does the same for AudioSet.
        Add<Toggle>(c, "PanelUI/SetPanel/MusicBT").onValueChanged.AddListener(on => set.MusicSet());
        Add<Toggle>(c, "PanelUI/SetPanel/AudioBT").onValueChanged.AddListener(on => set.AudioSet());
        // The result is discarded; the call only makes a blank Back child exist under PanelUI, so
        // the loop below switches it off with the panels.
        c.Find("PanelUI/Back");
        // Every child of PanelUI starts inactive, while PanelUI itself stays active.
        for (int i = 0; i < c.Find("PanelUI").childCount; i++) c.Find("PanelUI").GetChild(i).gameObject.SetActive(false);

        GameObject scene = new GameObject("Scene");
        scene.AddComponent<SceneShow>();
        Add<NormalScene>(scene.transform, "NormalScene");
        Add<PKScene>(scene.transform, "PKScene");
        Inactive(scene.transform, "PKScene");

        GameObject audio = new GameObject("Audio");
        audio.AddComponent<AllAudio>();
        // Each sound object carries its AudioSource and its script on the same object.
        Add<AudioSource>(audio.transform, "BGM");
        Add<PerBGM>(audio.transform, "BGM");
        foreach (string sound in new[] { "UIClick", "PlayerLvUp", "SkillUnLock" })
        {
            Add<AudioSource>(audio.transform, sound);
            Add<PerAuido>(audio.transform, sound);
        }

        GameObject ad = new GameObject("AD");
        ad.AddComponent<ADTest>();
        Add<ADUI>(ad.transform, "ADUI");
        Inactive(ad.transform, "ADUI");
        // TimeLink has no component; Inactive creates it blank and switches it off.
        Inactive(ad.transform, "TimeLink");

        GameObject save = new GameObject("SaveData");
        save.AddComponent<SaveData>();
        // Root order matters: Engine.Scripts walks the roots in this order, so each frame the
        // Canvas scripts start and update before those of Scene, Audio, AD and SaveData.
        return new[] { canvas, scene, audio, ad, save };
    }

    // The prefab that Resources.Load gives for a path; any other path is blank placeholder art.
    public static GameObject Prefab(string path)
    {
        // The last segment names the object. The kind is the first two segments when the path has
        // three or more, else the first one. For example, AllGoods/Buy/3 gives the name 3 and the
        // kind AllGoods/Buy, while TipShow/TipCash gives the kind TipShow.
        string[] part = path.Split('/');
        GameObject prefab = new GameObject(part[part.Length - 1]);
        string kind = part.Length > 2 ? part[0] + "/" + part[1] : part[0];
        switch (kind)
        {
            case "AllGoods/Buy":
                prefab.AddComponent<Button>();
                prefab.AddComponent<PerGoods_Buy>();
                // Only goods 0 carries GuideID 4, and so does every copy made from that path.
                if (part[2] == "0") prefab.AddComponent<GuideACT>().GuideID = 4;
                break;
            case "AllGoods/sell":
                prefab.AddComponent<PerGoods_Cang>();
                // Find creates an AddBT child inside the prefab to carry this GuideACT.
                if (part[2] == "0") Add<GuideACT>(prefab.transform, "AddBT").GuideID = 8;
                break;
            case "AllGoods/SellShow": prefab.AddComponent<PerGoodsForSell>(); break;
            case "AllSkill/Up": prefab.AddComponent<PerSkill>(); break;
            case "AllAchieve": prefab.AddComponent<PerAchieve>(); break;
            case "AllAward": prefab.AddComponent<PerAward>(); break;
            case "AllPK/0":
            // These cases, like AllScene/Actor below, are reached only by paths of three or more
            // segments, such as AllPK/0/2; a two-segment AllPK/0 has the kind AllPK and matches no
            // case.
            case "AllPK/1": prefab.AddComponent<PerPK>(); break;
            case "AllFestival": prefab.AddComponent<PerFestival>(); break;
            case "PerTask": prefab.AddComponent<PerTask>(); break;
            case "PerMessage": prefab.AddComponent<PerMessage>(); break;
            case "TipShow":
                if (part[1] == "TipText") prefab.AddComponent<TipText>();
                if (part[1] == "TipCash") prefab.AddComponent<TipCash>();
                if (part[1] == "TipGoods") prefab.AddComponent<TipGoods>();
                if (part[1] == "TipLvUp") prefab.AddComponent<TipLvUp>();
                if (part[1] == "TipSkill") prefab.AddComponent<TipSkill>();
                break;
            case "AllScene/Actor":
                // The Animator and PlayerACT go on a body child, not on the prefab's root.
                Add<Animator>(prefab.transform, "body");
                Add<PlayerACT>(prefab.transform, "body");
                break;
        }
        // An unmatched kind returns the bare named object. Engine.Load caches the result per path,
        // so each path is built once.
        return prefab;
    }
}
