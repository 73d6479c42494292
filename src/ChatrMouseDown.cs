/*
 * Lets the player pick this object as the ally's target by touching it. On each new touch, a ray
 * from the main camera is cast, and if it hits this object first, the object named Freind aims at
 * it and starts firing.
 */
using UnityEngine;

public class ChatrMouseDown : MonoBehaviour
{

    /// <summary>
    /// Empty; touch selection is handled in Update.
    /// </summary>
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
                         
                          // Only a hit on this object itself makes it the ally's target, and each
                          // new touch on it restarts firing.
                          if (hit.transform.gameObject == gameObject)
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
