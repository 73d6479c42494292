using UnityEngine;

public class ShootBullet : MonoBehaviour
{
    public GameObject Gun;
    public GameObject particle;
    public bool Shooting;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Up is checked before down, so a press and release in one frame leaves Shooting true.
        if (Input.GetMouseButtonUp(0))
            Shooting = false;
        if (Input.GetMouseButtonDown(0))
            Shooting = true;
    }
}
