using UnityEngine;
using DG.Tweening;

public class carsOnTrack : MonoBehaviour {

	public float endValue;
    private float timeLeft;

    public GameObject myCam;
    public GameObject rccCam;
    public GameObject vehicle;
    public GameObject rccCanvas;

	// Use this for initialization
	void Start () {
        timeLeft = 7f;
        // Half time scale doubles real durations. The 7-second timer takes about 14 real seconds,
        // and the 60-second tween takes about 120.
        Time.timeScale = 0.5f;
        rccCam.SetActive (false);
        vehicle.SetActive (false);
        myCam.SetActive (true);
        rccCanvas.SetActive(false);
		transform.DOMoveZ(endValue,60f).OnComplete( () => {
			FindObjectOfType<GameManager>().LevelComplete();
		});
	}
	
	// Update is called once per frame
	void Update () {

        timeLeft -= Time.deltaTime;
        // Once the timer passes zero, this fires once and turns the script off, normally long before
        // the tween finishes.
        if (timeLeft <= 0f)
        {
            FindObjectOfType<GameManager>().LevelComplete();
            enabled = false;
        }
	}
}
