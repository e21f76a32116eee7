/*
 * Moves the object's local position by x and y every frame and destroys the object when it enters
 * a trigger tagged "kill".
 */
using UnityEngine;

public class move : MonoBehaviour
{

    public float x;
    public float y;
    float timer;
    public float rimit;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


        // The step is per frame, not per second, and writing a Vector2 back into localPosition
        // sets local z to 0.
        Vector2 movesp = transform.localPosition;
        movesp.x += x;
        transform.localPosition = movesp;

        Vector2 movesp02 = transform.localPosition;
        movesp02.y += y;
        transform.localPosition = movesp02;


    }

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "kill")
        {

            Destroy(gameObject);
        }



    }


}
