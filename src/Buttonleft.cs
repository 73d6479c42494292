/*
 * Gives the objects named "leftbox" and "rightbox" a new random rotationDirection, one method per
 * box, each a vector inside a sphere of radius 50.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
public class Buttonleft : MonoBehaviour
{

    public void RotateBoxLeft()
    {
        GameObject.Find("leftbox").GetComponent<rotation>().rotationDirection = Random.insideUnitSphere * 50;

    }

    public void RotateBoxRight()
    {
        GameObject.Find("rightbox").GetComponent<rotation>().rotationDirection = Random.insideUnitSphere * 50;

    }
}
