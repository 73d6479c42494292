/*
 * Controls enemy projectiles: EnemyMissile lasts 5 s and any other tag 10 s. On any collision an
 * EnemyMissile spawns a 3 s effect and removes itself, while other tags ignore collisions.
 */
using UnityEngine;

public class EnemyDamageHealth : MonoBehaviour {


    public GameObject missile_efect_on_Terrain;
    public GameObject missile_effect_on_enemy;
    GameObject temp_gameobject;

    void Start()
    {
        if (gameObject.tag == "EnemyMissile")
            Destroy(gameObject, 5);
        else
            Destroy(gameObject, 10);

    }
    void OnCollisionEnter(Collision collision)
    {
        if(gameObject.tag == "EnemyMissile")
        {
            if (missile_effect_on_enemy)
            {
                temp_gameobject = (GameObject)Instantiate(missile_effect_on_enemy, gameObject.transform.position, gameObject.transform.rotation);
                Destroy(temp_gameobject, 3);
            }

            Destroy(gameObject);
        }
    }
}
