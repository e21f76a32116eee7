/*
 * Jumps on positive Vertical input by setting y velocity to jump and keeping x. Ground is cleared
 * on the jump and set again only by touching a "Ground"-tagged object, allowing one jump per
 * landing.
 */
using UnityEngine;

public class foot : MonoBehaviour
{ 
public float jump;
public bool Ground;

void Start()
{
 
}
void Update()
{
  
     float v = Input.GetAxis("Vertical");
 
     
	 
        if (Ground == true && v > 0)
        {
 
            Ground = false;
            Jump();

        }

  
 
}
void Jump()
{
    Vector2 velocity = GetComponent<Rigidbody2D>().velocity;
    velocity.y = jump;
    GetComponent<Rigidbody2D>().velocity = velocity;
}
void OnCollisionEnter2D(Collision2D collision)
{
    if (collision.gameObject.tag == "Ground")
    {
 
        Ground = true;
    
}
}
}
