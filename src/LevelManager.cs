using UnityEngine;

/// <summary>
/// Shows the chosen level: only Levels[Level - 1] stays active in GamePlay.
/// </summary>
public class LevelManager : MonoBehaviour {

	public GameObject[] Levels;

	void Awake () {
		for (int i = 0; i < Levels.Length; i++) {
			Levels[i].SetActive (i == Preferences.Instance.Level - 1);
		}
	}
}
