/*
 * Plays a fly-by sound once a bullet has passed its closest point to the player. A near pass also
 * draws an image at a random screen position for four seconds.
 */
using UnityEngine;

public class SoundOfBullet : MonoBehaviour {
	GameObject player;
	public int NearDistance=5;
	float minDis=1000000;
	public AudioClip BulletSoundNear,BulletSoundFar;

	bool done=false;
	public Texture2D bulletOnWindow;
	public int sizeOfImage;
	float dis;
	int w,h;
	bool available=false;
	Rect rect;
	float ti ;

	// Use this for initialization
	void Start () {
		Destroy(gameObject,15.0f);
		player  = GameObject.FindGameObjectWithTag("Player");
		w = Screen.width;
		h = Screen.height;
	}
	
	// Update is called once per frame
	void Update () {
		if(!done)
		{
			dis = Vector3.Distance (transform.position,player.transform.position);
			if(minDis>dis)
			{
				minDis = dis;
			}

			// The distance rising above the recorded minimum means the bullet is moving away. For
			// example, with NearDistance 5, a closest pass of 12 plays the far clip (12 < 15),
			// while one of 20 plays nothing.
			if(minDis<dis)
			{
				if(minDis<NearDistance)
				{
					AudioSource.PlayClipAtPoint(BulletSoundNear,player.transform.position);
					available = true;
					done = true;
					sizeOfImage = (int)(sizeOfImage*(1+Random.value));
					rect = new Rect(  w*Random.value,h*Random.value,sizeOfImage,sizeOfImage);
					ti = Time.time;
				}
				else if(minDis<3*NearDistance)
				{
					AudioSource.PlayClipAtPoint(BulletSoundFar,player.transform.position);
					done = true;
				}
			}
		}


	}
	
	void OnGUI () {
		if(available && Time.time- ti<4)
		{
			GUI.DrawTexture(rect,bulletOnWindow);	

		}
	}
}
