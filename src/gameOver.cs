using UnityEngine;
using System.Collections;

public class gameOver : MonoBehaviour {
    public GameObject waterParticles;
    bool splashed;

    void OnTriggerEnter(Collider other)
    {
        // A box that is a trigger from the start ends the game here straight away; once a splash
        // has made it one, WaitForEnd ends the game instead.
        if (!splashed && (other.gameObject.tag == "vehicleBody" || other.gameObject.tag == "MainPlayer"))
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

            GameObject temp = Instantiate(waterParticles, contact.point, Quaternion.identity);
            // Making the box a trigger lets the vehicle pass through; later touches are left to
            // WaitForEnd.
            splashed = true;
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
