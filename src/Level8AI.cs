/*
 * Keeps the level's vehicle controls and loader truck hidden until a stone lands in this trigger.
 * Five seconds after the first stone, it shows a new briefing through MissionAI, enables the
 * controls and points the free-look camera at the vehicle.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;
using System.Collections;
public class Level8AI : MonoBehaviour { // Level 8
	public GameObject carControls;
	public GameObject excavatorControls;
	public GameObject loaderTruck;
	public Transform vehicle;
	bool switching;
	void Start () {
		carControls.SetActive (false);
		excavatorControls.SetActive (false);
		loaderTruck.SetActive (false);
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "Stone") {
			// Removing the Rigidbody takes the stone out of physics, so it stays where it hit.
			Rigidbody rb = other.GetComponent<Rigidbody> ();
			Destroy (rb);
			// Only the first stone starts the switch; later ones just stay where they land.
			if (!switching)
				StartCoroutine (waitToSwitchControls());
			switching = true;
		}
	}

	IEnumerator waitToSwitchControls() {
		yield return new WaitForSeconds (5);
		FindObjectOfType<MissionAI> ().ShowMissionBriefing ("put stones in loader troley");
		carControls.SetActive (true);
		excavatorControls.SetActive (true);
		FindObjectOfType<FreeLookCam> ().SetTarget (vehicle);
		FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 15;
		loaderTruck.SetActive (true);
	}
}
