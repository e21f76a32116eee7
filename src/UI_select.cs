/*
 * Stage select. Start loads each stage's saved best time and rank, then works out the highest
 * stage that can be chosen. Update moves the selection by one with horizontal input and by ten
 * with vertical input, at most once every rimit seconds, and shows the record of the selected
 * stage. The pause button plays a sound and loads the scene named "Stage_" plus the stage number
 * after 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UI_select : MonoBehaviour {

    AudioSource[] audioSource;
    public AudioClip audioSourceA;
    public AudioClip audioSourceB;

    public int full_stage;
    //20150304
    public int null_score = 1000000;


    float timer = 0;
    public float rimit;
    int stage = 1;
    bool on = false;
    public string highscore_pref = "Stage_";
    public string rank_pref = "rank_Stage_";
    string sceneName ;
    public Text text;
    public Text text_record;
    public float[] record;
    public string[] rank;
    public string[] image_in;

    public int stage_name_rimit = 1;


    // Use this for initialization
    void Start () {

        // Both arrays have full_stage entries, and index i holds stage i+1.
        record = new float[full_stage];
        rank = new string[full_stage];

        audioSource = gameObject.GetComponents<AudioSource>();

        //ok

        for (int i = 0; i < full_stage; i++)
        {
            Debug.Log(highscore_pref + (i + 1));
            record[i] = PlayerPrefs.GetFloat(highscore_pref + (i + 1), null_score);
            rank[i] = PlayerPrefs.GetString(rank_pref + (i + 1), "G");


            if (rank[i] != "G")
            {
                Debug.Log("RIMIT");
                // The limit becomes the stage after the highest ranked one. If stages 1 and 2 are
                // ranked, the limit is 3. If stage 4 is ranked and stage 3 is not, the limit is 5.
                // Clearing every stage gives full_stage+1, which is clamped to full_stage below.
                stage_name_rimit = i+2;
                Debug.Log("to " + i);
            }

        }

        //0ninattebara
        if (stage_name_rimit == 0)
           stage_name_rimit = 1;



        //rimitosu
        if (stage_name_rimit == full_stage + 1)
            stage_name_rimit = full_stage;



        text.text = "← STAGE " + stage + " →";

        hyouji(record[0],rank[0],text_record);
    }
	
	// Update is called once per frame
	void Update () {

        timer += Time.deltaTime;
        float x = Input.GetAxis("Horizontal");
        float y = Input.GetAxis("Vertical");
        text.text = "← STAGE " + stage + " →";
        sceneName = "Stage_" + stage;

        // stage stays between 1 and stage_name_rimit, so stage-1 is a valid index.
        hyouji(record[stage - 1], rank[stage - 1],text_record);

        // on stays true after confirming, so the selection cannot change during the 2-second wait.
        if (timer > rimit && !on)
        {
            Debug.Log("ok");
            if (x > 0)
            {
                stage++;
                if (stage >= stage_name_rimit)
                {
                    stage = stage_name_rimit;
                }
                time_zero();
            }
            else if (x < 0)
            {
                stage--;
                if (stage < 1)
                {
                    stage = 1;
                }
                time_zero();
            }
            else if (y > 0)
            {
                // Example: with a limit of 7, stage 2 goes to 12 and is clamped to 7.
                stage += 10;
                if (stage >=stage_name_rimit)
                {
                    stage = stage_name_rimit;
                }
                else if (stage > full_stage)
                {
                    stage = full_stage;
                }
                time_zero();
            }
            else if (y < 0)
            {
                // Example: stage 3 goes to -7 and is clamped to 1.
                stage -= 10;
                if(stage < 1)
                {
                    stage = 1;
                }
                else if (stage > full_stage)
                {
                    stage = full_stage;
                }
                time_zero();
            }
            else if (Input.GetButtonDown("pouse"))
            {
                // The object needs two AudioSources: index 0 plays the confirm sound and index 1
                // the move sound in time_zero.
                audioSource[0].PlayOneShot(audioSource[0].clip);
                on = true;
                StartCoroutine("to_stage");
                timer = 0;
            }
        }

	
	}


    /// <summary>
    /// Plays the move sound and restarts the move delay, so held input steps once every rimit
    /// seconds.
    /// </summary>
    void time_zero ()
    {
        audioSource[1].PlayOneShot(audioSource[1].clip);
        timer = 0;
    }

    //On is to_stage

    IEnumerator to_stage()
    {
        // sceneName is rebuilt every frame from stage, which is fixed while on is true, so it names
        // the chosen scene.
        yield return new WaitForSeconds(2);
        Application.LoadLevel(sceneName);
    }

    /// <summary>
    /// Example: 83.27 seconds with rank B shows "RECORD TIME 1:23.3 RANK B", and 41 with rank A
    /// shows "RECORD TIME 0:41 RANK A".
    /// </summary>
    void hyouji(float n ,string st,Text t)
    {

        n = Mathf.Round(n * 10) / 10;
        float minute = n / 60;
        minute = Mathf.Floor(minute);

        float second = n % 60;
        second = Mathf.Round(second * 10) / 10;


        //20150304
        if(st == "G")
        {
            t.text = "RECORD TIME X:XX.X NO RANK";
        }
        else if (minute >= 1)
        {
            t.text = "RECORD TIME " + minute + ":" + second.ToString("00.#") + " RANK " + st;
        }
        else
        {
            t.text = "RECORD TIME 0:" + second.ToString("00.#") + " RANK " + st;
        }
    }
}
