/*
 * Spawns a random car from the list every ten seconds, starting three seconds in.
 */
using UnityEngine;
using System.Collections.Generic;


public class TrafficCreater : MonoBehaviour
{
	public List<GameObject> cars= new List<GameObject>();
	void Start ()
	{
		InvokeRepeating ("regenerate", 3f, 10f);
	}

	void regenerate ()
	{
		// The int overload excludes the max, so with 4 cars the index is 0 to 3.
		int random = UnityEngine.Random.RandomRange (0, cars.Count);	//Creating cars randomly
		Instantiate (cars [random], transform.position, transform.rotation, transform);
	}

}
