// What the game's scene files would hold, built in code for the stand-in engine: one builder a
// scene, registered in Engine.Scenes. Only level 1 of GamePlay is furnished; the other level roots
// stay empty.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public static class Scenes
{
    /// <summary>
    /// One briefing per level, in level order. GamePlay sizes LevelManager.Levels from this array,
    /// so each entry added here adds an empty level root.
    /// </summary>
    public static readonly string[] Briefings =
    {
        "Remove the stones from track.", "Pick the bomb.", "Flatten the track", "Unload concrete on the track",
        "Level the concrete on track", "Drive damper on the road", "Paint the Road", "ohh no.!! Land Sliding",
        "Unload stones on site", "Explore beauty of Nature",
    };

    /// <summary>A new object in the scene, under parent where one is given.</summary>
    public static GameObject Make(string name, Transform parent = null, string tag = "Untagged", bool active = true)
    {
        // The GameObject constructor already puts the object in Engine's scene list. Once active,
        // it is found by searches and run by Step, with or without a parent.
        GameObject go = new GameObject(name) { tag = tag };
        // SetParent keeps the world position, so a new object at the origin under a parent at
        // (0,0,10) gets localPosition (0,0,-10). Set local values after parenting, as Level1 does
        // for the stones.
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, string tag = "Untagged") where T : Component
        => Make(name, parent, tag).AddComponent<T>();

    public static void Register()
    {
        Engine.Scenes["Splash"] = () => Add<SplashScene>("Splash");
        Engine.Scenes["MainMenu"] = () => Add<LevelSelection>("LevelSelection");
        Engine.Scenes["Loading"] = () => Add<Loading>("Loading").sd = Add<Slider>("Slider");
        Engine.Scenes["LoadingScene"] = () => Add<LoadingScene>("LoadingScene");
        Engine.Scenes["GamePlay"] = () => GamePlay();
    }

    public static GameManager GamePlay()
    {
        GameManager gm = Add<GameManager>("GameManager");
        Transform canvas = gm.transform;
        gm.pnGamePlay = Make("pnGamePlay", canvas);
        // Level complete, game over and pause start hidden. Program reads activeSelf of the first
        // two to tell which panel is up.
        gm.pnLevelComplete = Make("pnLevelComplete", canvas, active: false);
        gm.nextButton = Make("nextButton", gm.pnLevelComplete.transform);
        gm.pnGameOver = Make("pnGameOver", canvas, active: false);
        gm.pnPause = Make("pnPause", canvas, active: false);
        gm.pnPleaseWait = Make("pnPleaseWait", canvas);
        gm.rccCanvas = Make("rccCanvas");
        gm.pnBlack = Add<Image>("pnBlack", canvas).gameObject;

        Add<FreeLookCam>("FreeLookCameraRig").gameObject.AddComponent<ProtectCameraFromWallClip>();

        MissionUI briefing = Add<MissionUI>("MissionUI", canvas);
        briefing.panelMission = Make("panelMission", briefing.transform);
        briefing.txtMission = Add<Text>("txtMission", briefing.panelMission.transform);
        briefing.missions = Briefings;

        // Every level root starts inactive. LevelManager.Awake then activates only Levels[Level -
        // 1], so Level 1 shows index 0 and Level 2 shows the empty second root.
        gm.levelManager = Add<LevelManager>("Levels");
        gm.levelManager.Levels = new GameObject[Briefings.Length];
        for (int i = 0; i < Briefings.Length; i++)
            gm.levelManager.Levels[i] = Make("Level " + (i + 1), gm.levelManager.transform, active: false);
        Level1(gm.levelManager.Levels[0].transform, canvas);
        return gm;
    }

    static void Level1(Transform level, Transform canvas)
    {
        MissionAI ai = Add<MissionAI>("MissionAI", level);
        ai.mission = Mission.Mission1;
        ai.msnInstruction = Add<Text>("msnInstruction", canvas);

        GameObject vehicle = Make("Vehicle", level, "MainPlayer");
        vehicle.AddComponent<Rigidbody>();
        // A trigger collider makes Engine.Touch send OnTriggerEnter to both the vehicle and the
        // stone, rather than OnCollisionEnter.
        vehicle.AddComponent<BoxCollider>().isTrigger = true;
        StoneRemover remover = vehicle.AddComponent<StoneRemover>();
        remover.workPercentValue = Add<Text>("workPercentValue", canvas);
        remover.workPercentFillImg = Add<Image>("workPercentFillImg", canvas);
        // Engine.Prefab takes the particle out of the scene list. It is then not live and serves
        // only as the original for Instantiate.
        remover.stoneRemovingParticle = Engine.Prefab(Make("StoneRemovingParticle"));

        // Three stones tagged Stone sit at local z 20, 40 and 60. Program finds them by tag and
        // touches each with the vehicle's collider.
        for (int i = 1; i <= 3; i++)
            Add<MeshCollider>("Stone " + i, level, "Stone").transform.localPosition = new Vector3(0, 0, 20 * i);
    }
}
