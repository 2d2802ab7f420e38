/*
 * Sets up the camera and briefing text for the mission chosen in the Inspector. It counts finished
 * work items reported through MissionDone and ends the level when the count reaches its target.
 * Start runs once and picks the camera distance, look angle and vehicle drag for each mission.
 * MissionDone is called by other scripts, such as StoneInRiver, once per finished item.
 * ShowMissionBriefing is public so level scripts can replace the instruction text mid-level, and
 * Mission10 also drives a progress bar from the same counter.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;
using UnityEngine.UI;
using DG.Tweening;
public class MissionAI : MonoBehaviour {
	// Public Variables
	public Mission mission;
	public Text msnInstruction;
	/// <summary>
	/// Count of items finished so far. Every branch of Start that sets it resets it to 0, while
	/// Mission8 and Mission9 leave it untouched.
	/// </summary>
	[HideInInspector] public int tempPartReamains ;
	/// <summary>
	/// Target count compared against tempPartReamains. Start assigns it only for Mission10, from
	/// the number of CheckPoint-tagged objects; other missions compare against whatever the field
	/// already holds.
	/// </summary>
	[HideInInspector] public int partRemains ;
	[Header("Only for Mission 2")]
	public GameObject forkLifter;
	[Header("Only for Mission 10")]
	public GameObject freeLookCam;
	public Image filledImg;
	public Text workPercent;

	void Start() {
		// Every mission starts with the free-look camera following the MainPlayer-tagged object,
		// and the switch then tunes it.
		FindObjectOfType<FreeLookCam>().SetTarget(GameObject.FindWithTag("MainPlayer").transform);
		switch (mission) {
		case Mission.Mission1:
			tempPartReamains = 0;
			ShowMissionBriefing("Remove the stones from track.");
			FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 18;
			FindObjectOfType<FreeLookCam>().m_LookAngle = 0f;
			break;
		case Mission.Mission2:
			tempPartReamains = 0;
			ShowMissionBriefing("Pick the bomb.");
			forkLifter.SetActive (true);
			FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 15;
			print ("Mission 2");
			break;
		case Mission.Mission3:
			tempPartReamains = 0;
			FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 8;
			FindObjectOfType<FreeLookCam>().m_LookAngle = 30f;
			GameObject.FindGameObjectWithTag ("MainPlayer").GetComponent<Rigidbody> ().drag = 0.5f;
			ShowMissionBriefing("Flatten the track");
			print ("Mission 3");
			break;
		case Mission.Mission4:
			tempPartReamains = 0;
			ShowMissionBriefing("Unload concrete on the track");
			FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 15;
			print ("Mission 4");
			break;
		case Mission.Mission5:
			tempPartReamains = 0;
			ShowMissionBriefing("Level the concrete on track");
			FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 8;
			FindObjectOfType<FreeLookCam>().m_LookAngle = 173;
			print ("Mission 5");
			break;
		case Mission.Mission6:
			tempPartReamains = 0;
			FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 8;
			ShowMissionBriefing("Drive damper on the road");
			FindObjectOfType<FreeLookCam>().m_LookAngle = -75;
			GameObject.FindGameObjectWithTag ("MainPlayer").GetComponent<Rigidbody> ().drag = 0.5f;
			print ("Mission 6");
			break;
		case Mission.Mission7:
			tempPartReamains = 0;
			FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 20;
			ShowMissionBriefing("Paint the Road");
			FindObjectOfType<FreeLookCam>().m_LookAngle = 90;
			print ("Mission 7");
			break;
		case Mission.Mission8:
			ShowMissionBriefing ("ohh no.!! Land Sliding");
			print ("Mission 8");
			break;
		case Mission.Mission9:
			ShowMissionBriefing ("Unload stones on site");
			FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 15;
			FindObjectOfType<FreeLookCam>().m_LookAngle = 115;
			print ("Mission 9");
			break;
		case Mission.Mission10:
			ShowMissionBriefing ("Explore beauty of Nature");
			// Mission10 turns the free-look camera object off instead, after Start has already
			// retargeted it.
			freeLookCam.SetActive (false);
			partRemains = GameObject.FindGameObjectsWithTag("CheckPoint").Length;
			tempPartReamains = 0;
			// Shows 0.00% at start; the cast to float keeps this from being integer division.
			FillBar ((float)tempPartReamains / partRemains);
			print ("Mission 10");
			break;
		}
	}

	public void MissionDone() {
		switch (mission) {
		case Mission.Mission1:
			tempPartReamains++;
			if (tempPartReamains >= partRemains) {
				FindObjectOfType<GameManager> ().LevelComplete ();
			}
			break;
		case Mission.Mission2:
			tempPartReamains++;
			if (tempPartReamains >= partRemains) {
				FindObjectOfType<GameManager> ().LevelComplete ();
			}
			break;
		case Mission.Mission3:
			tempPartReamains++;
			if (tempPartReamains >= partRemains) {
				FindObjectOfType<GameManager> ().LevelComplete ();
			}
			break;
		case Mission.Mission4:
			tempPartReamains++;
			// Mission4 only needs more than 85%: with 20 parts, 17/20 = 0.85 is not enough, so the
			// 18th part ends the level.
			if ((float)tempPartReamains / partRemains > 0.85f) {
				FindObjectOfType<GameManager> ().LevelComplete ();
			}
			break;
		case Mission.Mission5:
			tempPartReamains++;
			if (tempPartReamains >= partRemains) {
				FindObjectOfType<GameManager> ().LevelComplete ();
			}
			break;
		case Mission.Mission6:
			tempPartReamains++;
			if (tempPartReamains >= partRemains) {
				FindObjectOfType<GameManager> ().LevelComplete ();
			}
			break;
		case Mission.Mission7:
			tempPartReamains++;
			if (tempPartReamains >= partRemains) {
				FindObjectOfType<GameManager> ().LevelComplete ();
			}
			break;
		// Mission8 and Mission9 have no case here, so MissionDone does nothing for them.
		case Mission.Mission10:
			tempPartReamains++;
			FillBar ((float)tempPartReamains / partRemains);
			if (tempPartReamains >= partRemains) {
				FindObjectOfType<GameManager> ().LevelComplete ();
			}
			break;
		}
	}

	public void ShowMissionBriefing(string s) {
		msnInstruction.text = s;
	}

	void FillBar(float newValue) {
		// Uses two decimals, so 3 of 8 checkpoints shows 37.50%; the fill image tweens to the new
		// fraction over two seconds.
		workPercent.text = (newValue * 100.0f).ToString("F2") + "%";
		filledImg.DOFillAmount(newValue, 2.0f);
	}
}
