using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class StoneRemover : MonoBehaviour
{
	public GameObject  stoneRemovingParticle;	//Particle on hitting and removing

	public Text workPercentValue;	//Part of UI : Percent text 
	public Image workPercentFillImg;	//Part of UI : Percent fill bar

	float p;		//Percent float value 

	float total;	//Total stones on road
	float done;	//Current cleared stone

	void Start ()
	{
		total = GameObject.FindGameObjectsWithTag ("Stone").Length;	//Stones count
		done = 0;	

		FillBar (0);
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Stone")
		{
			//Other stones can not remove this specific stone
			other.tag = "Untagged";
			// The stone's collider is turned off so it stops interacting during the 0.3 seconds
			// before it is destroyed.
			other.GetComponent<MeshCollider> ().enabled = false;
			GameObject temp = Instantiate (stoneRemovingParticle, other.transform.position, other.transform.rotation);

			Destroy (other.gameObject, 0.3f);
			Destroy (temp, 0.8f);

			done++;
	
			// This is the cleared fraction from 0 to 1. For example, 40 of 50 stones gives 0.8.
			p = done / total;

			FillBar (p);
		}
	}

	//Calculate Stone clear percentage
	void FillBar (float newValue)
	{
		workPercentValue.text = (newValue * 100f).ToString ("F2") + "%";
		workPercentFillImg.DOFillAmount (newValue, 1f);
		// The level completes at 99%, not exactly 100%. With 100 stones, clearing 99 is enough. If
		// no stone is tagged at start, this never fires from here.
		if (newValue >= 0.99f)
		{
			FindObjectOfType<GameManager> ().LevelComplete ();
		}
	}
}
