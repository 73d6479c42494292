/*
 * Each frame reads the bullet counters of the ScoreCalculate objects named ScoreText and ScoreOK,
 * turns them into a hit percentage, and shows it rounded in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PercentCalculate : MonoBehaviour
{
    public float percent;
    private GameObject goOk;
    private GameObject goTotal;

    private float totalCount = 1, okCount = 1;

    // Use this for initialization
    void Start()
    {
        goTotal = GameObject.Find("ScoreText");
        goOk = GameObject.Find("ScoreOK");
    }

    // Update is called once per frame
    void Update()
    {
        if (goTotal && goOk)
        {
            totalCount = goTotal.GetComponent<ScoreCalculate>().number_of_bullet;
            okCount = goOk.GetComponent<ScoreCalculate>().number_of_bullet;
            if (totalCount > 0)
            {
                // For 2 hits out of 3 bullets this is 66.67, shown as 67; a total of zero yields 0
                // instead of dividing by zero.
                percent = okCount * 100 / totalCount;
            }
            else { percent = 0; }
        }
    }

    void OnGUI()
    {
        if (gameObject.GetComponent<Text>())
        {
            gameObject.GetComponent<Text>().text = Mathf.Round(percent).ToString();
        }

    }
}
