/*
 * Sets Application.targetFrameRate from fps in Awake and logs a message. WaitForIt logs the same
 * message after 0.8 seconds when run as a coroutine.
 */
using UnityEngine;
using System.Collections; 

public class FPS : MonoBehaviour
{

    //フレームレートの制御値を代入する変数
    public int fps = 60; 

    public int msc;

    public bool mute;

    public bool on;

    // Use this for initialization
    void Start()
    {


    }


	void Awake() 
	{ 
		//シーン中のすべてのオブジェクトのUpdate()関数における制御値をframeRateで割った数値による「1秒間に起動する回数」に設定 
		Application.targetFrameRate = fps;  
        Debug.Log("koukoku_off");

    } 
	 
	void Update () { 
 
	} 


    System.Collections.IEnumerator WaitForIt()
    {
        yield return new WaitForSeconds(0.8f);

        Debug.Log("koukoku_off");
    }



}
