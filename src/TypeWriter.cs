/*
 * Types a message into a UI Text one character at a time, appending to whatever the text already
 * holds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class TypeWriter : MonoBehaviour {
	public Text printText;

	void Start () {}

	void Update () {}

	public void TextType(string passMsg) {
		StartCoroutine (TypeText (passMsg));
	}

	IEnumerator TypeText(string msg) {
		foreach (char letter in msg.ToCharArray()) {
			printText.text += letter;
			yield return 0;
			// Each letter waits one frame and then 0.1 seconds.
			yield return new WaitForSeconds (0.1f);
		}
	}
}
