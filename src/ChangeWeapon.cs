/*
 * UI button handlers that each spend one round of a weapon type. Each reads the remaining count
 * from a Text label and parses it. If the count is above zero, it configures the launcher on the
 * object tagged MohematTag, or fires a missile on another object, then decrements the label and
 * stores the count in PlayerPrefs. It colors the label red once the count reaches zero. The bullet
 * handler is gated by finish, which it clears and which the rocket handler sets again.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChangeWeapon : MonoBehaviour
{
	public GameObject joystickmissile;
	public GameObject bullet;
    public GameObject rocket;
    public int RocketSpeed=10000;
	public int BulletTogether=1;
    public int NumBullet=5;
    public AudioClip BulletSound;
	GameObject go;
    GameObject go1;
	private TankRocketLauncher_Sj tsj;
	private GameObject freind;
    /// <summary>
    /// While false, Mohemat_bullet does nothing; only Mohemat_rocket sets it back to true in this
    /// class.
    /// </summary>
    public bool finish=true;
    public void Mohemat_rocket()
	{
		go= GameObject.FindGameObjectWithTag("MohematTag");
       finish=true;
       freind = GameObject.Find("Freind");
       // The ally launcher, if present, switches to the same projectile; this runs even when no
       // rockets are left.
       if (freind) freind.GetComponent<RocketLauncherFreind>().missileBullet = rocket;
		if(rocket)
		{
            string s = GameObject.Find("ButtonRocket_number").GetComponent<Text>().text;
            // int.Parse throws if the label text is not a plain integer, so the label must always
            // hold a number.
            int rnumber = int.Parse(s);
            if (rnumber > 0)
            {
                rnumber--;
                GameObject.Find("ButtonRocket_number").GetComponent<Text>().text = rnumber.ToString();
                PlayerPrefs.SetInt("Rockets", rnumber);
                tsj = go.GetComponent<TankRocketLauncher_Sj>();
                tsj.missile = rocket;
                tsj.fireRate = 0.05f;
                tsj.ForceShoot = RocketSpeed;

                tsj.continueous_fire = false;
                tsj.NumBullet = 1;
                tsj.noise = 0;
                tsj.Start_fire();
            }
            // Checked after the decrement, so the label turns red on the press that uses the last
            // rocket, and stays red on later presses at zero.
            if (rnumber == 0)
            {
                GameObject.Find("ButtonRocket_number").GetComponent<Text>().color = Color.red;

            }
		}
      
	}
	public void Mohemat_joystickmissile()
	{
		 go= GameObject.FindGameObjectWithTag("MohematTag");

            string s = GameObject.Find("ButtonMissile_number").GetComponent<Text>().text;
            int rnumber = int.Parse(s);
        // Zoom is set to level 5 on every press, even when no missiles remain.
        GameObject.Find("ZoomHandler").GetComponent<zoom>().zoom_level = 5;
        GameObject.Find("ZoomHandler").GetComponent<zoom>().zoom_function();
       
        if (rnumber > 0 && joystickmissile)
        {
            tsj = go.GetComponent<TankRocketLauncher_Sj>();
            tsj.missile = joystickmissile;
            tsj.fireRate = 0.1f;
            tsj.ForceShoot = 1;

            tsj.continueous_fire = false;
            tsj.NumBullet = 1;
            tsj.noise = 0;
            tsj.Start_fire();
            rnumber--;
            GameObject.Find("ButtonMissile_number").GetComponent<Text>().text = rnumber.ToString();
            PlayerPrefs.SetInt("JoyMissiles", rnumber);

		}
        if (rnumber == 0)
        {
            GameObject.Find("ButtonMissile_number").GetComponent<Text>().color = Color.red;

        }
	}
	public void Mohemat_bullet()
   {if(finish)
       { finish=false;
         go = GameObject.FindGameObjectWithTag("MohematTag");
        
         freind = GameObject.Find("Freind");
         if (freind) freind.GetComponent<RocketLauncherFreind>().missileBullet = bullet;
         string s = GameObject.Find("ButtonBullet_number").GetComponent<Text>().text;
            int rnumber = int.Parse(s);
        
            if (rnumber > 0 && bullet)
            {
                if (BulletSound != null) AudioSource.PlayClipAtPoint(BulletSound, transform.position);
                go.GetComponent<TankRocketLauncher_Sj>().missile = bullet;
              
                go.GetComponent<TankRocketLauncher_Sj>().fireRate = 0.05f;
                go.GetComponent<TankRocketLauncher_Sj>().ForceShoot =1000;
                // One press costs one from the bullet count but hands the launcher NumBullet
                // (default 5) as number_of_bullet_to_fire, with continuous fire on.
                go.GetComponent<TankRocketLauncher_Sj>().NumBullet = BulletTogether;
                go.GetComponent<TankRocketLauncher_Sj>().noise = 0.1f;
                go.GetComponent<TankRocketLauncher_Sj>().continueous_fire = true;
                go.GetComponent<TankRocketLauncher_Sj>().number_of_bullet_to_fire = NumBullet;

                go.GetComponent<TankRocketLauncher_Sj>().Start_fire();
                rnumber--;
                GameObject.Find("ButtonBullet_number").GetComponent<Text>().text = rnumber.ToString();
                PlayerPrefs.SetInt("Bullets", rnumber);

            }
            if (rnumber == 0)
            {
                GameObject.Find("ButtonBullet_number").GetComponent<Text>().color = Color.red;

            }
       }
	}
	public void Mohemat_Scud()
	{
         string s = GameObject.Find("ButtonScud_number").GetComponent<Text>().text;
            int rnumber = int.Parse(s);
            if (rnumber > 0)
            {
                // Scud fire goes through a FireScudMissile found under ShooterTankPowerFire
                // instead of the tagged launcher.
                GameObject.Find("ShooterTankPowerFire").GetComponentInChildren<FireScudMissile>().Fire_missile();
                rnumber--;
                GameObject.Find("ButtonScud_number").GetComponent<Text>().text = rnumber.ToString();
                PlayerPrefs.SetInt("Missiles", rnumber);

            }
            if (rnumber == 0)
            {
                GameObject.Find("ButtonScud_number").GetComponent<Text>().color = Color.red;

            }
     }
}
