/*
 * Reports one mission step when a vehicleBody collider enters, turning off its own BoxCollider so
 * the step is reported only once.
 */
using UnityEngine;

public class CheckPoint : MonoBehaviour
{
	void OnTriggerEnter (Collider Other) 
    {
        if(Other.tag == "vehicleBody")
        {
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
            FindObjectOfType<MissionAI>().MissionDone();
		}
	}   
}
