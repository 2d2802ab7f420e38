/*
 * Start hides the water particles and disables the pivot's box collider. Calling WateringP turns
 * both on, and nothing here turns them off again.
 */
using UnityEngine;

public class watering : MonoBehaviour
{
    public GameObject waterParticles;
    public GameObject pivot;
    public GameObject wateringBtn;

    int count;
    void Start()
    {
        waterParticles.SetActive(false);
        pivot.GetComponent<BoxCollider>().enabled = false;
        count = 2;
    }

    public void WateringP()
    {
        waterParticles.SetActive(true);
        pivot.GetComponent<BoxCollider>().enabled = true;
    }
}
