/*
 * Turns bullet or missile hits into terrain deformation. It sets the projectile's position on
 * TerrainModifier before calling Change_Terrain.
 */
using UnityEngine;

public class DestroyTerrain : MonoBehaviour {



    void OnCollisionEnter(Collision collision)
    {
        if( collision.gameObject.tag == "Bullet" || collision.gameObject.tag == "Missile")
        {
            gameObject.GetComponent<TerrainModifier>().damaged_point = collision.gameObject.transform.position;
            gameObject.GetComponent<TerrainModifier>().Change_Terrain();
        }
    }
}
