/*
 * Moves the object named "ShooterTankPowerFire" up or down each frame while one of two direction
 * flags is set, and writes its height to a text field. UP_Altitude and Down_Altitude each set one
 * flag and clear the other, so the latest call wins. Passing the min or max bound clears the
 * matching flag and stops that motion.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Altitude_Player : MonoBehaviour
{

    private GameObject Palyerws;
    public Text txt;
    public float MaxAltMojaz;
    public float MinAltMojaz;
	public float speedALT=20f;
    public bool goh, god;

    public void UP_Altitude()
    {
        goh = true;
        god = false;
    }
    public void Down_Altitude()
    {
        god = true;
        goh = false;
    }
    // Update is called once per frame
    void Update()
    {

        GameObject Playerws = GameObject.Find("ShooterTankPowerFire");
        // Bounds are checked before moving, so the object can pass a bound by up to one frame's
        // step before it stops.
        if (Playerws.transform.position.y < MinAltMojaz)
        {
            god = false;
        }
        if (Playerws.transform.position.y > MaxAltMojaz)
        {
            goh = false;
        }
        if (goh)
        {
            Playerws.transform.position += new Vector3(0, speedALT * Time.deltaTime, 0);
            txt.GetComponent<Text>().text = Playerws.transform.position.y.ToString();
        }

        if (god)
        {
            Playerws.transform.position -= new Vector3(0, speedALT * Time.deltaTime, 0);
            txt.GetComponent<Text>().text = Playerws.transform.position.y.ToString();
        }
    }
}
