/*
 * Every two seconds, flips a light between moving up and moving down by five units, with a
 * two-second tween so each move fills the interval.
 */
using UnityEngine;
using DG.Tweening;
public class indicatorLight : MonoBehaviour {
	public Light lt;
	private float timeLeft;
	private int count;

	void Start () {
		lt = GetComponent<Light> ();
		count = 1;
		timeLeft = 2f;
		lt.intensity = 5;
	}

	void lightChanging() {
		count++;
		timeLeft = 2f;
		// count starts at 1, so the first switch makes it 2 and moves up; the next one moves down.
		if (count % 2 == 0) {
			lt.color = Color.Lerp (Color.red, Color.blue, Time.deltaTime);
			lt.transform.DOLocalMoveY (transform.position.y + 5, 2f);
		} else {
			lt.color = Color.Lerp (Color.blue, Color.red, Time.deltaTime);
			lt.transform.DOLocalMoveY (transform.position.y - 5, 2f);
		}
	}

	void Update () {
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0f) {
			lightChanging ();
		}
	}
}
