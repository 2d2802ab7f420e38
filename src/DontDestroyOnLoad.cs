/*
 * Keeps the first object carrying this component alive across scene loads. The flag is static, so
 * every later copy destroys itself.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour
{
    private static bool created = false;

    void Awake()
    {
        Debug.Log("Dont destroy : " + gameObject.name);
        if (!created)
        {
            DontDestroyOnLoad(this.gameObject);
            created = true;
        }
        else
            Destroy(this.gameObject);
    }
}
