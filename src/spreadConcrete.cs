/*
 * When an object tagged level4 enters, shows two effect objects and shrinks this one over 1.5
 * seconds. It then hides them and destroys itself.
 */
using UnityEngine;
using DG.Tweening;

public class spreadConcrete : MonoBehaviour {

    public GameObject p1;
    public GameObject p2;

    void ConcreteEffect()
    {
        transform.DOScale(Vector3.zero, 1.5f).OnComplete(() =>
        {
            p1.SetActive(false);
            p2.SetActive(false);
            Destroy(this.gameObject);
        });
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == ("level4"))
        {
            // Turning off the capsule keeps later entries from restarting the shrink.
            gameObject.GetComponent<CapsuleCollider>().enabled = false;
            p1.SetActive(true);
            p2.SetActive(true);
            ConcreteEffect();
        }
    }
}
