using UnityEngine;

public class spawn_one : MonoBehaviour
{
 
    public GameObject obj;


    GameObject start_obj;
    
   
    // Use this for initialization
    void Start()
    {
        
    }
  
  
    // Update is called once per frame
    void Update()
    {
        if (!start_obj == true)
        {
            start_obj = Instantiate(obj, transform.position, Quaternion.identity) as GameObject;

        }

    }
}
