/*
 * Counts the Road-tagged objects that pass through this trigger and gives each one the road
 * material. It ends the level once nearly all of them are done.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class LevelTheConcrete : MonoBehaviour { // Level 7
	public Text workPercentValue;
	public Image workPercentFillImg;
	// Private Variable
	private float p, total, done;
	public Material roadMaterial;

	void Start () {
		total = GameObject.FindGameObjectsWithTag ("Road").Length;
		done = 0;
		FillBar (0.0f);
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "roadMaterial") {
			other.tag = "Untagged";
			other.GetComponent<CapsuleCollider>().enabled = false;
			other.transform.DOScaleY (0.8f, 1).OnComplete (() => {
				other.transform.DOScaleY(10.0f, 1.0f);
			}).OnComplete(()=>{
				other.transform.DOScale(Vector3.zero,0.0f);
			});
		}

		if (other.tag == "Road") {
			// Untagging makes each road count once, so done cannot pass total.
			other.tag = "Untagged";
			other.GetComponent<MeshRenderer> ().material = roadMaterial;
			done++;
			p = done / total;
			FillBar(p);
		}
	}

	void FillBar(float newValue) {
		workPercentValue.text = (newValue * 100.0f).ToString ("F2") + "%";
		workPercentFillImg.DOFillAmount (newValue, 1.0f);
		// The 0.99 threshold can end the level before the last road: with 100 roads, 99/100 = 0.99
		// already completes it.
		if (newValue >= 0.99f) {
			FindObjectOfType<GameManager> ().LevelComplete ();
		}
	}
}
