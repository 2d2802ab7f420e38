/*
 * Loads the GamePlay scene in the background with activation held back, polling progress every
 * half second to animate the slider. When progress reaches 0.9 the slider fills over four seconds
 * and the scene is then allowed to activate.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class Loading : MonoBehaviour {

    public Slider sd;

    AsyncOperation async;
    // Use this for initialization
    void Start () {
        Invoke("loading", 0.5f);
        Time.timeScale = 1;
        async = SceneManager.LoadSceneAsync("GamePlay");
        async.allowSceneActivation = false;
        _Loading();
        ZalrefenSdk.Instance.HideBanner();
        ZalrefenSdk.Instance.ShowNative();
    }

    public void _Loading()
    {

		// While allowSceneActivation is false Unity holds progress at 0.9, so reaching it means
		// the scene is loaded and waiting.
		if (async.progress >= 0.9f) {
			sd.DOValue (1, 4).OnComplete (() => {
				async.allowSceneActivation = true;
				ZalrefenSdk.Instance.HideNative();
			}).WaitForCompletion ();
		} else {
			sd.DOValue (async.progress, 1).OnComplete (() => {
				Invoke ("_Loading", 0.5f);
			}).WaitForCompletion ();
		}
    } 
}
