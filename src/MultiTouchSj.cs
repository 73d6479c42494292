/*
 * Lists each frame's touch positions in two UI texts by screen half, and the touch count in a
 * third.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class MultiTouchSj : MonoBehaviour {

	private Text textleft,textright,textcenter;
	/// <summary>
	/// Read once when the component is created, so later screen size changes don't move the split.
	/// </summary>
	private int screenwidth=Screen.width;
	private string s=String.Empty;
	// Use this for initialization
	void Start () {
		textleft=GameObject.Find ("textleft").GetComponent<Text>();
		textright=GameObject.Find ("textright").GetComponent<Text>();
		textcenter=GameObject.Find ("textcenter").GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		textleft.text=String.Empty;
		textright.text=String.Empty;
		foreach (Touch tch in Input.touches) {
			if (tch.position.x<screenwidth/2){
				textleft.text+=tch.position.ToString()+"\r\n";
			}
			else
			{
				textright.text+=tch.position.ToString()+"\r\n";
			}
		}
		textcenter.text=Input.touches.Length.ToString ();

	}
}
