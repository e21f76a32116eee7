/*
 * Runs the result, game-over and pause screens. setMessage stores a screen ID and sets
 * Time.timeScale to 0. From then on, LateUpdate redraws the chosen screen every frame and reads
 * input. On a clear, the score from setScore is graded against rankScore, compared with the saved
 * best time, and saved under keys built from the scene name. Each way out is a coroutine that
 * restores timeScale, waits briefly and loads a scene. Leaving the pause screen sends setOn back
 * to the stage script.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class resultChecker : MonoBehaviour {

    AudioSource audioSource;
    public AudioClip sound01;
    public AudioClip sound02;

    public Text result;
    public Text newRecord;
    public Text timeScore;
    public Text rank;
    public Text rankS;
    public Text nextArea;
    public Text toZ;
    public Text toS;

    //ondemand
    public float[] rankScore;

    //20150213
    public bool last;
    /// <summary>
    /// Screen chosen by setMessage. LateUpdate switches on it.
    /// </summary>
    private string ID ;
    /// <summary>
    /// Set by setMessage and cleared by every exit coroutine. While it is false, LateUpdate draws
    /// nothing.
    /// </summary>
    private bool on = false;
    private float highscore;
    private float score;
    private string rank_now;



	// Use this for initialization
	void Start () {

        audioSource = gameObject.GetComponent<AudioSource>();

        // A stored time of 0 means no clear yet, and toResult treats that case as a first record.
        highscore = PlayerPrefs.GetFloat(Application.loadedLevelName, 0);
        string rank_high = PlayerPrefs.GetString("rank_" + Application.loadedLevelName, "G");

        //for dobber
        Debug.Log("rank is " + rank_high);


    }


    //25x
    double screenTimer;
    /// <summary>
    /// LateUpdate keeps running while timeScale is 0. Time.deltaTime would be 0 here, so
    /// screenTimer adds GARNETORTimer.Instance.deltaTime instead, and it holds back input on the
    /// result and game-over screens for the first second.
    /// </summary>
    void LateUpdate()
    {

        if (on)
        {
            //nagaosuto switch on time stop time is strange yo

            screenTimer += GARNETORTimer.Instance.deltaTime;

            // An unknown ID, including the empty one set by toPouseFalse, only logs.
            switch (ID)
            {

                case "RESULT":
                    toResult();
                    break;

                case "GAMEOVER":
                    toGameover();
                    break;

                case "POUSE":
                    Debug.Log("pouse");
                    toPouse();
                    break;

                default:
                    //dafaruto
                    Debug.Log("def");
                    break;

            }

        }

    }

    //playerdayo
    public void setScore(float scoreA)
    {
        Debug.Log("set on the score" + score);
        score = scoreA;
    }

    //ID is 
    public string next_stage;


    public void setMessage(string fromID)
    {

        // Storing the ID, setting on and restarting screenTimer is enough. The screen itself is
        // drawn on the next LateUpdate.
        ID = fromID;
        on = true;
        screenTimer = 0;
        //ukkarg..
        Time.timeScale = 0;


    }

    //20150302 max

    string getTimescore(float f)
    {
        // Same formatting as BlockCheck.getTimescore: 75.34 gives "1:15.3", 65.06 gives "1:05.1" and
        // 42.06 gives "42.1".
        f = Mathf.Round(f * 10) / 10;
        float minute = f / 60;
        minute = Mathf.Floor(minute);

        float second = f % 60;
        second = Mathf.Round(second * 10) / 10;

        string result;

        if (minute >= 1)
        {
            result = minute + ":" + second.ToString("00.#");
        }
        else
        {
            result = second.ToString();
        }

        return result;
    }

    //rank ipdate 
    void rank_up(Text tex, float n)
    {
        // Trace with limits 60,50,40,35,30,25,20,15 and n=33: indices 0 to 3 are above 33, so the
        // grade moves from E to B and stays at B. With n=70, index 0 fails and 70>60, so the grade
        // is F and the loop stops.
        for (int i = 0; i < rankScore.Length; i++)
        {
            if(n < rankScore[i])
            {
                switch (i)
                {
                    case 0:
                        rank_now = "E";
                        tex.text = "E";
                        tex.fontSize = 14;
                        tex.color = Color.blue;
                        break;
                    case 1:
                        rank_now = "D";
                        tex.text = "D";
                        tex.color = Color.cyan;
                        tex.fontSize = 28;
                        break;
                    case 2:
                        rank_now = "C";
                        tex.text = "C";
                        tex.color = Color.green;
                        tex.fontSize = 28;
                        break;
                    case 3:
                        rank_now = "B";
                        tex.text = "B";
                        tex.color = Color.green;
                        tex.fontSize = 28;
                        break;
                    case 4:
                        rank_now = "A";
                        tex.text = "A";
                        tex.color = Color.magenta;
                        tex.fontSize = 28;
                        break;
                    case 5:
                        rank_now = "A+";
                        tex.text = "A+";
                        tex.color = Color.red;
                        tex.fontSize = 36;
                        break;
                    case 6:
                        rank_now = "A++";
                        tex.text = "A++";
                        tex.color = Color.red;
                        tex.fontSize = 36;
                        break;
                    case 7:
                        rank_now = "S";
                        tex.text = "S";
                        tex.color = Color.yellow;
                        tex.fontSize = 48;
                        break;
                    default:
                        rank_now = "F";
                        tex.text = "F";
                        tex.fontSize = 14;
                        tex.color = Color.gray;
                        break;

                }
                


            }
            else if (n > rankScore[0]) //dame critical...
            {
                rank_now = "F";
                tex.text = "F";
                tex.fontSize = 14;
                tex.color = Color.gray;
                break;
            }
            
        }
    }



    private void toResult()
    {
        result.text = "STAGE CLEAR";

        // The grade is worked out first so that rank_now is set before it is saved below.
        rank_up(rankS, score);

        //clearred...
        if (highscore == 0)
        {
            // toResult runs every frame, so checking the label's text means the fanfare plays only
            // once.
            if (newRecord.text != "new record!!")
            {
                audioSource.PlayOneShot(sound02);
            }
            newRecord.text = "new record!!";
            timeScore.text = getTimescore(score);
            PlayerPrefs.SetFloat(Application.loadedLevelName, score);
            PlayerPrefs.SetString("rank_" + Application.loadedLevelName, rank_now);
        }
        else if (score < highscore)
        {
            if (newRecord.text != "new record!!")
            {
                audioSource.PlayOneShot(sound02);
            }
            newRecord.text = "new record!!";
            // Shows the old best, then the new time.
            timeScore.text = getTimescore(highscore) + " -> " + getTimescore(score);
            PlayerPrefs.SetFloat(Application.loadedLevelName, score);
            PlayerPrefs.SetString("rank_" + Application.loadedLevelName, rank_now);
        }
        else
        {
            // A time equal to or slower than the best is not saved. The best is shown with the new
            // time after the arrow.
            if (newRecord.text != "Not update")
            {
                audioSource.PlayOneShot(sound01);
            }
            newRecord.text = "Not update";
            timeScore.text = getTimescore(highscore) + " <- " + getTimescore(score);
        }

        //moto rank shori

        rank.text = "Rank";

        nextArea.text = "Let's Go To Next Aria";
        toZ.text = "Z to NEXT";
        toS.text = "SPACE to TITLE";


        //sousa
        //timer is playerAs eart
        //for dobber
        Debug.Log("score is " + score);
        //time deltaze x2
        if (screenTimer > 1)
        {
            // Z goes to the next stage unless last is set, X retries and the pause button goes to
            // the title. None of them work until screenTimer passes 1.
            if (Input.GetButtonDown("z") && !last)
            {
                //coloutin
                StartCoroutine("toNext");
            }
            else if (Input.GetButtonDown("x"))
            {
                StartCoroutine("toRetry");
            }
            else if (Input.GetButtonDown("pouse"))
            {
                StartCoroutine("toTitle");
            }
        }
    }

    private void toGameover()
    {
        result.text = "GameOver";
        newRecord.text = string.Empty;
        if (highscore == 0)
        {
            timeScore.text = "Still not clear";
        }
        else
        {
            timeScore.text = "record is " + getTimescore(highscore);
        }
        rank.text = string.Empty;
        rankS.text = "F";
        nextArea.text = "Let's RETRY this Area";
        toZ.text = string.Empty;

        // The same one-second hold as on the result screen. Here Z retries instead of going to the
        // next stage.
        if (screenTimer > 1)
        {
            if (Input.GetButtonDown("z"))
            {
                StartCoroutine("toRetry");
            }
            else if (Input.GetButtonDown("pouse"))
            {
                StartCoroutine("toTitle");
            }
        }
    }




    private void toPouse()
    {
        Time.timeScale = 0;
        result.text = "POUSE";
        newRecord.text = string.Empty;
        if (highscore == 0)
        {
            timeScore.text = "Still not clear";
        }
        else
        {
            timeScore.text = "record is " + getTimescore(highscore);
        }
        rank.text = string.Empty;
        rankS.text = string.Empty;
        nextArea.text = "Time stop Now";
        toZ.text = "Z to Title";
        toS.text = "SPACE to GO";


        // No screenTimer hold here. BlockCheck opens the pause on button release, and GetButtonDown
        // needs a new press, so the same press cannot close it again.
        if (Input.GetButtonDown("z"))
        {
            StartCoroutine("toTitle");
        }
        else if (Input.GetButtonDown("x"))
        {
            StartCoroutine("toRetry");
        }
        else if (Input.GetButtonDown("pouse"))
        {
            StartCoroutine("toPouseFalse");
        }
    }



    //kouseisyori


    IEnumerator toTitle()
    {
        // on is cleared first so LateUpdate stops redrawing and starting coroutines during the
        // wait. timeScale goes back to 1 before WaitForSeconds, because that scaled wait would
        // never end at 0.
        audioSource.PlayOneShot(sound01);
        on = false;
        Time.timeScale = 1;
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("title");
    }

    IEnumerator toRetry()
    {
        audioSource.PlayOneShot(sound01);
        Debug.Log("retry off");
        on = false;
        Time.timeScale = 1;
        Debug.Log("retry off");
        yield return new WaitForSeconds(0.5f);
        Debug.Log("retry off");
        Application.LoadLevel(Application.loadedLevel);
    }

    //20150212
    //rasuto to next erabi houhou kangae..........
    IEnumerator toNext()
    {

        audioSource.PlayOneShot(sound01);
        on = false;
        Time.timeScale = 1;
        //20150302
        // The number after the first six characters is parsed and raised by one, so "Stage_4"
        // loads "Stage_5". int.Parse throws if that part is not digits.
        int i = int.Parse(Application.loadedLevelName.Substring(6));
        i++;

        Debug.Log("Stage_" + i);
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Stage_" + i);
    }

    IEnumerator toPouseFalse()
    {

        // Once play resumes, after 0.2 seconds setOn on this GameObject hides the result object
        // and re-arms the pause button.
        ID = string.Empty;
        on = false;
        Time.timeScale = 1;
        yield return new WaitForSeconds(0.2f);
        SendMessage("setOn");
    }


}
