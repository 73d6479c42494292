using UnityEngine;

public class RopeRootSystem : MonoBehaviour {

	public bool isNeedTobreak = false;	
		public void BreakApartChain()
		{
			for(int i=0; i <= transform.childCount; i++)
			{
				transform.GetChild(1).gameObject.transform.parent = null;
			}
			
		}
	void Update () {
		
		if(isNeedTobreak)	
		{
			BreakApartChain();
			// Cleared so the chain breaks once per request.
			isNeedTobreak= false;
		}
		
	}
}
