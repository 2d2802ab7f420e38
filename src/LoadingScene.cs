/*
 * On start, calls LevelSelection.startDialog and then loads the GamePlay scene right away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
    private void Start()
    {
        LevelSelection.startDialog();
        SceneManager.LoadScene("GamePlay");
    }
}
