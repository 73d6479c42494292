/*
 * Projectile that hurts the player by nearness. Start caches the Player-tagged object and Life,
 * and destroys this object after 15 seconds. Once the player is nearer than NearDistance, done
 * lets the hit apply only once: Damage is taken from Life's text, and an effect spawns. On
 * collision it passes damage to an object named MySangar through EnemyHealth, and it explodes on
 * anything not tagged Enemy.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerDamage : MonoBehaviour
{
    public int NearDistance = 5;
    GameObject temp_gameobject;
    public GameObject missile_explosion_effect;
    private float dis;
    private GameObject player;
    private GameObject Life;
    public int Damage;
    private int blood;
    private bool done;
    private int j = 1;
    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        Life = GameObject.Find("Life");
        Destroy(gameObject, 15);
    }
    void Update()
    {
        dis = Vector3.Distance(transform.position, player.transform.position);
        
        if (dis < NearDistance && done == false)
        {
            done = true;
            if (PlayerPrefs.GetString("FullLife") != "True")
            {
                // The Life text must hold a plain integer or int.Parse throws; only a bought Full
                // Life ("True") skips damage.
                blood = int.Parse(Life.GetComponentInChildren<Text>().text);
                // A Life text of 100 with Damage 25 becomes 75.
                blood = blood - Damage;
                Life.GetComponentInChildren<Text>().text = blood.ToString();
            }
            // With no effect assigned, the object stays until the 15-second timer, but done still
            // blocks further damage.
            if (missile_explosion_effect != null)
            {
                temp_gameobject = Instantiate(missile_explosion_effect, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
                Destroy(temp_gameobject, 3);
                Destroy(gameObject);
            }
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.name == "MySangar")
        {
            collision.gameObject.GetComponent<EnemyHealth>().destroyer_tag = gameObject.tag;
            collision.gameObject.GetComponent<EnemyHealth>().ApplyDamage();
        }
        // Hits on Enemy-tagged objects neither explode nor remove the projectile.
        if (missile_explosion_effect && collision.gameObject.tag != "Enemy")
        {
            temp_gameobject = Instantiate(missile_explosion_effect, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
            Destroy(temp_gameobject, 3);
            Destroy(gameObject);
        }
    }
}
