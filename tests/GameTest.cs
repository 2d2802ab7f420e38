using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Scenes;

// The stand-in engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with an empty engine, the example's scenes and fresh progress.</summary>
public abstract class GameTest
{
    protected GameManager gm;
    protected MissionAI ai;
    protected Transform level;
    protected GameObject vehicle;

    protected GameTest()
    {
        Engine.Reset();
        Preferences.Instance.Reset();
        Register();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static ZalrefenSdk Sdk => ZalrefenSdk.Instance;

    protected bool Complete => gm.pnLevelComplete.activeSelf;

    /// <summary>
    /// GamePlay at level n as the example builds it, not yet started. A level other than 1 gets its
    /// MissionAI and a MainPlayer vehicle; level 1 keeps the example's own.
    /// </summary>
    protected void Play(int n, Mission mission = Mission.Mission1)
    {
        Preferences.Instance.Level = n;
        gm = GamePlay();
        level = gm.levelManager.Levels[n - 1].transform;
        if (n != 1)
        {
            Add<MissionAI>("MissionAI", level).mission = mission;
            Add<Rigidbody>("Vehicle", level, "MainPlayer");
        }
        ai = level.GetChild(0).GetComponent<MissionAI>();
        vehicle = level.GetChild(1).gameObject;
        ai.msnInstruction ??= Add<Text>("msnInstruction");
    }

    /// <summary>An object whose only part is a collider, tagged as named.</summary>
    protected static T Body<T>(string tag, bool trigger = false, Transform parent = null) where T : Collider
    {
        T c = Add<T>(tag, parent, tag);
        c.isTrigger = trigger;
        return c;
    }
}
