/*
 * Sends the object off with one random impulse at start. Then every time_rimit seconds it sets its
 * ConstantForce2D to a new random force whose horizontal direction alternates.
 */
using UnityEngine;
 
public class random_move : MonoBehaviour {
 
	public float spd_min;
	public float spd_max;
	public float time_rimit;
	public float y_min;
	public float y_max;
    public int x1 = -50;
    public int x2 = 50;
    public int y1 = 25;
    public int y2 = 50;



    float timer;
	/// <summary>
	/// p is flipped before use, so starting at 1 makes the first timed force point left (-spd), the
	/// next one right, and so on.
	/// </summary>
	float p = 1;
	// Use this for initialization
	void Start () {
        // Integer ranges exclude the upper bound. Because the force is along Vector3.left, a
        // positive x pushes left and a negative x pushes right.
        float x = Random.Range(x1, x2);
        float y = Random.Range(y1, y2);


        GetComponent<Rigidbody2D>().AddForce(Vector3.up * y );
        GetComponent<Rigidbody2D>().AddForce(Vector3.left * x );
		
	}	 
	// Update is called once per frame
	void Update () { 
		timer += Time.deltaTime;


        if (timer > time_rimit)
        {
            float spd = Random.Range(spd_min, spd_max);
            float y = Random.Range(y_min, y_max);
            p = -p;
            if (p == 1)
            {
                GetComponent<ConstantForce2D>().force = new Vector2(spd, y);
            }
            else
            {
                GetComponent<ConstantForce2D>().force = new Vector2(-spd, y);
            }
            timer = 0;
        }
    }		
}
