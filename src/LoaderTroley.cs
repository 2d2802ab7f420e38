/*
 * Runs a staged unload for a trolley vehicle. Entering a trigger tagged unLoad on level 4 or 11
 * freezes the vehicle and calls Troley, which advances a three-step counter. Each step raises the
 * progress bar by a third and tilts the trolley and its gate with DOTween. When the gate finishes,
 * the carried load shrinks while the pile under the unload spot grows. The pile's completion
 * callback restores the trolley, releases the vehicle and resets the camera, and the third step
 * also reports level completion to GameManager.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;

public class LoaderTroley : MonoBehaviour {

    public GameObject troley;
    public GameObject troleyGate;
    public GameObject roadParticles;
    public GameObject roadMaterial;
    public GameObject levelComplete;
    /// <summary>
    /// First child of the current unload trigger, set in OnTriggerEnter, and grown into the
    /// delivered pile. Troley dereferences it, so it must be set before Troley runs.
    /// </summary>
    GameObject roadMaterialAtUnload;

    // Temporary unload place variable
    public GameObject tempUnloadPlace;
    public GameObject vehicle;

    // Unload Bar
    public Text workPercentValue;
    public Image workPercentFillImg;
    /// <summary>
    /// Unload step from 1 to 3. Start sets it to 1, and Troley moves it 1→2→3 and then keeps it at
    /// 3.
    /// </summary>
    int count;
    /// <summary>
    /// Fraction of the work done, passed to FillBar: one third per step.
    /// </summary>
    float r;


    private void Start()
    {
        // Hide the completion panel and particles, and show the bar empty, as "0.00%".
        levelComplete.SetActive(false);
        roadParticles.SetActive(false);
        count = 1;
        FillBar(0f);
    }


    /// <summary>
    /// Runs the step chosen by count. The branches differ only in bar fraction, the load's target
    /// scale and the final LevelComplete call. The gate tween takes 5 s and then the 3 s pile tween
    /// runs, so the vehicle is released about 8 s after entry while the 8 s load tween keeps
    /// running about 5 s more.
    /// </summary>
    private void Troley()
    {
        switch (count)
        {
            case 1:
                count = 2;
                r = 0.33333334f;
                FillBar(r);
                troley.transform.DOLocalRotate(new Vector3(-30, 0, 0), 5f);
                // Pull the camera back to 35 and face it forward during the tilt; the pile
                // callback restores 15.
                FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 35f;
                FindObjectOfType<FreeLookCam>().m_LookAngle = 0;
                troleyGate.transform.DOLocalRotate(new Vector3(30f, 0, 0), 5f).OnComplete(() =>
                {
                    roadParticles.SetActive(true);
                    // The load shrinks over 8 s to a smaller scale at each step.
                    roadMaterial.transform.DOScale(new Vector3(0.051f, 0.068f, 0.085f), 8f).OnComplete(() =>
                    {
                        roadParticles.SetActive(false);
                    });

                    // This 3 s tween finishes before the 8 s load tween, so its callback is the
                    // one that hides the particles and frees the vehicle.
                    roadMaterialAtUnload.transform.DOScale(new Vector3(2f, 4f, 2f), 3f).OnComplete(() =>
                    {
                        roadParticles.SetActive(false);
                        roadMaterial.SetActive(true);
                        troley.transform.DOLocalRotate(Vector3.zero, 5f);
                        troleyGate.transform.DOLocalRotate(new Vector3(1, 0, 0), 5f);
                        vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        vehicle.GetComponent<Rigidbody>().drag = 0.15f;
                        FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 15f;
                    });
                });
                // Disable the unload spot's BoxCollider right away so the same spot does not start
                // another step.
                tempUnloadPlace.GetComponent<BoxCollider>().enabled = false;
                print("Complete Once");
                break;
            case 2:
                count = 3;
                r = 0.6666667f;
                FillBar(r);
                troley.transform.DOLocalRotate(new Vector3(-30, 0, 0), 5f);
                FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 35f;
                FindObjectOfType<FreeLookCam>().m_LookAngle = 0;
                troleyGate.transform.DOLocalRotate(new Vector3(30f, 0, 0), 5f).OnComplete(() =>
                {
                    roadParticles.SetActive(true);
                    roadMaterial.transform.DOScale(new Vector3(0.039f, 0.052f, 0.065f), 8f).OnComplete(() =>
                    {
                        roadParticles.SetActive(false);
                    });

                    roadMaterialAtUnload.transform.DOScale(new Vector3(2f, 4f, 2f), 3f).OnComplete(() =>
                    {
                        roadParticles.SetActive(false);
                        roadMaterial.SetActive(true);
                        troley.transform.DOLocalRotate(Vector3.zero, 5f);
                        troleyGate.transform.DOLocalRotate(new Vector3(1f, 0, 0), 5f);
                        vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                       vehicle.GetComponent<Rigidbody>().drag = 0.15f;
                        FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 15f;
                    });
                });
                tempUnloadPlace.GetComponent<BoxCollider>().enabled = false;
                break;
            case 3:
                // count stays at 3, so any later unload replays this whole branch, including
                // LevelComplete.
                count = 3;
                r = 1f;
                FillBar(r);
                troley.transform.DOLocalRotate(new Vector3(-30, 0, 0), 5f);
                FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 35f;
                FindObjectOfType<FreeLookCam>().m_LookAngle = 0;
                troleyGate.transform.DOLocalRotate(new Vector3(30f, 0, 0), 5f).OnComplete(() =>
                {
                    roadParticles.SetActive(true);
                    // On the last step the load scales to zero and disappears.
                    roadMaterial.transform.DOScale(Vector3.zero, 8f).OnComplete(() =>
                    {
                        roadParticles.SetActive(false);
                    });

                    roadMaterialAtUnload.transform.DOScale(new Vector3(2f, 4f, 2f), 3f).OnComplete(() =>
                    {
                        roadParticles.SetActive(false);
                        roadMaterial.SetActive(true);
                        troley.transform.DOLocalRotate(Vector3.zero, 5f);
                        troleyGate.transform.DOLocalRotate(new Vector3(1f, 0, 0), 5f);
                        vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                        vehicle.GetComponent<Rigidbody>().drag = 0.15f;
                        FindObjectOfType<FreeLookCam>().GetComponent<ProtectCameraFromWallClip>().closestDistance = 15f;
                        // Only this branch ends the level, after the vehicle has been released.
                        FindObjectOfType<GameManager>().LevelComplete();
                    });
                });
                tempUnloadPlace.GetComponent<BoxCollider>().enabled = false;
                break;
        }
       

    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "unLoad")
        {
            // Only levels 4 and 11 use this unload; on other levels the trigger is ignored.
            if (Preferences.Instance.Level == 4 || Preferences.Instance.Level == 11)
            {
                // FreezeAll plus drag 100 hold the vehicle still for the whole unload; both are
                // only released in the final callback, about 8 s later (5 s gate tween plus 3 s
                // pile tween).
                vehicle.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
                vehicle.GetComponent<Rigidbody>().drag = 100f;
                tempUnloadPlace = other.gameObject;
                // Assumes the trigger object has at least one child.
                roadMaterialAtUnload = other.transform.GetChild(0).gameObject;
                Troley();
            }

            
        }
    }

    /// <summary>
    /// Sets the label at once but animates the fill linearly over 8 s, the same length as the load
    /// tween. For example, 0.33333334 shows "33.33%" with the "F2" format.
    /// </summary>
    private void FillBar(float newValue)
    {
       
            workPercentValue.text = (newValue * 100f).ToString("F2") + "%";
            workPercentFillImg.DOFillAmount(newValue, 8f).SetEase(Ease.Linear);
        

    }
}
