// The start: does Unity's part for the game's scripts in the stand-in engine. It builds the scenes
// as their files would hold them, runs the frames, and gives the player's taps and contacts: level
// 1 from the splash, its three stones cleared, then Next up to level 2.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

Scenes.Register();
int loads = 0;
foreach (string name in Engine.Scenes.Keys.ToList())
{
    Action build = Engine.Scenes[name];
    Engine.Scenes[name] = () =>
    {
        loads++;
        Console.WriteLine("== scene " + name);
        build();
    };
}

void PlayUntil(string scene, int load)
{
    for (int frame = 0; loads < load || SceneManager.GetActiveScene().name != scene; frame++)
    {
        if (frame > 5000)
            throw new TimeoutException(scene + " did not load");
        Engine.Step();
    }
    Engine.Run(0.1f);
}

void ShowProgress()
{
    GameManager gm = Object.FindObjectOfType<GameManager>();
    string panel = gm.pnLevelComplete.activeSelf ? "level complete" : gm.pnGameOver.activeSelf ? "game over" : "game play";
    Console.WriteLine($"panel: {panel}; Level {Preferences.Instance.Level}, LevelUnlock {Preferences.Instance.LevelUnlock}");
}

SceneManager.LoadScene("Splash");
PlayUntil("MainMenu", 2);
Console.WriteLine("tap level 1");
Object.FindObjectOfType<LevelSelection>().btn_Level(1);
PlayUntil("GamePlay", 4);
Console.WriteLine("briefing: " + Object.FindObjectOfType<MissionUI>().txtMission.text);

StoneRemover remover = Object.FindObjectOfType<StoneRemover>();
foreach (GameObject stone in GameObject.FindGameObjectsWithTag("Stone"))
{
    Engine.Touch(remover.GetComponent<Collider>(), stone.GetComponent<Collider>());
    Engine.Step();
    Console.WriteLine("stone cleared, bar " + remover.workPercentValue.text);
}
Engine.Run(1);
ShowProgress();

Console.WriteLine("tap Next");
Object.FindObjectOfType<GameManager>().btn_Next();
PlayUntil("GamePlay", 6);
Console.WriteLine("briefing: " + Object.FindObjectOfType<MissionUI>().txtMission.text);
ShowProgress();
