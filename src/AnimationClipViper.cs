/*
 * Five seconds after Start and every five seconds after that, sets the "vipe" bool on the
 * Animators of v1 and v2 to true, then resets it 1.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class AnimationClipViper : MonoBehaviour
{


    public GameObject v1;
    public GameObject v2;

    private Animator _anim1;
    private Animator _anim2;



    // Use this for initialization
    void Start()
    {
        _anim1 = v1.GetComponent<Animator>();
        _anim2 = v2.GetComponent<Animator>();

        Invoke("PlayAnim", 5.0f);
    }

    private void PlayAnim()
    {
        _anim1.SetBool("vipe", true);
        _anim2.SetBool("vipe", true);
        StartCoroutine(WaitClose());
        // Re-schedules itself, so the cycle keeps repeating.
        Invoke("PlayAnim", 5.0f);
    }

    IEnumerator WaitClose()
    {
        yield return new WaitForSeconds(1.2f);
        _anim1.SetBool("vipe", false);
        _anim2.SetBool("vipe", false);
    }
}
