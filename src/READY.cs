/*
 * Freezes the scene at start by setting Time.timeScale to 0 and counts time with
 * GARNETORTimer.Instance.deltaTime. After rimit it shows "GO" and plays sound01. Because time is
 * then reset, rimit_des is counted from GO; after it, timeScale returns to 1 and this object
 * destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class READY : MonoBehaviour
{
    //サウンドデータを格納
    AudioSource audioSource;

    [SerializeField, Header("サウンド1")]
    public AudioClip sound01;


    public Text go;

    public double rimit; //時間制限

    public double rimit_des;
    double time;

    bool on;

            
    // Use this for initialization
    void Start()
    {
        //AudioSourceコンポーネントを取得
        audioSource = gameObject.GetComponent<AudioSource>();
        Time.timeScale = 0;

    }

    // Update is called once per frame
    void Update()
    {
        time += GARNETORTimer.Instance.deltaTime;
        if (time > rimit && on == false)
        {
            go.text = "GO";
            audioSource.PlayOneShot(sound01);
            time = 0;
            on = true;
        }
        else if (time > rimit_des && on == true)
        {
            Time.timeScale = 1;
            Destroy(gameObject);
        }
    }
}
