/*
 * Spawns a stone at the player's position every half second and pushes it along the player's down
 * direction. Each clone gets a new Rigidbody with mass 50 and is destroyed after five seconds.
 */
using UnityEngine;
using DG.Tweening;
public class ThrowObjects : MonoBehaviour {
	public Transform player;
	private float throwForce;
	public GameObject stone;
	private float timeLeft;
	private bool up, down;

	void Start() {
		throwForce = 2000f;
		up = false;
		 down = false;
		timeLeft = 0;
	}

	public void ThrowStone() {
		GameObject cloneStone =Instantiate (stone, player.position, Quaternion.identity);
		cloneStone.AddComponent<Rigidbody> ().AddForce (-(player.up * throwForce));
		Rigidbody rb = cloneStone.GetComponent<Rigidbody> ();
		rb.mass = 50f;
		Destroy (cloneStone, 5f);
	}

	public void upTrue() {
		up = true;
	}
	public void upFalse() {
		up = false;
	}
	public void downTrue() {
		down = true;
	}
	public void downFalse() {
		down = false;
	}

	void Update() {
		// timeLeft counts up and resets after each throw, so the rate follows elapsed time rather
		// than frames.
		timeLeft += Time.deltaTime;
		if (timeLeft >= 0.5f) {
			ThrowStone ();
			timeLeft = 0;
		}
	}
}
