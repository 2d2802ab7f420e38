/*
 * Rotates the hand between two local poses on alternate ExHand calls, and lets trigger contacts
 * show or hide the carried material only after the matching rotation has finished.
 */
using DG.Tweening;
using UnityEngine;

public class BexcavatorCTRL : MonoBehaviour
{
    public Animator _anim;
    public GameObject hand, matInHand;
    private bool pick, release;
    /// <summary>
    /// Starts at 1, so the first ExHand makes it 2 (even) and swings to 280 to release; the next
    /// call makes 3 (odd) and swings to 430 to pick.
    /// </summary>
    int count = 1;

    void Start () {
		
	}

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "roadMaterial" && pick)
        {
            matInHand.SetActive(true);
        }
        if (other.tag == "unLoadPlace" && release)
        {
            matInHand.SetActive(false);
        }
    }

    public void ExHand()
    {
        count += 1;
        // Clearing both flags means neither trigger branch reacts during the 5 second tween.
        pick = release = false;
        if (count % 2 == 1)
            hand.transform.DOLocalRotate(new Vector3(430, 0, 0), 5f).OnComplete(() =>
            {
                pick = true;
            });
        if(count%2==0)
            hand.transform.DOLocalRotate(new Vector3(280, 0, 0), 5f).OnComplete(() =>
            {
                release = true;
            });
    }
}
