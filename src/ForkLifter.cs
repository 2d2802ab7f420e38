/*
 * Moves the fork up and down with U and I, grabs any entering object whose tag is listed in
 * pickableObjects, and releases it with L. A grabbed object is parented to the fork at a fixed
 * offset with physics turned off; dropping unparents it and restores gravity. The flags canPick,
 * Picked, canDrop and Dropped carry the state between trigger events, key presses and the
 * bottom-of-travel check.
 */
using DG.Tweening;
using UnityEngine;

public class ForkLifter : MonoBehaviour {

    public float maxUp, minDown,
                  lifterSpeed;
	public string[] pickableObjects;
	private string currPickedObject;
    public Transform pickBtn,dropBtn,pickingPosition,blastBtn;
    float currValue;
    private bool canPick, Picked, canDrop, Dropped;
    Vector3 posForPickedObject;
    [Header("Object in Hand of Lifter (Optional Assign)")]
    public GameObject pickedObject;

    // Use this for initialization
    void Start () {

        currValue = 0;
        // currValue mirrors the fork's target local Y, starting at 0 with the fork at z 4.05.
        transform.localPosition = new Vector3(0, currValue, 4.05f);
		pickBtn.gameObject.SetActive(false);
        dropBtn.gameObject.SetActive(false);
        Picked = false;
        canPick = false;
        canDrop = false;
        Dropped = false;
    }

	void OnTriggerEnter(Collider other)
	{
        // Pick runs right away on entry, so the pick button stays hidden; once Picked is set,
        // later matching tags in the same loop are skipped.
        foreach (string item in pickableObjects)
        {
            if (other.tag == item  && Picked == false)
            {
                currPickedObject = item;
                pickedObject = other.gameObject;
                pickBtn.gameObject.SetActive(false);
                canPick = true;
                Pick();
            } 
        }
	}

	void OnTriggerExit(Collider other)
	{
		// Any exiting collider clears canPick, whichever object it was.
		canPick = false;
       
        if (Dropped)
        {
            canDrop = false;
        }
	}

    void Pick()
    {
        if (canPick && Picked == false)
        {
            if (pickedObject.tag == "Stone")
            {
                pickedObject.transform.GetChild(0).gameObject.SetActive(false);
                FindObjectOfType<MissionAI>().ShowMissionBriefing("Place the bomb on mountain to destroy.");
            }
			// On level 6, lifting a Cement-tagged object completes the level straight away.
			if(Preferences.Instance.Level==6&&pickedObject.tag=="Cement")
				FindObjectOfType<GameManager>().LevelComplete();
            pickedObject.transform.SetParent(transform);
            // The held object sits at this fixed offset in the fork's local space.
            pickedObject.transform.localPosition = new Vector3(-5, 32, -201);
            pickedObject.GetComponent<Rigidbody>().useGravity = false;
            // Kinematic with no gravity, the object follows the fork rigidly instead of being
            // pushed by physics.
            pickedObject.GetComponent<Rigidbody>().isKinematic = true;
            pickedObject.GetComponent<Rigidbody>().mass = 0;
            canPick = false;
            canDrop = true;
            Picked = true;
            Dropped = false;
        }
    }

    void Drop()
    {
        if (canDrop)
        {
            if (pickedObject.tag == "Bomb")
            {
                pickedObject.transform.GetChild(0).gameObject.SetActive(true);
            }
           
            pickedObject.transform.SetParent(null);
            // A dropped object needs both a CapsuleCollider and a Rigidbody; its collider becomes
            // a trigger after release.
            pickedObject.GetComponent<CapsuleCollider>().isTrigger = true;
            pickedObject.GetComponent<Rigidbody>().AddForce(Vector3.forward * 100);
            pickedObject.GetComponent<Rigidbody>().isKinematic = false;
            pickedObject.GetComponent<Rigidbody>().useGravity = true;
            pickedObject.GetComponent<Rigidbody>().mass = 1;
            Dropped = true;
            // canPick stays true after a drop, so a later Pick, from P or from reaching the
            // bottom, grabs the same pickedObject again.
            canPick = true;
            canDrop = false;
            Picked = false;
        }

    }

	void LifterMoveUpDown(int move)
	{
		// Each branch clamps currValue back into range, so this guard holds while minDown is not
		// above maxUp; with maxUp 25, 20 plus 10 gives 30, which is clamped to 25.
		if(currValue>=minDown && currValue <= maxUp)
		{
			switch(move)
			{
				case 1:
								currValue += 10f;
								if (currValue > maxUp)
								{
												currValue = maxUp;
								}
								transform.DOLocalMoveY(currValue,0.1f,false);

								break;
				case -1:
								currValue -= 10f;
								if (currValue < minDown)
								{
												currValue = minDown;
												// Reaching the bottom tries a pick, which acts only
												// if canPick is set and nothing is held.
												Pick();
								}
								transform.DOLocalMoveY(currValue,0.1f,false);

								break;
			}
		}
	}

    /// <summary>
    /// Keys are polled every physics step, so holding U adds 10 units per step and starts a new 0.1
    /// s tween toward the latest value.
    /// </summary>
    void FixedUpdate()
    {
						if (ControlFreak2.CF2Input.GetKey(KeyCode.U))
						{
							LifterMoveUpDown(1);
						}
						if (ControlFreak2.CF2Input.GetKey(KeyCode.I))
						{
							LifterMoveUpDown(-1);
						}
						if (ControlFreak2.CF2Input.GetKey(KeyCode.P))
						{
							Pick();
						}
						if (ControlFreak2.CF2Input.GetKey(KeyCode.L))
						{
							Drop();
						}
	}
}
