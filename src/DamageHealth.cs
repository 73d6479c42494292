/*
 * Drives the player's projectiles, and also gives objects tagged Enemy a 35-second lifetime. Start
 * picks a lifetime from the name prefix or tag. For an aimed rocket (MissileJoystickTag) it also
 * hides and disables the weapon buttons and the TargetLock on RadarShower, and OnDestroy turns the
 * same set back on. OnCollisionEnter branches first on what was hit (Enemy, Soldier or barrel; an
 * object named Terrain; anything else) and then on this object's own tag: it damages through
 * EnemyHealth, spawns a timed effect and removes the projectile. The landed flag, set on a terrain
 * landing, tells OnDestroy not to spawn a second landing effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageHealth : MonoBehaviour {

/// <summary>
/// Effect prefabs, chosen by this object's tag and by what it hit; each spawned copy is destroyed
/// on its own timer.
/// </summary>
public GameObject bullet_efect_on_Terrain;
public GameObject missile_efect_on_Terrain;
public GameObject missile_joystick_on_terrain;
public GameObject missile_joystick_on_enemy;
public GameObject scud_on_terrain;
public GameObject scud_on_enemy;
public GameObject bullet_effect_on_enemy;
public GameObject missile_effect_on_enemy;
Animator animat;
/// <summary>
/// Holds the most recently spawned effect; every branch reuses it for its own spawn.
/// </summary>
GameObject temp_gameobject;
GameObject shooterCamObject;


/// <summary>
/// Played only when a Bullet hits an Enemy, Soldier or barrel; terrain hits make no sound here.
/// </summary>
public AudioClip HitSound;
 bool startt = false;
GameObject go;
int j = 1;
/// <summary>
/// Set only on a terrain landing of an aimed rocket, just before it is destroyed, so that OnDestroy
/// skips its fallback effect.
/// </summary>
bool landed;

	void Start ()
    {
        // The name prefix is checked before any tag, so a HeliBullet gets 3 s whatever its tag.
        // Every other tag not listed, including Bullet, MissileJoystickTag and EnemyMissile, falls
        // through to 10 s.
        if (gameObject.name.StartsWith("HeliBullet"))
            Destroy(gameObject, 3);
        else if (gameObject.tag == "Missile")
            Destroy(gameObject, 20);
        else if (gameObject.tag == "ScudTag")
            Destroy(gameObject, 20);
        else if (gameObject.tag == "Enemy")
            Destroy(gameObject, 35);
        else
            Destroy(gameObject, 10);
        

    if(gameObject.tag != "EnemyMissile")
        {
            if (gameObject.tag == "MissileJoystickTag")
            {
                // Only components are disabled, not the GameObjects, so GameObject.Find can still
                // locate them in OnDestroy. Any button added to this list needs a matching line
                // there, or it stays hidden after the rocket is gone.
                GameObject.Find("ButtonMissile").GetComponent<Image>().enabled = false;
                GameObject.Find("ButtonMissile").GetComponentInChildren<Text>().enabled = false;
                GameObject.Find("ButtonMissile").GetComponent<Button>().enabled = false;
                GameObject.Find("ButtonScud").GetComponent<Image>().enabled = false;
                GameObject.Find("ButtonBullet").GetComponent<Image>().enabled = false;
                GameObject.Find("ButtonRocket").GetComponent<Image>().enabled = false;
                GameObject.Find("ButtonScud").GetComponent<Button>().enabled = false;
                GameObject.Find("ButtonBullet").GetComponent<Button>().enabled = false;
                GameObject.Find("ButtonRocket").GetComponent<Button>().enabled = false;
                GameObject.Find("ButtonScud").GetComponentInChildren<Text>().enabled = false;
                GameObject.Find("ButtonBullet").GetComponentInChildren<Text>().enabled = false;
                GameObject.Find("ButtonRocket").GetComponentInChildren<Text>().enabled = false;
                GameObject.Find("RadarShower").GetComponent<TargetLock>().enabled = false;
                GameObject.Find("ButtonZoom").GetComponent<Image>().enabled = false;
                GameObject.Find("ButtonZoom").GetComponent<Button>().enabled = false;

            }

        }
	}



    void OnCollisionEnter(Collision collision)
    {
        // There is no return here. A Missile that hits the Player also reaches the last branch
        // below and is destroyed at once.
        if(collision.gameObject.tag == "Player")
        {
            Destroy(this.gameObject, 0.05f);
        }
        
        // Every object with these tags must carry an EnemyHealth. destroyer_tag is written before
        // ApplyDamage so the damage step can see which weapon hit.
        if (collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "Soldier" || collision.gameObject.tag == "barrel")
        {
            collision.gameObject.GetComponent<EnemyHealth>().destroyer_tag = this.gameObject.tag;
            collision.gameObject.GetComponent<EnemyHealth>().ApplyDamage();
            if(gameObject.tag == "Bullet")
            {
                if (bullet_effect_on_enemy)
                {
                    // Ordinary bullets play the sound before the effect spawns and HeliBullets
                    // play it after, so each bullet plays HitSound at most once.
                    if (HitSound != null && !gameObject.name.StartsWith("HeliBullet"))
                        AudioSource.PlayClipAtPoint(HitSound, transform.position);
                    // The effect spawns at the first contact point rather than at the bullet's
                    // centre, so it sits on the target's surface.
                    temp_gameobject = (GameObject)Instantiate(bullet_effect_on_enemy, collision.contacts[0].point, gameObject.transform.rotation);
                    go = collision.gameObject;
                    Destroy(temp_gameobject, 10);
                    // Parenting after the timed Destroy is scheduled still keeps the 10 s timer.
                    // The effect follows the target and goes with it if the target is destroyed
                    // first.
                    temp_gameobject.transform.parent = go.transform;

                    if (gameObject.name.StartsWith("HeliBullet")&& HitSound!=null)
                        AudioSource.PlayClipAtPoint(HitSound,transform.position);
                    Destroy(gameObject);
                }
            }
            else if(gameObject.tag=="Missile")
            {
                if (missile_effect_on_enemy)
                {
                    temp_gameobject = (GameObject)Instantiate(missile_effect_on_enemy, gameObject.transform.position, gameObject.transform.rotation);
                    // The smoke trail child is detached and stopped so its particles fade over 3 s
                    // instead of vanishing with the missile.
                    foreach (Transform child in transform)
                    {
                        if (child.name == "WhiteSmokeSmall")
                        {
                            child.transform.parent = null;
                            child.GetComponent<ParticleSystem>().Stop();
                            Destroy(child.gameObject, 3);
                        }
                    }
                    temp_gameobject.transform.parent = collision.gameObject.transform;
                    Destroy(temp_gameobject, 20);

                }


                    

                // The missile is removed whether or not an effect prefab is assigned.
                Destroy(gameObject);
            }

            else if (gameObject.tag == "ScudTag")
            {

                temp_gameobject = (GameObject)Instantiate(scud_on_enemy, gameObject.transform.position, gameObject.transform.rotation);
                go = collision.gameObject;
                Destroy(temp_gameobject, 10);
                temp_gameobject.transform.parent = collision.gameObject.transform;
                // Scuds whose name starts with ScudMissileShip survive an enemy hit. They end at
                // their 20 s lifetime or on the Terrain branch below.
                if (!gameObject.name.StartsWith("ScudMissileShip"))
                    Destroy(gameObject);
            }
            else if (gameObject.tag == "MissileJoystickTag")
            {
                // landed stays false here, so OnDestroy also spawns missile_joystick_on_terrain
                // when the rocket goes 0.5 s later.
                temp_gameobject = (GameObject)Instantiate(missile_joystick_on_enemy, gameObject.transform.position, gameObject.transform.rotation);
                go = collision.gameObject;
                Destroy(temp_gameobject, 5);
                Destroy(gameObject, 0.5f);
            }
        }
        else if(collision.gameObject.name == "Terrain")
        {
            // The name is checked before the tag, so this scud uses the on-enemy effect even on
            // terrain.
            if(gameObject.name.StartsWith("ScudMissileShip"))
            {
                temp_gameobject = (GameObject)Instantiate(scud_on_enemy, gameObject.transform.position, gameObject.transform.rotation);
                go = collision.gameObject;
                Destroy(temp_gameobject, 10);
                Destroy(gameObject);
            }
            else if (gameObject.tag == "Bullet")
            {
                if (bullet_efect_on_Terrain)
                {
                    temp_gameobject = (GameObject)Instantiate(bullet_efect_on_Terrain, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(temp_gameobject, 5);
                    Destroy(gameObject);
                }
            }
            else if (gameObject.tag == "Missile")
            {
               
                if (missile_efect_on_Terrain)
                {
                    temp_gameobject = (GameObject)Instantiate(missile_efect_on_Terrain, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(temp_gameobject, 5);
                    foreach (Transform child in transform)
                    {
                        if (child.name == "WhiteSmokeSmall")
                        {
                            child.transform.parent = null;
                            child.GetComponent<ParticleSystem>().Stop();
                            Destroy(child.gameObject, 3);
                        }
                    }
                }
                // Splash damage reaches only objects tagged Soldier, not Enemy. With the limit of
                // 25, a soldier 20 units from the impact is damaged and one 30 units away is not.
                GameObject[] EnemyTanks = GameObject.FindGameObjectsWithTag("Soldier");
                for(int i = 0; i < EnemyTanks.Length;i++)
                {
                    Vector3 dist = transform.position - EnemyTanks[i].transform.position;
                    if ((Vector3.Magnitude(dist) < 25) && (EnemyTanks[i] != null))
                    {
                        EnemyTanks[i].GetComponent<EnemyHealth>().destroyer_tag = gameObject.tag;
                        EnemyTanks[i].GetComponent<EnemyHealth>().ApplyDamage();
                    }
                }
                Destroy(gameObject);
            }
            else if (gameObject.tag == "MissileJoystickTag")
            {
                // This puts the main camera back on when the aimed rocket lands; OnDestroy does
                // the same for the other ways the rocket ends.
                shooterCamObject = GameObject.FindGameObjectWithTag("MainCamera");

                if (shooterCamObject)
                {
                    shooterCamObject.GetComponent<Camera>().enabled = true;
                    
                }

                if (missile_joystick_on_terrain)
                {
                    temp_gameobject = (GameObject)Instantiate(missile_joystick_on_terrain, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(temp_gameobject, 3);
                }

                // Setting landed before Destroy matters, because OnDestroy runs during this call's
                // frame teardown and reads it.
                landed = true;
                Destroy(gameObject);

            }
            else if (gameObject.tag == "ScudTag")
            {
                if (scud_on_terrain)
                {
                    temp_gameobject = (GameObject)Instantiate(scud_on_terrain, gameObject.transform.position, gameObject.transform.rotation);
                    Destroy(temp_gameobject, 3);
                }

                Destroy(gameObject);

            }
        }

        else if (gameObject.tag== "Missile")
        {
            if (missile_effect_on_enemy)
            {
                temp_gameobject = (GameObject)Instantiate(missile_effect_on_enemy, gameObject.transform.position, gameObject.transform.rotation);
                foreach (Transform child in transform)
                {
                    if (child.name == "WhiteSmokeSmall")
                    {
                        child.transform.parent = null;
                        child.GetComponent<ParticleSystem>().Stop();
                        Destroy(child.gameObject, 3);
                    }
                }
                
                Destroy(temp_gameobject, 3);
            }



            Destroy(gameObject);
        }


    }

    /// <summary>
    /// OnDestroy runs on every removal, including lifetime expiry. So an aimed rocket always leaves
    /// an effect (one, since a landing shows its own) and always restores the UI, even if it never
    /// hit anything; but not while its scene unloads, when the buttons may already be gone.
    /// </summary>
    void OnDestroy()
    {
        if (!gameObject.scene.isLoaded)
            return;
        if (gameObject.tag == "MissileJoystickTag" && !landed)
        {
            

            temp_gameobject = (GameObject)Instantiate(missile_joystick_on_terrain, gameObject.transform.position, gameObject.transform.rotation);
           
           

            Destroy(temp_gameobject, 2);

  
    }
                // This re-enables exactly the set that Start disabled. It runs for every ending:
                // timeout, enemy hit or landing.
                if (gameObject.tag == "MissileJoystickTag")
                {
                    GameObject.Find("ButtonMissile").GetComponent<Image>().enabled = true;
                    GameObject.Find("ButtonMissile").GetComponentInChildren<Text>().enabled = true;
                    GameObject.Find("ButtonMissile").GetComponent<Button>().enabled = true;
                    GameObject.Find("ButtonScud").GetComponent<Image>().enabled = true;
                    GameObject.Find("ButtonBullet").GetComponent<Image>().enabled = true;
                    GameObject.Find("ButtonRocket").GetComponent<Image>().enabled = true;
                    GameObject.Find("ButtonScud").GetComponent<Button>().enabled = true;
                    GameObject.Find("ButtonBullet").GetComponent<Button>().enabled = true;
                    GameObject.Find("ButtonRocket").GetComponent<Button>().enabled = true;
                    GameObject.Find("ButtonScud").GetComponentInChildren<Text>().enabled = true;
                    GameObject.Find("ButtonBullet").GetComponentInChildren<Text>().enabled = true;
                    GameObject.Find("ButtonRocket").GetComponentInChildren<Text>().enabled = true;
                    GameObject.Find("RadarShower").GetComponent<TargetLock>().enabled = true;
                    GameObject.Find("ButtonZoom").GetComponent<Image>().enabled = true;
                    GameObject.Find("ButtonZoom").GetComponent<Button>().enabled = true;



                    // The main camera is turned back on even if a landing already did so; enabling
                    // it twice has no further effect.
                    shooterCamObject = GameObject.FindGameObjectWithTag("MainCamera");
                    if (shooterCamObject)
                        shooterCamObject.GetComponent<Camera>().enabled = true;

                }

            }

   
        }
