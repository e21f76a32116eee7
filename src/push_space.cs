/*
 * When the "pouse" button is released, plays this object's AudioSource clip, waits one second,
 * activates the children of open_obj, then destroys itself.
 */
using UnityEngine;
using System.Collections; 
 
public class push_space : MonoBehaviour {
	AudioSource audioSource;

	public GameObject open_obj;

	

	// Use this for initialization
	void Start () {
		
	}	 
	// Update is called once per frame
	void Update () { 
		if(Input.GetButtonUp("pouse"))
		{

            StartCoroutine("open_window");
			
		}
          

 
	} 
	System.Collections.IEnumerator open_window ()
	{ 
        audioSource = gameObject.GetComponent<AudioSource>(); 
        audioSource.PlayOneShot(audioSource.clip);
        yield return new WaitForSeconds(1f);
        
        // Only direct children are switched on; open_obj itself is left as it is.
        foreach (Transform child in open_obj.transform)
        {
            child.gameObject.SetActive(true);
        }


        Destroy(gameObject);
        

	}
}
