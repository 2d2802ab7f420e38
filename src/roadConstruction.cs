/*
 * Start hides this quad and picks its material by level. For some levels it also swaps and retiles
 * the main quad. The first tagged object to enter the trigger disables the box collider, so the
 * reveal runs once. The quad is then shown, and two seconds later the mission is reported done.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class roadConstruction : MonoBehaviour
{
    public MeshRenderer mainSingleQuad;
    public MeshRenderer thisQuad;

    public Material level3;
	public Material level4;
	public Material level5;
	public Material level6;

    void Start()
    {
        thisQuad = GetComponent<MeshRenderer>();

        thisQuad.enabled = false;
		// Levels 3 and 10 share a look. Levels not listed keep the materials set in the inspector.
		if (Preferences.Instance.Level== 3 || Preferences.Instance.Level == 10)
		{
			thisQuad.material = level3;
		}
		if (Preferences.Instance.Level == 5 || Preferences.Instance.Level == 12)
		{
			mainSingleQuad.material = level3;
			// Tweens the texture tiling of the main quad's material to 10 by 10 over one second.
			mainSingleQuad.material.DOTiling (new Vector2 (10.0f, 10.0f), 1.0f);
			thisQuad.material = level4;
		}
		if (Preferences.Instance.Level == 6 || Preferences.Instance.Level == 13)
		{
			mainSingleQuad.material = level4;
			mainSingleQuad.material.DOTiling (new Vector2 (2.0f, 2.0f), 1.0f);
			thisQuad.material = level5;
		}
		if (Preferences.Instance.Level == 7 || Preferences.Instance.Level == 14)
		{
			mainSingleQuad.material = level5;
			mainSingleQuad.material.DOTiling (new Vector2 (10.0f, 10.0f), 1.0f);
			thisQuad.material = level6;
		}
    }

    void OnTriggerEnter(Collider other)
    {
		if (other.tag =="level3")
        {
            GetComponent<BoxCollider>().enabled = false;
            thisQuad.enabled = true;
            // Dropping alpha to 0 first makes the five-second fade back to 1 show the quad
            // appearing gradually. The other tags show it at once.
            thisQuad.material.DOFade(0, 0.1f).OnComplete(() => thisQuad.material.DOFade(1, 5.0f));

            StartCoroutine(waitForComplete());
        }
		if (other.tag == "level4")
        {
            GetComponent<BoxCollider>().enabled = false;
            thisQuad.enabled = true;
            StartCoroutine(waitForComplete());
        }
		if (other.tag == "level5")
		{
			GetComponent<BoxCollider>().enabled = false;
			thisQuad.enabled = true;
			StartCoroutine(waitForComplete());
		}
		if (other.tag == "level6")
		{
			GetComponent<BoxCollider>().enabled = false;
			thisQuad.enabled = true;
			StartCoroutine(waitForComplete());
		}
    }

    /// <summary>
    /// After two seconds, calls MissionDone on the first MissionAI found.
    /// </summary>
    IEnumerator waitForComplete()
    {
        yield return new WaitForSeconds(2.0f);
        print("Mission Done Called");
        FindObjectOfType<MissionAI>().MissionDone();
    }
}
