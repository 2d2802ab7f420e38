/*
 * Moves one track piece through the work stages of the current level. Start reads the level from
 * Preferences and sets the piece's look and collider. OnTriggerEnter reacts to the stone, water,
 * damper or painter tag by changing the piece and, one second later, reporting one finished item
 * to MissionAI. Its first child is an overlay mesh that changeMaterial grows from zero scale to
 * show the new surface, and the once flag limits each piece to a single report.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
public class StoneInRiver : MonoBehaviour {
	// Private Variables
	private MeshRenderer stoneMesh;
	private MissionAI missionAI;
	private bool once;

	private float height = -197.62f;

	// Public Variables
	public Material dirtMaterial;                 public Material flatMAterial;
	public Material roadMaterialLite;             public Material roadMat;
	public Material paintMaterial;
	public GameObject waterParticle; // ground hit particle

	void Start() {
		height = -197.62f;
		missionAI = FindObjectOfType<MissionAI> ();
		stoneMesh = GetComponent <MeshRenderer>();
		transform.GetChild (0).gameObject.SetActive (false);
		// Levels repeat in pairs seven apart, so 1 and 8 set up the same way, as do 2 and 9 and so
		// on; any level not listed takes the paint branch.
		if (Preferences.Instance.Level == 1 || Preferences.Instance.Level == 8) {
			Level1Condition ();
		} else if (Preferences.Instance.Level == 2 || Preferences.Instance.Level == 9) {
			transform.GetComponent<MeshCollider> ().isTrigger = false;
		} else if (Preferences.Instance.Level == 3 || Preferences.Instance.Level == 10) {
			transform.GetComponent<MeshCollider> ().isTrigger = false;
		} else if (Preferences.Instance.Level == 4 || Preferences.Instance.Level == 11) {
			transform.GetComponent<MeshCollider> ().isTrigger = false;
			changeMaterial (flatMAterial, 0.01f);
		} else if (Preferences.Instance.Level == 5 || Preferences.Instance.Level == 12) {
			transform.GetComponent<MeshCollider> ().isTrigger = false;
			changeMaterial (roadMaterialLite, 0.01f);
		} else if (Preferences.Instance.Level == 6 || Preferences.Instance.Level == 13) {
			transform.GetComponent<MeshCollider> ().isTrigger = false;
			changeMaterial (roadMaterialLite, 0.01f);
		} else if (Preferences.Instance.Level == 7 || Preferences.Instance.Level == 14) {
			transform.GetComponent<MeshCollider> ().isTrigger = false;
			changeMaterial (roadMat, 0.01f);
		} else {
			AfterLevel2 (paintMaterial);
		} // set all material here
	}

	void Level1Condition() {
		// The piece stays invisible until a stone hits it, when OnTriggerEnter turns the mesh back
		// on.
		stoneMesh.material = dirtMaterial;
		stoneMesh.enabled = false;
	}

	void Level2Condition() {
		stoneMesh.material = dirtMaterial;
	}

	void AfterLevel2(Material temp) {
		Level2Condition ();
		// The dirt material set by Level2Condition is replaced at once, so the piece ends up with
		// temp.
		stoneMesh.material = temp;
	}
	void changeMaterial(Material temp, float completeTime) {
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (0).GetComponent<MeshRenderer> ().material = temp;
		transform.GetChild (0).localScale = Vector3.zero;
		// The fixed target scale sizes the overlay; a completeTime of 0.01 makes the change look
		// instant, while 1 second animates it.
		transform.GetChild (0).DOScale (new Vector3 (0.0564484134f, 0.1171473f, 1f), completeTime);
	}

	void OnTriggerEnter(Collider other) { // Level 1
		if (other.gameObject.tag == "stone") { // Level 1
			// This return leaves the whole method, so the later tag checks are skipped too once
			// the piece has reported.
			if (once)
				return; // Once function

			once = true; // Once functionality
			GameObject particle = Instantiate (waterParticle, transform.parent.position, transform.parent.rotation); // water hit particle
			Destroy (particle, 4f);
			stoneMesh.enabled = true;
			GetComponent<MeshCollider>().enabled = false;
			transform.parent.DOLocalMoveY(height, 1f);
			StartCoroutine (waitComplete ());
			Destroy (other.gameObject);
			// Disabling the component does not stop the waitComplete coroutine, so MissionDone
			// still runs.
			GetComponent<StoneInRiver>().enabled = false;
		} // level 1 
		if (other.gameObject.tag == "Water") {
			if (once)
				return; // Once function
			once = true;
			// change the material
			changeMaterial (flatMAterial, 1f);
			// Dropping the tag stops tag lookups such as FindGameObjectsWithTag from finding the
			// finished piece.
			gameObject.tag = "Untagged";
			StartCoroutine (waitComplete ());
		}
		if (other.gameObject.tag == "Damper") {
			if (once)
				return; // Once function
			once = true;
			// change the material
			changeMaterial (roadMat, 0.01f);
			gameObject.tag = "Untagged";
			StartCoroutine (waitComplete ());
		}
		if (other.gameObject.tag == "Painter") {
			if (once)
				return; // Once function
			once = true;
			// change the material
			changeMaterial (paintMaterial, 0.01f);
			gameObject.tag = "Untagged";
			StartCoroutine (waitComplete ());
		}
	}

	IEnumerator waitComplete() {
		yield return new WaitForSeconds (1);
		missionAI.MissionDone();
	}
}
