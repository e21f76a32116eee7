using UnityEngine;

public class ChangeGravity : MonoBehaviour
{

    public float connectedOn;
    float connectedOff;

	// Use this for initialization
	void Start () {
        connectedOff = GetComponent<Rigidbody2D>().gravityScale;
    }	 
	// Update is called once per frame
	void Update () { 
		if(GetComponent<DistanceJoint2D>().connectedBody.gameObject.tag == "Player")
		{
			GetComponent<Rigidbody2D>().gravityScale = connectedOn;
		}
		else { 
			GetComponent<Rigidbody2D>().gravityScale = connectedOff; 
		} 
			 
 
	} 
}
