/*
 * Calls LevelSelection.startDialog at start, then waits three seconds before loading MainMenu.
 */
using UnityEngine;
using System.Collections;

public class SplashScene : MonoBehaviour
{
	void Start ()
	{
		LevelSelection.startDialog ();
		StartCoroutine(lateStart());
	}
    IEnumerator lateStart()
    {
		yield return new WaitForSeconds (3);
		Application.LoadLevel ("MainMenu");
    }
}
