/*
 * Grabs an object tagged "obj" while the button named key is held and lets go when it is released.
 * Grabbing points the object's DistanceJoint2D at this body's Rigidbody2D and plays this object's
 * AudioSource clip. Letting go points the joint back at the object's own Rigidbody2D.
 */
using UnityEngine;

public class hand : MonoBehaviour
{

    AudioSource audioSource;

    public GameObject go;

    public string key;

    // Use this for initialization
    void Start()
    {

    }	 
	// Update is called once per frame
	void Update () {


        if (Input.GetButtonUp(key) && go != null)
        {
            not_catch_bar(go);
            

        }

  

    }
    void OnTriggerStay2D(Collider2D col) //OnTriggerStayで物体に触れられているとき
    {

        if (col.gameObject.tag == "obj" &&  Input.GetButton(key) && col.gameObject != go)
        {

            catch_bar(col.gameObject);
            audioSource = gameObject.GetComponent<AudioSource>();
            audioSource.PlayOneShot(audioSource.clip);



        }
    }
    /// <summary>
    /// Only one bar is held at a time: the bar already in go is detached before the new one is
    /// attached and stored.
    /// </summary>
    void catch_bar(GameObject g)
    {


        DistanceJoint2D js = g.GetComponent<DistanceJoint2D>();
        if (go)
        {
            DistanceJoint2D js0 = go.GetComponent<DistanceJoint2D>();
            js0.connectedBody = go.GetComponent<Rigidbody2D>();
        }
        js.connectedBody = gameObject.GetComponent<Rigidbody2D>();

        go = g;

    }

    void not_catch_bar(GameObject g)
    {
        DistanceJoint2D js = g.GetComponent<DistanceJoint2D>();
        // Detaches only if the joint still points at this body, so a bar taken over by another
        // body stays with it. go is cleared either way.
        if (js.connectedBody == gameObject.GetComponent<Rigidbody2D>())
        {
            js.connectedBody = g.GetComponent<Rigidbody2D>();
        }
        go = null;

    }

}
