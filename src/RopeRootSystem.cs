/*
 * When isNeedTobreak is set, the next Update detaches children from the last down to index 1,
 * keeping child 0, then clears the flag.
 */
using UnityEngine;

public class RopeRootSystem : MonoBehaviour {

	public bool isNeedTobreak = false;	
		public void BreakApartChain()
		{
			for(int i=transform.childCount - 1; i >= 1; i--)
			{
				transform.GetChild(i).gameObject.transform.parent = null;
			}
			
		}
	void Update () {
		
		if(isNeedTobreak)	
		{
			BreakApartChain();
			isNeedTobreak= false;
		}
		
	}
}
