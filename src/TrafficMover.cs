/*
 * Moves the object along its local forward axis at speed units per second and destroys it after
 * life seconds. The default of -5 moves it backward.
 */
using UnityEngine;

public class TrafficMover : MonoBehaviour
{
	public float speed = -5f;
	public float life = 45f;

	void Start(){
		Destroy (gameObject, life);
	}

	void Update ()
	{
		transform.Translate (Vector3.forward * speed * Time.deltaTime);
	}
}
