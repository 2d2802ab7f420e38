using UnityEngine;
using System.Collections;

public class gameOver : MonoBehaviour {
    public GameObject waterParticles;

    void OnTriggerEnter(Collider other)
    {
        // After the box becomes a trigger below, later touches by the vehicle end the game here
        // straight away.
        if (other.gameObject.tag == "vehicleBody" || other.gameObject.tag == "MainPlayer")
        {
            FindObjectOfType<GameManager>().GameOver();
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "vehicleBody" || other.gameObject.tag == "MainPlayer")
        {
            // The first contact point places the splash.
            ContactPoint contact = other.contacts[0];

            GameObject temp = Instantiate(waterParticles, contact.point, Quaternion.identity) as GameObject;
            // Making the box a trigger lets the vehicle pass through and sends later touches to
            // OnTriggerEnter.
            gameObject.GetComponent<BoxCollider>().isTrigger = true;
            Destroy(temp, 1.5f);
            StartCoroutine(WaitForEnd());
        }
    }

    IEnumerator WaitForEnd()
    {
        // This waits as long as the splash lives, so it plays out before GameOver.
        yield return new WaitForSeconds(1.5f);
        FindObjectOfType<GameManager>().GameOver();
    }
}
