/*
 * Every four seconds, points the RocketLauncherFreind on this object at the nearest object tagged
 * Enemy, keeping the old target when none exist.
 */
using UnityEngine;

public class EnemyKiller : MonoBehaviour
{
    private float t;
    private int k;
    private float dis = 10000;
    private float mindis = 10000;
    void Start()
    {
        // Seeded with Time.time, so a component started more than 4 s into play retargets on its
        // first frame.
        t = Time.time;
    }
    void Update()
    {
        t += Time.deltaTime;
        if (t > 4)
        {
            mindis = 100000;
            GameObject[] en = GameObject.FindGameObjectsWithTag("Enemy");
            k = 0;
            for (int i = 0; i < en.Length; i++)
            {
                dis = Vector3.Distance(this.transform.position, en[i].transform.position);
                if (dis < mindis)
                {
                    mindis = dis;
                    k = i;
                }
            }
            this.GetComponent<RocketLauncherFreind>().RagbarNumber = 3;
            if(en.Length>0)this.GetComponent<RocketLauncherFreind>().target = en[k];

            t = 0;
        }
    }
}
