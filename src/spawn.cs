/*
 * Creates prefabs from obj at this object's position. With one set, it keeps a single instance and
 * creates the next prefab in order once that instance is gone. Otherwise it starts Spawn every
 * rimit1 seconds, which creates each prefab in turn, rimit2 seconds apart.
 */
using UnityEngine;
using System.Collections; 

public class spawn : MonoBehaviour
{
    public bool one;
    public GameObject[] obj;
    //time rimit
    public float rimit1;
    //wait rimit
    public float rimit2;
    public GameObject obj_sp;
    /// <summary>
    /// Starts at -1 so the first spawn uses index 0; after the last prefab it wraps back to 0.
    /// </summary>
    int sp_num = -1;
    float time1;

    // Use this for initialization
    void Start()
    {

    }

   
    void FixedUpdate()
    {
        // A destroyed GameObject compares as null in Unity, so this check also fires after obj_sp
        // is destroyed.
        if (!obj_sp == true && one == true)
        {
            sp_num++;
            if (sp_num == obj.Length)
            {
                sp_num = 0;
            }
            obj_sp = Instantiate(obj[sp_num], transform.position, Quaternion.identity) as GameObject;
        }
        else
        {
            time1 += Time.deltaTime;
            //制限時間制御
            if (time1 > rimit1)
            {


                StartCoroutine("Spawn");
                time1 = 0;
            }
        }
    }


    IEnumerator Spawn()
    {
        if (!one == true)
        {

            for (int i = 0; i < obj.Length; i++)
            {
                Instantiate(obj[i], transform.position, Quaternion.identity);
                yield return new WaitForSeconds(rimit2);
            }

        }
    }
}
