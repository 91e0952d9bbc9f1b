/*
 * Destroys this object 0.15 seconds after a collider named Enemy enters its trigger.
 */
using UnityEngine;

public class PlayMusic : MonoBehaviour {

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name=="Enemy")
        {
            Debug.Log(233);
            Destroy(this.gameObject,0.15f);
        }
    }
}
