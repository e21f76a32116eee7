/*
 * Tints the sprite once at start. Integer Random.Range(0, 2) yields 0 or 1, so half the time the
 * colour is (0, 1, 1), a quarter of the time (1, 0, 1), and otherwise it is left unchanged.
 */
using UnityEngine;

public class random_color : MonoBehaviour
{
 
    // Use this for initialization
    void Start()
    {
        float cR = Random.Range(0.5f, 1.0f);
        float cG = Random.Range(0f, 1.0f);
        float cB = Random.Range(0f, 1.0f);
        int ran01 = Random.Range(0, 2);
        int ran02 = Random.Range(0, 2);

        if (ran01 == 0)
        {
            GetComponent<SpriteRenderer>().color = new Color(ran01, 1f, 1, 1);
        }

        else if (ran02 == 0)
        {
            GetComponent<SpriteRenderer>().color = new Color(1f, ran02, 1, 1);
        }


    }


    // Update is called once per frame
    void Update()
    {

    }

}
