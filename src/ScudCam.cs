/*
 * Moves this child of a newHomin missile away from its start while the missile's target was
 * present at Start.
 */
using UnityEngine;

public class ScudCam : MonoBehaviour
{
    float d;
    Vector3 v;
    GameObject targetObject;
    // Use this for initialization
    void Start()
    {
        if (GetComponentInParent<newHomin>().target.gameObject != null)
        {
            targetObject = GetComponentInParent<newHomin>().target.gameObject;
        }

        v = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (targetObject)
        {
            d += Time.deltaTime;
            // d adds up time, so each step grows: at d = 2 it is (6+v.y, v.y, 2+v.z)/20.
            transform.localPosition += new Vector3(6f + v.y, v.y, (2f + v.z)) * d / 40;
        }
    }
}
