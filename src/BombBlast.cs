/*
 * Carries a bomb that, on touching a Mountain-tagged collider, detaches and slides to a set spot,
 * freezes the vehicle and shows a shaking blast button. Holding B then hides the bomb, plays the
 * blast effect and sound, shrinks the pile, hides the vehicle, retargets the free-look camera and
 * reports level completion one second later.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityStandardAssets.Cameras;

public class BombBlast : MonoBehaviour {

	public GameObject parentStone,
	                  pile, particle,
	                  vehicle,newTarget,
	                  blastBtn;
	public Transform  bombNewPlace;
	public GameObject[] stone;
	public AudioSource _audioSource;
	public AudioClip bombSound;
	/// <summary>
	/// Child count of parentStone, read once in Start.
	/// </summary>
	int n;
	float rnd;
	// Use this for initialization
	void Start () {
		n = parentStone.transform.childCount;
		GetChilds();
	}

	void GetChilds()
	{
		for (int j = 0; j < n; j++)
		{
				// The stone array must already have at least n slots from the inspector; this loop
				// fills slots and does not resize the array.
				stone[j] = parentStone.transform.GetChild(j).gameObject;
		}
	}

	void OnTriggerEnter(Collider Other)
	{
		if(Other.tag == "Mountain")
		{
						FindObjectOfType<MissionAI>().ShowMissionBriefing("Press bomb blast button");
						transform.SetParent(null);
						// The vehicle's body is frozen on all axes so it stays put while the
						// player triggers the blast.
						transform.DOMove(bombNewPlace.position,1f,false);
						vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
						blastBtn.SetActive(true);
						blastBtn.transform.DOShakePosition(1f, 1f, 5,30, false);
		}
	}
	void Bombing()
	{
						GetComponent<MeshRenderer>().enabled= false;
						particle.SetActive(true);
						_audioSource.PlayOneShot(bombSound);
						pile.transform.DOScale(Vector3.zero, 1f);
						vehicle.SetActive(false);
						FindObjectOfType<FreeLookCam>().SetTarget(newTarget.transform);
						StartCoroutine(WaitForComplete());
						enabled = false;
	}
	/// <summary>
	/// Disabling the script in Bombing does not stop coroutines, so this still reaches
	/// LevelComplete after one second.
	/// </summary>
	IEnumerator WaitForComplete()
	{
						yield return new WaitForSeconds(1f);
						FindObjectOfType<GameManager>().LevelComplete();
	}
	/// <summary>
	/// Bombing runs once, on the first physics step that B is held, and then turns this script off.
	/// </summary>
	void FixedUpdate()
	{
		if(ControlFreak2.CF2Input.GetKey(KeyCode.B))
		{
						Bombing();
		}
	}
}
