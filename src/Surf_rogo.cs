/*
 * Fades the sprite in, then loads the scene named by start. The kettei coroutine steps alpha from
 * 0 to 1 by 0.1 every 0.04 s (11 steps), then waits 1.5 s before Application.LoadLevel.
 */
using UnityEngine;
using System.Collections;

public class Surf_rogo : MonoBehaviour
{
    SpriteRenderer renderer;
    public string start = "title";


    // Use this for initialization
    void Start()
    {
        renderer = GetComponent<SpriteRenderer>();
        go();



    }
    public void go()

    {
        Debug.Log("rogo2");
        StartCoroutine("kettei");


    }

    IEnumerator kettei()
    {
        for (float i = 0; i<11; i++)
        {
            float al = i * 0.1f;
            renderer.color = new Color(1f, 1f, 1f, al);
            Debug.Log(al + " rogo4 "+i );
            yield return new WaitForSeconds(0.04f);

        }
        yield return new WaitForSeconds(1.5f);
        Application.LoadLevel(start);

    }
}
