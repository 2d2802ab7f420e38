/*
 * Drives the level screen: on start it restores time and audio, fades out a black overlay and
 * reports the screen to the SDK. Buttons pause and resume by switching panels and timeScale, or
 * leave through the loading or main menu scenes. GameOver and LevelComplete each run once and
 * exclude each other; completion also advances the unlocked level stored in Preferences before
 * showing the end panel and logging an SDK event.
 */
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

    public GameObject pnLevelComplete,
                        pnGamePlay,
                        pnGameOver,
                        pnPause,
                        nextButton,
                        pnPleaseWait,
                        rccCanvas,
                        pnBlack;                  
	public LevelManager levelManager;
	private bool isCompleted, isOver;
	// Use this for initialization
	void Start () {

        // timeScale may still be 0 from a pause in an earlier scene, so it is reset here.
        Time.timeScale = 1;
        AudioListener.pause = false;
        pnPleaseWait.SetActive(false);

        // Falls back to a scene search when no LevelManager is assigned in the inspector.
        if (!levelManager) {
			levelManager = FindObjectOfType<LevelManager>();
		}
        StartCoroutine(HideBlackScreen());
        ZalrefenSdk.Instance.LogScreen("Level : " + Preferences.Instance.Level);
        ZalrefenSdk.Instance.HideBanner();
    }

	void Awake(){
    // Awake runs before Start, so this SDK call comes before the banner is hidden in Start.
    ZalrefenSdk.Instance.ShowSequence(0);
    }

	IEnumerator HideBlackScreen () {
               // The fade ignores timeScale and lasts 1 s; the overlay is deactivated after 2 s so
               // it stops covering the UI.
               pnBlack.GetComponent<Image>().CrossFadeAlpha(0f,1f,true);
               yield return new WaitForSeconds(2);
               pnBlack.SetActive (false);
    }

	public void btn_Next()
	{                
		// Level advances only while below Levels.Length, so with 10 levels, level 10 stays 10 and
		// the last level is replayed.
		if (Preferences.Instance.Level < levelManager.Levels.Length) {
			Preferences.Instance.Level++;
		}
		
		pnPleaseWait.SetActive(true);    
		// The loading scene then loads GamePlay for the stored level.
		SceneManager.LoadScene ("LoadingScene");
	}

    public void btn_MainMenu()
    {
                // Time is restored first because WaitForSeconds in lateMenuGo uses scaled time and
                // would never finish at timeScale 0.
                Time.timeScale = 1;
                StartCoroutine (lateMenuGo());             
    }
    IEnumerator lateMenuGo()
    { 
                pnPleaseWait.SetActive(true);
                yield return new WaitForSeconds(0.5f);
                SceneManager.LoadScene("MainMenu");
    }

	public void btn_Replay()
	{
                pnPleaseWait.SetActive(true);
                SceneManager.LoadScene("LoadingScene");
	}

	public void btn_pause()
	{
                // A timeScale of 0 halts FixedUpdate and scaled waits, freezing vehicle control
                // while paused.
                Time.timeScale = 0;
                pnGamePlay.SetActive(false);
                rccCanvas.SetActive(false);
                pnPause.SetActive (true);
                ZalrefenSdk.Instance.ShowBanner();
                ZalrefenSdk.Instance.ShowSequence(1);
	}

	public void btn_resume()
	{
                Time.timeScale = 1;
                pnGamePlay.SetActive(true);
                rccCanvas.SetActive(true);
                pnPause.SetActive (false);
                ZalrefenSdk.Instance.HideBanner();
	}

    public void GameOver()
    {
        // The first call sets isOver and later calls return here; if the level was already
        // completed, the game over screen is not shown.
        if (!isOver)
        {
            isOver = true;
        }
        else
        {
            return;
        }

        Debug.Log("Game Over Fun");
        if (isCompleted == true)
        {
            return;
        }
        StartCoroutine(waitGameOver());
    }

    public void LevelComplete()
    {
        // Mirrors GameOver: whichever of the two is called first decides which end panel appears.
        if (!isCompleted)
        {
            isCompleted = true;
        }
        else
        {
            return;
        }

        Debug.Log("Level Complete Fun");
        if (isOver == true)
        {
            return;
        }
        StartCoroutine(waitlevelComplete());
    }


	IEnumerator waitlevelComplete(){
                Debug.Log("Level Complete");
                // Unlocking advances only when the finished level is the highest unlocked one:
                // with LevelUnlock 3, finishing level 3 unlocks 4, finishing level 2 leaves it at
                // 3, and it never exceeds Levels.Length.
                if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock
                        && Preferences.Instance.LevelUnlock < levelManager.Levels.Length)
                {
                        Preferences.Instance.LevelUnlock++;
                }
                pnGamePlay.SetActive(false);
                rccCanvas.SetActive(false);
                pnLevelComplete.SetActive(true);
                // There is no next level after the last one, so its button is hidden.
                if (Preferences.Instance.Level >= levelManager.Levels.Length)
                {
                        nextButton.SetActive(false);
                }

                yield return new WaitForSeconds(0f);
                ZalrefenSdk.Instance.ShowSequence(1);
                ZalrefenSdk.Instance.LogEvent("Level Complete", "Completed Level # " + Preferences.Instance.Level, "Level No. " + Preferences.Instance.Level,1);

    }

 
    IEnumerator waitGameOver()
    {
                // The fail panel replaces the gameplay UI before the SDK logs the failure.
                pnGameOver.SetActive(true);
                pnGamePlay.SetActive(false);
                rccCanvas.SetActive(false);
                
                yield return new WaitForSeconds(0.002f);
                ZalrefenSdk.Instance.ShowSequence(1);
                ZalrefenSdk.Instance.LogEvent("Level Fail", "Failed Level # " + Preferences.Instance.Level, "Level No. " +Preferences.Instance.Level,1);

    }
}
