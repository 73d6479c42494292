/*
 * Holds a public bullet counter, read by PercentCalculate, and copies it into this object's Text
 * on each GUI pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCalculate : MonoBehaviour
{
    public int number_of_bullet;
    // Use this for initialization
    void Start()
    {
    }

    void OnGUI()
    {

        if (gameObject.GetComponent<Text>())
        {
            gameObject.GetComponent<Text>().text = number_of_bullet.ToString();
        }

    }
}
