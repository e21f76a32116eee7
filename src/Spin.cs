using UnityEngine;

public class Spin : MonoBehaviour
{
    public float spd;
	// Use this for initialization
	void Start () {
		
	}	 
	// Update is called once per frame
	void Update () {
        transform.Rotate(0, 0, spd);
    }
}
