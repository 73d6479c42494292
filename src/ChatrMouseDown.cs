using UnityEngine;

public class ChatrMouseDown : MonoBehaviour
{

    void OnMouseDown()
    {
        
            
    }
void Update()
 {
     if (Input.touchCount > 0)
     {
         foreach (Touch tocuh in Input.touches)
         {
             if (tocuh.phase == TouchPhase.Began)
             {
                 Ray ray = Camera.main.ScreenPointToRay(tocuh.position);
                 RaycastHit hit;
                
              	     if (Physics.Raycast(ray, out hit))
                     {
                         
                          // This matches by name only. Any hit object that shares this object's
                          // name makes this object the ally's target, and each new touch on it
                          // restarts firing.
                          if (hit.transform.gameObject.name == gameObject.name)
                           {
                            GameObject.Find("Freind").GetComponent<RocketLauncherFreind>().target=this.gameObject;
	                        GameObject.Find("Freind").GetComponent<RocketLauncherFreind>().Start_fire();
                          }
                     
                     }
             }
         }
     }
 }
}
