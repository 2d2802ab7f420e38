/*
 * Drives the game's scenes on a stepped engine clock and checks what each step leaves behind: the
 * current scene name, UI panels, time scale, audio pause, stored preferences and the calls
 * recorded by the Sdk stub. Each test loads a scene or starts a level through Play, moves time
 * forward with Engine.Step or Engine.Run, then asserts. Preferences.Instance, PlayerPrefs and the
 * Sdk records carry state between these calls. The tests therefore set that state before loading,
 * and they look up scene objects only after a step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using Xunit;
using static Scenes;

/// <summary>Scenes, menus and the level's flow: jobs 1 to 14.</summary>
public class SceneTests : GameTest
{
    [Fact]
    public void SplashShowsTheSpinnerAndLoadsMainMenuAfterThreeSeconds()
    {
        SceneManager.LoadScene("Splash");
        // Splash is still the scene at 2.9 s with the spinner showing, and it is MainMenu by 3.1
        // s, so the switch falls between those two times.
        Engine.Run(2.9f);
        Assert.True(Handheld.IndicatorShowing);
        Assert.Equal("Splash", Scene);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void LevelButtonStartsAnUnlockedLevelAndIgnoresALockedOne()
    {
        Preferences.Instance.LevelUnlock = 2;
        SceneManager.LoadScene("MainMenu");
        Engine.Step();
        LevelSelection menu = Object.FindObjectOfType<LevelSelection>();
        // With LevelUnlock 2, level 3 lies above the unlock count, so the scene and Level (still
        // 1) stay as they were. Level 2 equals the count, so it is accepted and Loading follows.
        menu.btn_Level(3);
        Engine.Step();
        Assert.Equal(("MainMenu", 1), (Scene, Preferences.Instance.Level));
        menu.btn_Level(2);
        Engine.Step();
        Assert.Equal(("Loading", 2), (Scene, Preferences.Instance.Level));
    }

    [Fact]
    public void LoadingFollowsTheLoadThenFillsTheSliderAndStartsGamePlay()
    {
        // The banner is shown first so the assert can prove that Loading hides it and shows the
        // native ad in its place.
        Sdk.ShowBanner();
        SceneManager.LoadScene("Loading");
        Engine.Run(3.5f);
        Assert.Equal((false, true), (Sdk.BannerShown, Sdk.NativeShown));
        // At 3.5 s the slider sits near half. After 2.1 s more (5.6 s in all) GamePlay is loaded
        // and the native ad is hidden again.
        Assert.InRange(Object.FindObjectOfType<Slider>().value, 0.45f, 0.55f);
        Engine.Run(2.1f);
        Assert.Equal(("GamePlay", false), (Scene, Sdk.NativeShown));
    }

    [Fact]
    public void LoadingSceneShowsTheSpinnerAndReloadsGamePlay()
    {
        SceneManager.LoadScene("LoadingScene");
        // LoadingScene needs two steps: the first shows the spinner and the second lands in
        // GamePlay.
        Engine.Step();
        Assert.True(Handheld.IndicatorShowing);
        Engine.Step();
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void OnlyTheChosenLevelIsActive()
    {
        Play(3);
        Engine.Step();
        // Assert.Single fails if no level or more than one level is active, and the one active
        // level must be named "Level 3".
        Assert.Equal("Level 3", Assert.Single(gm.levelManager.Levels, l => l.activeSelf).name);
    }

    [Fact]
    public void LevelStartRestoresTimeAndAudioAndFadesTheBlackPanel()
    {
        // Time and audio are frozen before Play, so the asserts prove that level start sets
        // timeScale back to 1 and unpauses audio.
        Time.timeScale = 0;
        AudioListener.pause = true;
        Sdk.ShowBanner();
        Play(2);
        Engine.Run(1.9f);
        Assert.Equal((0, "Level : 2", false), (Sdk.LastSequence, Sdk.LastScreen, Sdk.BannerShown));
        Assert.Equal((1f, false, false), (Time.timeScale, AudioListener.pause, gm.pnPleaseWait.activeSelf));
        // At 1.9 s the black panel's alpha has already reached 0 but the panel is still active. By
        // 2.1 s it is switched off.
        Assert.Equal((0f, true), (gm.pnBlack.GetComponent<Image>().color.a, gm.pnBlack.activeSelf));
        Engine.Run(0.2f);
        Assert.False(gm.pnBlack.activeSelf);
    }

    [Fact]
    public void BriefingShowsTheLevelsMissionAndClosesAndOpens()
    {
        Play(2);
        Engine.Step();
        MissionUI ui = Object.FindObjectOfType<MissionUI>();
        Assert.Equal("Pick the bomb.", ui.txtMission.text);
        ui.btnCloseBriefing();
        Assert.False(ui.panelMission.activeSelf);
        ui.btnOpenBriefing();
        Assert.True(ui.panelMission.activeSelf);
    }

    [Fact]
    public void MissionSetUpBriefsAimsTheCameraAndShowsTheForklift()
    {
        Play(2, Mission.Mission2);
        // The forklift is made inactive so that the step proves the mission setup activates it.
        ai.forkLifter = Make("ForkLifter", level, active: false);
        Engine.Step();
        FreeLookCam cam = Object.FindObjectOfType<FreeLookCam>();
        Assert.Equal(("Pick the bomb.", "MainPlayer"), (ai.msnInstruction.text, cam.Target.tag));
        Assert.Equal(15, cam.GetComponent<ProtectCameraFromWallClip>().closestDistance);
        Assert.True(ai.forkLifter.activeSelf);
    }

    [Fact]
    public void MissionDoneCompletesTheLevelAtPartRemains()
    {
        Play(3, Mission.Mission3);
        Engine.Step();
        Assert.Equal(0.5f, GameObject.FindWithTag("MainPlayer").GetComponent<Rigidbody>().drag);
        // With partRemains 2, the first MissionDone does not complete the level and the second one
        // does.
        ai.partRemains = 2;
        ai.MissionDone();
        Assert.False(Complete);
        ai.MissionDone();
        Assert.True(Complete);
    }

    [Fact]
    public void Mission4CompletesAboveEightyFivePercent()
    {
        Play(4, Mission.Mission4);
        Engine.Step();
        ai.partRemains = 20;
        // With 20 parts, 17 calls (85%) leave the level incomplete and the 18th call (90%)
        // completes it.
        for (int i = 0; i < 17; i++)
            ai.MissionDone();
        Assert.False(Complete);
        ai.MissionDone();
        Assert.True(Complete);
    }

    [Theory]
    [InlineData(Mission.Mission8)]
    [InlineData(Mission.Mission9)]
    public void Missions8And9IgnoreMissionDone(Mission mission)
    {
        Play(8, mission);
        Engine.Step();
        ai.MissionDone();
        // For these missions, MissionDone leaves tempPartReamains at 0 and the level stays
        // incomplete.
        Assert.Equal((0, false), (ai.tempPartReamains, Complete));
    }

    [Fact]
    public void PauseStopsTimeAndResumeRestartsIt()
    {
        Play(1);
        Engine.Step();
        gm.btn_pause();
        // Time.time is read after pausing; it is unchanged after a 1 s run, which shows that
        // timeScale is 0.
        float paused = Time.time;
        Engine.Run(1);
        Assert.Equal(paused, Time.time);
        Assert.Equal((false, false, true), (gm.pnGamePlay.activeSelf, gm.rccCanvas.activeSelf, gm.pnPause.activeSelf));
        Assert.Equal((true, 1), (Sdk.BannerShown, Sdk.LastSequence));
        gm.btn_resume();
        Engine.Run(1);
        Assert.True(Time.time > paused);
        Assert.Equal((true, true, false), (gm.pnGamePlay.activeSelf, gm.rccCanvas.activeSelf, gm.pnPause.activeSelf));
        Assert.False(Sdk.BannerShown);
    }

    [Fact]
    public void LevelCompleteUnlocksTheNextLevelOnceAndShowsItsPanel()
    {
        Play(1);
        Engine.Step();
        // LevelComplete is called twice, yet the unlock count only rises from 1 to 2, so the
        // second call adds nothing.
        gm.LevelComplete();
        gm.LevelComplete();
        Engine.Step();
        Assert.Equal((2, true, true, false), (Preferences.Instance.LevelUnlock, Complete, gm.nextButton.activeSelf, gm.pnGamePlay.activeSelf));
        Assert.Equal((1, "Level Complete"), (Sdk.LastSequence, Sdk.LastEvent.category));
    }

    [Theory]
    [InlineData(2, 3, 3)]
    [InlineData(10, 10, 10)]
    public void UnlockAdvancesOnlyFromTheHighestLevelAndNeverPastTheLast(int at, int unlocked, int after)
    {
        // Completing level 2 while 3 is unlocked leaves the count at 3. Completing level 10 keeps
        // it at 10 and hides the next button.
        Preferences.Instance.LevelUnlock = unlocked;
        Play(at);
        Engine.Step();
        gm.LevelComplete();
        Assert.Equal((after, at < 10), (Preferences.Instance.LevelUnlock, gm.nextButton.activeSelf));
    }

    [Fact]
    public void GameOverShowsItsPanelAndLogsTheFail()
    {
        Play(1);
        Engine.Step();
        gm.GameOver();
        Engine.Step();
        Assert.Equal((true, false), (gm.pnGameOver.activeSelf, gm.pnGamePlay.activeSelf));
        Assert.Equal((1, "Level Fail"), (Sdk.LastSequence, Sdk.LastEvent.category));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void WhicheverOfCompleteAndGameOverComesFirstWins(bool completeFirst)
    {
        Play(1);
        Engine.Step();
        if (completeFirst)
            gm.LevelComplete();
        gm.GameOver();
        gm.LevelComplete();
        Assert.Equal((completeFirst, !completeFirst), (Complete, gm.pnGameOver.activeSelf));
    }

    [Fact]
    public void NextRaisesTheLevelAndMainMenuLeavesHalfASecondLater()
    {
        Play(1);
        Engine.Step();
        gm.btn_Next();
        Assert.True(gm.pnPleaseWait.activeSelf);
        // Just 0.04 s after Next, GamePlay is running level 2.
        Engine.Run(0.04f);
        Assert.Equal(("GamePlay", 2), (Scene, Preferences.Instance.Level));
        // The scene reload creates a new GameManager, so it is looked up again.
        gm = Object.FindObjectOfType<GameManager>();
        gm.btn_pause();
        gm.btn_MainMenu();
        // Main menu from pause sets timeScale to 1 at once. The move to MainMenu comes between
        // 0.46 s and 0.56 s later.
        Assert.Equal((1f, true), (Time.timeScale, gm.pnPleaseWait.activeSelf));
        Engine.Run(0.46f);
        Assert.Equal("GamePlay", Scene);
        Engine.Run(0.1f);
        Assert.Equal("MainMenu", Scene);
    }

    [Theory]
    [InlineData(10, true)]
    [InlineData(4, false)]
    public void NextStopsAtTheLastLevelAndReplayKeepsTheLevel(int at, bool next)
    {
        Play(at);
        Engine.Step();
        if (next)
            gm.btn_Next();
        else
            gm.btn_Replay();
        Engine.Step();
        // At level 10, Next behaves like Replay: Level stays unchanged and LoadingScene follows.
        Assert.Equal(("LoadingScene", at, true), (Scene, Preferences.Instance.Level, gm.pnPleaseWait.activeSelf));
    }

    [Fact]
    public void PreferencesSaveEachChangeAndResetToTheDefaults()
    {
        Preferences p = Preferences.Instance;
        p.Level = 3;
        p.LevelUnlock = 4;
        p.Score = 50;
        p.RateUs = 0;
        p.Control = 2;
        // These are the PlayerPrefs keys the properties are written under. The default of -1 marks
        // a key that is missing.
        string[] keys = { "level", "levelUnlock", "score", "rateUs", "control" };
        Assert.Equal(new[] { 3, 4, 50, 0, 2 }, keys.Select(k => PlayerPrefs.GetInt(k, -1)));
        // Reset gives back the defaults 1, 1, 0, 1, 1 and removes the stored score, which then
        // reads as -1.
        p.Reset();
        Assert.Equal(new[] { 1, 1, 0, 1, 1 }, new[] { p.Level, p.LevelUnlock, p.Score, p.RateUs, p.Control });
        Assert.Equal(-1, PlayerPrefs.GetInt("score", -1));
    }
}
