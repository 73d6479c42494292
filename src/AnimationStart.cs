/*
 * Enables this object's Animator once its EnemyHealth health drops to zero or below.
 */
using UnityEngine;

public class AnimationStart : MonoBehaviour
{

    EnemyHealth eh;
	
	void Start ()
    {
        eh = GetComponent<EnemyHealth>();
	}

    void Update()
    {
        if (eh.health <= 0)
            GetComponent<Animator>().enabled = true;
    }
}
