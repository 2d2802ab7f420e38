/*
 * Ends the level through GameManager when the vehicle body or the main player enters this trigger.
 */
using UnityEngine;

public class GameComplete : MonoBehaviour { // level10
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "vehicleBody" || other.gameObject.tag == "MainPlayer") {
			FindObjectOfType<GameManager> ().LevelComplete ();
		}
	}
}
