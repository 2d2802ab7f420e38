using UnityEngine;
using DG.Tweening;

/// <summary>
/// Cycles forever: each one-second shake swaps the material and starts the next one. Because count
/// starts at 1, the first pass is blue, then green and blue alternate.
/// </summary>
public class ShakeIT : MonoBehaviour
{

	public Material green;
	public Material blue;

	[HideInInspector]
	public MeshRenderer meshOfThisObject;

	float duration = 1f; //The duration of the shake.
	float randomness = 2.7f; //Indicates how much the shake will be random (0 to 180 - values higher than 90 kind of suck, so beware). Setting it to 0 will shake along a single direction.
	float strength = 0.2f; //The strength of the shake.
	int vibrato = 1; //Indicates how much will the shake vibrate.

	int count = 1;

	void Start ()
	{

		meshOfThisObject = this.GetComponent<MeshRenderer> ();

		movement ();
	}

	void movement ()
	{
		// Odd counts show blue and even counts show green.
		if (count % 2 == 0)
			meshOfThisObject.material = green;
		else
			meshOfThisObject.material = blue;
		
		count++;
		// Restarting from OnComplete keeps only one shake tween running at a time.
		gameObject.transform.DOShakePosition (duration, strength, vibrato, randomness, false, false).OnComplete (() => 
			{
				movement ();
			});
	}
}
