/*
 * Every FireRateTime seconds, spawns a ScudMissile here, sets its newHominEnemy speed, and aims it
 * at the object named CubeTarget.
 */
using UnityEngine;

public class ScudLauncherCode : MonoBehaviour
{
    public GameObject ScudMissile;
    public float FireRateTime = 5f;
    GameObject tempgo;
    public int ScudSpeed = 10000;
    private float time;
    // Use this for initialization
    void Start()
    {
        time = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time > time + FireRateTime)
        {
            // Resetting to the current time, rather than adding the interval, lets late frames
            // push back later shots.
            time = Time.time;
            tempgo = (GameObject)Instantiate(ScudMissile, gameObject.transform.position, transform.rotation);
            newHominEnemy missile = tempgo.GetComponent<newHominEnemy>();
            missile.Speed = ScudSpeed;
            missile.target = GameObject.Find("CubeTarget").gameObject.transform;
           
        }
    }
}
