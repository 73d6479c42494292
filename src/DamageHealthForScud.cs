/*
 * Handles scud-type projectiles. Each is removed after 50 s. A hit on an Enemy damages it through
 * EnemyHealth, spawns scud_on_enemy and removes the projectile. A terrain hit matters only for
 * ScudTag, which then spawns scud_on_terrain.
 */
using UnityEngine;

public class DamageHealthForScud : MonoBehaviour {

    public GameObject scud_on_terrain;
    public GameObject scud_on_enemy;
    GameObject temp_gameobject;
    GameObject shooterCamObject;
    bool startt = false;
    GameObject go;
    int j = 1;
    void Start()
    {
        // This is a fixed lifetime, so a projectile that never collides is still cleaned up.
        Destroy(gameObject, 50);
    }

    // Update is called once per frame
    void Update () {
	
	}


    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            // destroyer_tag must be set before ApplyDamage so the damage step can read it.
            collision.gameObject.GetComponent<EnemyHealth>().destroyer_tag = this.gameObject.tag;
            collision.gameObject.GetComponent<EnemyHealth>().ApplyDamage();
            
            // The two branches differ only in how long the effect lasts: 3 s for other tags, 5 s
            // for ScudTag.
            if (gameObject.tag != "ScudTag")
            {
                temp_gameobject = (GameObject)Instantiate(scud_on_enemy, gameObject.transform.position, gameObject.transform.rotation);
                go = collision.gameObject;
                Destroy(temp_gameobject, 3);
                Destroy(gameObject);

                Destroy(gameObject);
            }
            if (gameObject.tag == "ScudTag")
            {
                temp_gameobject = (GameObject)Instantiate(scud_on_enemy, gameObject.transform.position, gameObject.transform.rotation);
                go = collision.gameObject;
                Destroy(temp_gameobject, 5);
                Destroy(gameObject);
            }
        }
        else if(collision.gameObject.name == "Terrain" && gameObject.tag=="ScudTag")
        {
            if (scud_on_terrain)
            {
                temp_gameobject = (GameObject)Instantiate(scud_on_terrain, gameObject.transform.position, gameObject.transform.rotation);
                Destroy(temp_gameobject, 3);
            }

            Destroy(gameObject);
        }
    }
}
