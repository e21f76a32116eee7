/*
 * Gives the object one random push at spawn and destroys it once break_time seconds have passed.
 */
using UnityEngine;

public class blink_and_destroy : MonoBehaviour
{
    float time;
    public float break_time;
    public int x1 = -100;
    public int x2 = 100;
    public int y1 = 50;
    public int y2 = 100;


    // Use this for initialization
    void Start()
    {

        // Integer Random.Range excludes its upper bound, so x falls in -100..99 by default. Since
        // the force is along Vector3.left, a negative x pushes right.
        float x = Random.Range(x1, x2);
        float y = Random.Range(y1, y2);


        GetComponent<Rigidbody2D>().AddForce(Vector3.up * y);
        GetComponent<Rigidbody2D>().AddForce(Vector3.left * x);



    }

    // Update is called once per frame
    void Update()
    {

        time += Time.deltaTime;

        if (time > break_time)
        {
            Destroy(gameObject);



        }





    }

}
