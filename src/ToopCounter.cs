using UnityEngine;

/// <summary>
/// Checked every frame: at zero ToopNumber retags this object Enemy and enables its LifeBar.
/// </summary>
public class ToopCounter : MonoBehaviour {

	public int ToopNumber;
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
			if(ToopNumber== 0)
			{
				transform.tag= "Enemy";
				GetComponent<LifeBar>().enabled= true;
			}
	}
}
