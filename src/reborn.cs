/*
 * Stores the object's position at start. On entering a trigger tagged "kill", it plays its
 * AudioSource clip and moves the object back there.
 */
using UnityEngine;

public class reborn : MonoBehaviour
{
    AudioSource audioSource;
    /// <summary>
    /// The position is kept as a Vector2, so moving back to it also sets z to 0.
    /// </summary>
    Vector2 start;

    // Use this for initialization
    void Start () {
        start = gameObject.transform.position;

        
    }	 
	// Update is called once per frame
	void Update () {
		
	}
 
 
	void OnTriggerEnter2D(Collider2D col) //OnTriggerEnterで物体に触れられたと
	{
		 
        if (col.gameObject.tag == "kill")
        {
            Debug.Log("star t pos = " + start);
            audioSource = gameObject.GetComponent<AudioSource>();
            audioSource.PlayOneShot(audioSource.clip);
            gameObject.transform.position = start;



            



        }


    }
}
