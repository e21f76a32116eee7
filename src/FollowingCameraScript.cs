/*
 * Smoothly moves this camera so the target sits at a fixed viewport anchor. It tracks x only with
 * camera y held at 0 when xx is set, y only with camera x held at 0 when yy is set, and otherwise
 * both axes. xx wins when both are set, and a missing target leaves the camera still.
 */
using UnityEngine;

public class FollowingCameraScript : MonoBehaviour
{ 
public Transform target;
public bool  yy; //y軸追従
    public bool xx; //x軸追従
    public float dampTime = 0.15f;


/// <summary>
/// Every SmoothDamp call shares this velocity, so damping carries across frames and mode switches.
/// </summary>
private Vector3 velocity = Vector3.zero;
	


		
	void Update ()
    {
        if(xx == true && target)
        {
		Vector3 point = GetComponent<Camera>().WorldToViewportPoint (target.position);
        // In x-only mode the anchor is 0.2 across, which places the target left of centre; the
        // other modes use 0.5.
        Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.2f, 0.3f, point.z));
        Vector3 destination = transform.position + delta;
		transform.position = Vector3.SmoothDamp (transform.position, new Vector3(destination.x,0,destination.z), ref velocity, dampTime);
        }
		else if (yy == true && target)
		{
		Vector3 point = GetComponent<Camera>().WorldToViewportPoint (target.position);
		Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f,0.3f, point.z));
		Vector3 destination = transform.position + delta;
		transform.position = Vector3.SmoothDamp (transform.position, new Vector3(0, destination.y,destination.z), ref velocity, dampTime);
		
		}
		else if (target)
		{
		Vector3 point = GetComponent<Camera>().WorldToViewportPoint (target.position);
		Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f,0.3f, point.z));
		Vector3 destination = transform.position + delta;
		transform.position = Vector3.SmoothDamp (transform.position, destination, ref velocity, dampTime);
		
		}
   
 
 
}
}
