using UnityEngine;
using UnityEngine.UI;

public class StringArray : MonoBehaviour {

	public string[] Notes;
	public int index;


	public  void  ChangeNote(int ind)
	{
		// ind must be a valid index into Notes, or this throws.
		GetComponent<Text> ().text = Notes [ind];
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
