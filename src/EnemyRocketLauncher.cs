/*
 * Fires volleys of projectiles from an enemy's turret (borjak) at the object named
 * ShooterTankPowerFire. Start_fire begins a cycle that Update runs as a state machine. The turret
 * turns toward the target for 1 s, and one randomised aim direction is fixed for the volley. Shoot
 * is then called every frame until RagbarNumber reaches zero. Finally the turret eases back to its
 * starting local rotation, and is snapped there after 2 s. MoveToWaypoint movement is paused while
 * the turret turns and resumed when it returns. Before Start_fire, borjak_status is 0, which
 * matches no case, so Update does nothing.
 */
using UnityEngine;

public class EnemyRocketLauncher : MonoBehaviour {


    public GameObject[] missileBullet ;
    public int noise;
    private float nextFireTime;
    private GameObject sangar;
    public AudioClip[] SoundGun;
    public int ForceShoot = 10000;
    public float fireRate = 0.04f;
    private float ti;
    public bool do_fire_effect = true;
    public int NumBullet = 1;
    public int RagbarNumber;
    GameObject borjak;
    public int MohematIndex;
    Quaternion borjakRotation;
    private bool Shooting = false;
    Vector3 dir;
    private byte borjak_status;
    private float timeRotationStart;
    GameObject target;
    Vector3 direction;

    /// <summary>
    /// These are the state values for borjak_status. FREE ends a cycle until Start_fire is called
    /// again.
    /// </summary>
    private const byte BORJAK_START_ROTATION = 1;
    private const byte BORJAK_FINISH_ROTATION = 2;
    private const byte BORJAK_READY_TO_FIRE = 3;
    private const byte BORJAK_IDLE = 4;

    private const byte FREE = 5;


    void Start()
    {
        target = GameObject.Find("ShooterTankPowerFire");
        nextFireTime = 0;
        ti = 0;

        foreach (Transform child in transform)
        {
            // The first child named Borjak is the turret. Its local rotation is saved so the
            // turret can return to it after a volley.
            if (child.name == "Borjak") { borjak = child.gameObject; borjakRotation = borjak.transform.localRotation;break; }
        }
        if(borjak==null)
        {
            // The fallback requires a ToopPosition component; Shoot uses ToopPosition's toop as
            // the spawn origin either way.
            borjak = GetComponent<ToopPosition>().toop;
            borjakRotation = borjak.transform.localRotation;
        }

        if (gameObject.name.StartsWith("heli"))
            sangar = GameObject.Find("ShooterTankPowerFire");
        else
            sangar = GameObject.Find("ShooterTankPowerFire");

    }

    public void Start_fire()
    {

        // RagbarNumber is not refilled here. If it is already 0, the cycle turns for 1 s and then
        // goes straight to returning.
        borjak_status = BORJAK_START_ROTATION;
        timeRotationStart = Time.time;

    }



    float ttt;

    void Update ()
    {
        switch(borjak_status)
        {
            case BORJAK_START_ROTATION:

                if (GetComponent<MoveToWaypoint>() != null) 
                {
                    GetComponent<MoveToWaypoint>().Allow_Move = false;
                }

                dir = borjak.transform.position - sangar.transform.position;
            

                // Because dir points from sangar to the turret, LookRotation(-dir) faces the
                // turret toward sangar. The turn covers a fraction of 5 × deltaTime of the
                // remaining angle each frame.
                borjak.transform.rotation = Quaternion.Slerp(borjak.transform.rotation, Quaternion.LookRotation(-dir), 5 * Time.deltaTime);

                if (Time.time - timeRotationStart >= 1)
                {
                    borjak_status = BORJAK_READY_TO_FIRE;
                    direction = target.transform.position  - borjak.transform.position;

                    // The aim is shifted by up to 10 units in any direction, plus an integer lift
                    // of 0 to 4 from Random.Range's int overload. It is then normalised, and every
                    // shot in the volley reuses it.
                    direction = direction + Random.insideUnitSphere*10 + new Vector3(0, Random.Range(0, 5), 0);
                    direction.Normalize();
                }
                break;
            case BORJAK_READY_TO_FIRE:
                // Shoot does its own rate limiting, so calling it every frame fires only when
                // enough time has passed.
                if (RagbarNumber > 0)
                {
                    Shoot();
                    ti += Time.deltaTime;
                    if (ti >= fireRate)
                    {
                        ti = 0;
                    }
                }
                else
                {
                    
                    borjak_status = BORJAK_FINISH_ROTATION;
                    timeRotationStart = Time.time;
                    ttt = Time.time;

                }
                break;
            case BORJAK_FINISH_ROTATION:
                // The turret eases back at a fraction of 1 × deltaTime per frame, and the snap
                // after 2 s makes sure it ends exactly at the saved rotation.
                borjak.transform.localRotation = Quaternion.Slerp(borjak.transform.localRotation, borjakRotation, 1 * Time.deltaTime);
                if (GetComponent<MoveToWaypoint>() != null)
                {
                    GetComponent<MoveToWaypoint>().Allow_Move = true;
                }
                if (Time.time > ttt + 2)
                {
                    borjak_status = FREE;
                    borjak.transform.localRotation = borjakRotation;
                }
                break;
            case FREE:
                break;
            
        }
    }

    public void Shoot()
    {
        // nextFireTime ends up one fireRate after the shot, and this test adds another. With
        // fireRate 0.04, a shot at t = 1.00 sets nextFireTime to 1.04, and the next shot needs t >
        // 1.08.
        if (Time.time > nextFireTime + fireRate)
        {
           

            RagbarNumber--;
            nextFireTime = Time.time;

            if (SoundGun.Length > 0)
                AudioSource.PlayClipAtPoint(SoundGun[Random.Range(0, SoundGun.Length)], transform.position);

            for (int i = 0; i < NumBullet; i++)
            {
                Quaternion temp_quaternion = transform.rotation;


                // Each projectile spawns 20 units along the aim direction from the toop, turns to
                // face the target and is pushed with direction × ForceShoot. All NumBullet copies
                // in one call share the same position and direction.
                GameObject temp_bullet = (GameObject)Instantiate(missileBullet[MohematIndex], GetComponent<ToopPosition>().toop.transform.position + direction*20, temp_quaternion);
                 temp_bullet.transform.LookAt(target.transform.position);

                if (temp_bullet.GetComponent<Rigidbody>())
                {
                   

                   temp_bullet.GetComponent<Rigidbody>().AddForce(direction* ForceShoot );

                }
            }
            nextFireTime += fireRate;

        }


    }
}
