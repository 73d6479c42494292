/*
 * Destroys both itself and any AjorTag-tagged object that collides with it.
 */
using UnityEngine;

public class DestroyCube : MonoBehaviour {

	void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "AjorTag")
        {
            Destroy(col.gameObject);
            Destroy(gameObject);
        }
       
    }
   
}
