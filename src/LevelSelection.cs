using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// MainMenu's level buttons, and the loading spinner shown while the next scene loads.
/// </summary>
public class LevelSelection : MonoBehaviour {

	public static void startDialog () {
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
	}

	/// <summary>
	/// A locked level (above LevelUnlock) does nothing.
	/// </summary>
	public void btn_Level (int level) {
		if (level <= Preferences.Instance.LevelUnlock) {
			Preferences.Instance.Level = level;
			SceneManager.LoadScene ("Loading");
		}
	}
}
