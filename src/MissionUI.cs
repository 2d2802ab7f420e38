/*
 * Opens the briefing panel at start, and buttons can hide or reopen it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionUI : MonoBehaviour {

    public Text txtMission;
    public GameObject panelMission;

    public string[] missions;
	
    void Start () {
        panelMission.SetActive(true);
        // Level is 1-based here, so level 1 reads missions[0]. The array needs an entry for every
        // level reached.
        txtMission.text = missions[Preferences.Instance.Level - 1];
    }

    public void btnCloseBriefing()
    {
        panelMission.SetActive(false);
    }
    public void btnOpenBriefing()
    {
        panelMission.SetActive(true);
    }

}
