/*
 * Smoothly moves this camera so the target appears at viewport point (X, Y), plus the world
 * offsets followX and followY. It tracks x only when xx is set (xx wins over yy), y only when yy
 * is set, and otherwise both axes. Nothing moves while target is unset.
 */
using UnityEngine;

public class FollowPCamera : MonoBehaviour
{
    public Transform target;
    public float followX;
    public float followY;
    public bool yy; //y軸追従
    public bool xx; //x軸追従
    public float dampTime = 0.15f;
    private Vector3 velocity = Vector3.zero;
    public float X = 0.5f;
    public float Y = 0.3f;



    void Update()
    {
        if (xx == true && target)
        {
            Vector3 point = GetComponent<Camera>().WorldToViewportPoint(target.position);
            // The world point at viewport (X, Y), at the target's depth, is where the target
            // should sit. Its gap from the target's real position is how far the camera must
            // shift. With X 0.5 and Y 0.3, the target ends up centred across and 30% up the view.
            Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(X, Y, point.z));
            Vector3 destination = transform.position + delta;
            // In x-only mode, camera y is held at 0 and followY is ignored.
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(destination.x + followX, 0, destination.z), ref velocity, dampTime);
        }
        else if (yy == true && target)
        {
            Vector3 point = GetComponent<Camera>().WorldToViewportPoint(target.position);
            Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(X, Y, point.z));
            Vector3 destination = transform.position + delta;
            // In y-only mode, camera x is held at followX.
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(0 + followX, destination.y, destination.z), ref velocity, dampTime);

        }
        else if (target)
        {
            Vector3 point = GetComponent<Camera>().WorldToViewportPoint(target.position);
            Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(X, Y, point.z));
            Vector3 destination = transform.position + delta;
            transform.position = Vector3.SmoothDamp(transform.position, new Vector3(destination.x + followX, destination.y + followY, destination.z), ref velocity, dampTime);

        }



    }
}
