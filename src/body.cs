/*
 * In FixedUpdate, pushes this Rigidbody2D from the Horizontal and Vertical axes, but only after
 * 0.15 seconds have built up.
 */
using UnityEngine;

public class body : MonoBehaviour
{

    float h;
    float v;
    public float spd;
    float timer;
    public bool title;
   
    void FixedUpdate()
    {
        timer += Time.deltaTime;
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");
        

        // Only each axis's sign matters. Horizontal input pushes with spd / 2 and vertical with
        // full spd, so spd 10 gives 5 sideways and 10 up or down.
        if (timer > 0.15)
        {
            if (h > 0)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * spd / 2);
            }
            else if (h < 0)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.right * -spd / 2);
            }

            if (v > 0)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * spd);
            }
            else if (v < 0)
            {
                GetComponent<Rigidbody2D>().AddForce(Vector2.up * -spd);
            }

        }
    }
}
