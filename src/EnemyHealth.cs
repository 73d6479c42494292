/*
 * Keeps an enemy's health and subtracts damage chosen by destroyer_tag when ApplyDamage is called.
 * It handles death once: the Enemy counter label is decremented, an explosion sound plays, a score
 * counter goes up, and the object is replaced by a wreck. Objects whose names start with BigShip
 * are instead exploded in stages by Update, one entry of explosions every half second, before
 * being removed.
 */
using UnityEngine;
using UnityEngine.UI;


public class EnemyHealth : MonoBehaviour 
{
	public int health = 100;
	public int bullet_damage =1;
	public int Missile_damage = 50;
    public int MissileJoystickDamage=100;
    public int ScudDamage = 100;
	public float DestroyedTime= 12.0f;
	public GameObject destroyed_Object;
	public AudioClip ExplosionSound;
	public GameObject[] explosions;
	/// <summary>
	/// Starts at 1, so the first staged explosion appears on the first frame after death rather
	/// than after half a second.
	/// </summary>
	private float ti=1;
	/// <summary>
	/// Must be set before ApplyDamage; an unlisted tag leaves health unchanged, but the death check
	/// still runs.
	/// </summary>
	[HideInInspector]public string destroyer_tag;
	private GameObject temp_gameobject;
	private GameObject temp_gameobject2;
	public bool explotionStart;
	private int index;
	private bool dead;
	public void ApplyDamage ()
	{
		if(destroyer_tag =="ScudTag")
        {
            health -= ScudDamage;

        }
        else  if (destroyer_tag == "Missile" )
        {
            health -= Missile_damage;

        }
        else if(destroyer_tag == "Bullet")
        {
            health -= bullet_damage;
      
        }
        else if (destroyer_tag == "MissileJoystickTag")
        {
            health -= MissileJoystickDamage;
        }
        else if (destroyer_tag == "EnemyMissile")
        {
            health -= Missile_damage;
        }
		 // This runs once, on the hit that takes health to zero or below. Hits taken after death,
		 // while a BigShip shows its explosions, change nothing more.
		 if (health <= 0 && !dead) 
		{
			dead = true;
            if (this.gameObject.tag == "Enemy")
            {
                string s = GameObject.Find("EnemyNumber").GetComponent<Text>().text;
                int rnumber = int.Parse(s);
                rnumber--;
                GameObject.Find("EnemyNumber").GetComponent<Text>().text = rnumber.ToString();
            }
			if(ExplosionSound.length > 0)
			AudioSource.PlayClipAtPoint(ExplosionSound,transform.position);
		 GameObject GO=GameObject.Find("ScoreOK");
		 if(GO) GO.GetComponent<ScoreCalculate>().number_of_bullet+=1;
			// An empty object left at the death position and destroyed after 5 seconds.
			temp_gameobject = new GameObject();
            temp_gameobject.transform.position = this.gameObject.transform.position;
            if( this.gameObject.name.StartsWith("BigShip"))
			{explotionStart=true;}
			else
			{
			Destroy(this.gameObject);
		   if(destroyed_Object) 
		   { 
		     temp_gameobject2 = (GameObject)Instantiate(destroyed_Object ,this.gameObject.transform.position , this.gameObject.transform.rotation);
		     Destroy(temp_gameobject2 , DestroyedTime);
		   }
		   Destroy(temp_gameobject, 5);
		   }
		}
	}
	void Update()
	{
	
         if(explotionStart)
		{
			ti+=Time.deltaTime;
		if(ti>=0.5f)
			{
			  ti=0;
			  explosions[index].SetActive(true);
			  index+=1;
			  // Example: with three explosions, they show at about 0, 0.5 and 1 s after death, and
			  // the ship is removed 3 s after the last one.
			  if(index >= explosions.Length)
				 {
				 explotionStart=false;
				 Destroy(this.gameObject, 3);
		         if(destroyed_Object) 
		             { 
		              temp_gameobject2 = (GameObject)Instantiate(destroyed_Object ,this.gameObject.transform.position , this.gameObject.transform.rotation);
		              Destroy(temp_gameobject2 , 12);
		              }
		         Destroy(temp_gameobject, 5);
				 }
			 
			 }
		}
	
	}
}
