/*
 * Runs one stage attempt. Each frame it checks which red blocks are hanging from the player's
 * hands and adds up how long each one has been held. A block counts as caught once it has been
 * held longer than catchScore, and the elapsed time is shown on screen the whole time. Start reads
 * the saved best time and rank for the current scene, then uses SendMessage to pass the player and
 * the block array to setPlayer and setBlock on components of this same GameObject. When every
 * block is caught, or the pause button is released, it shows the result children and sends
 * setMessage. On a clear it also sends setScore. setOn undoes a pause.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BlockCheck : MonoBehaviour {


    AudioSource audioSource;
    public AudioClip sound01;
    public AudioClip sound02;

    public bool random;
    private int caughtCount = 0;
    public float catchScore = 0.5f;
    /// <summary>
    /// One hold timer per block, at the same index as block. It is filled in Start, before Update
    /// first reads it.
    /// </summary>
    private List<float> catchtime = new List<float>();
    public GameObject[] block;
    public GameObject player;
    public Sprite before;
    public Sprite after;


    float highscore = 0;
    float score;
    float time;
    public Text stageText;
    public Text blockText;
    public Text messageText;
    public Text scoreText;
    public Text highscoText;
    private bool resultOpen = false;

    private int junban = 0;


	// Use this for initialization
	void Start () {

        audioSource = gameObject.GetComponent<AudioSource>();
   
        //20150119e
        for (int i = 0; i < block.Length; i++)
        {
            // Each timer starts at 1, not 0. A block that is away from the hands is reset to 0 on
            // the first check. A block already held on the first frame passes the default
            // catchScore of 0.5 at once.
            catchtime.Add(1f);
        }

        //stage name

        string stage = Application.loadedLevelName.Substring(6);
        // The stage name is the scene name with its first six characters cut off, so "Stage_3"
        // shows as "3".
        Debug.Log(stage + " is stagename");
        //20150116
        //hard copy.............
        //6 = "Stage_".length

        stageText.text = stage;
        // The best time and rank are read with scene-name keys, the same keys resultChecker
        // writes. A rank of "G" is the default for a stage never cleared, so the best time shows
        // as NONE.
        highscore = PlayerPrefs.GetFloat(Application.loadedLevelName);
        if ("G" == PlayerPrefs.GetString("rank_" + Application.loadedLevelName, "G"))
        {
            highscoText.text = "NONE";
        }
        else
        {
            highscoText.text = getTimescore(highscore);
        }
       
        // In ordered mode only block[0] gets the before sprite here. not_random_var gives each
        // later block its sprite when junban reaches it. In any-order mode every block is marked
        // at once.
        if (!random)
        {
            //kakuho
            SpriteRenderer sr = block[0].GetComponent<SpriteRenderer>();
            sr.sprite = before;
            messageText.text = "すべてのあかブロックを\r\nじゅんばんにつかめ";
        }
        else
        {
            for (int i = 0; i < block.Length; i++)
            {
                SpriteRenderer sr = block[i].GetComponent<SpriteRenderer>();
                sr.sprite = before;
            }
            
            messageText.text = "すべてのあかブロックを\r\nつかめ";



        }

        // Draws the ×/○ row once, before anything has been caught.
        setBlockscore();

        //zuki
        SendMessage("setPlayer",player);
        // SendMessage calls every component on this GameObject that has a method of that name, so
        // the player and the block array both reach the map's receivers.
        SendMessage("setBlock", block);


	}
	
	// Update is called once per frame
	void Update () {

        // The mode chosen in the Inspector decides which per-frame checker runs.
        if (random)
        {
            random_var();
        }
        else
        {
            not_random_var();
        }

        //timer syuturyoku
        time += Time.deltaTime;
        // time adds Time.deltaTime, so the clock stops while resultChecker holds Time.timeScale at
        // 0.
        scoreText.text = getTimescore(time);

        // resultOpen stops the pause from opening again each frame. It stays set until setOn clears
        // it.
        if (Input.GetButtonUp("pouse") && !resultOpen)
        {
            openResult();
            resultOpen = true;
            SendMessage("setMessage", "POUSE");
            audioSource.PlayOneShot(sound01);

        }


	}

    /// <summary>
    /// Called through SendMessage from resultChecker.toPouseFalse after the game resumes. It
    /// re-arms the pause button and hides the result object.
    /// </summary>
    public void setOn()
    {
        resultOpen = false;
        closeResult();
    }

    public float getScore()
    {
        return time;
    }
    //20150302 max

    string getTimescore(float f)
    {
        // Worked example: 75.34 is first rounded to 75.3, so a second that rounds up to 60 carries
        // into the minute. That gives minute 1 and second 15.3, so the result is "1:15.3". 42.06
        // gives "42.1". Seconds under ten get a leading zero, so 65.06 gives "1:05.1".
        f = Mathf.Round(f * 10) / 10;
        float minute = f / 60;
        minute = Mathf.Floor(minute);

        float second = f % 60;
        second = Mathf.Round(second * 10)/10;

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

    void setBlockscore()
    {
        // The row starts with a space, then has one mark per block in array order: ○ if the block
        // shows the after sprite, × otherwise.
        blockText.text = " ";
        for (int i=0;i<block.Length;i++)
        {
            SpriteRenderer sr = block[i].GetComponent<SpriteRenderer>();
            if (sr.sprite != after)
            {
                blockText.text += "×";
            }
            else
            {
                blockText.text += "○";
            }
        }
    }

    //20150303
    public void openResult()
    {
        // Activates every direct child of this object, which is how the result panel appears.
        foreach (Transform child in transform)
        {
            child.gameObject.SetActive(true);
        }


    }

    //20150303 kaizou
    public void closeResult()
    {
        // GameObject.Find returns only active objects, so "result" has to be active when this is
        // called.
        GameObject.Find("result").SetActive(false);

    }
    //20150303 owari


    void toresult()
    {
  

    }

    /// <summary>
    /// Checks every block each frame. A block counts as held when its DistanceJoint2D's
    /// connectedBody is named hand_left or hand_right.
    /// </summary>
    void random_var()
    {

        //20150119 max
        for (int i = 0; i < block.Length; i++)
        {


            DistanceJoint2D distJoint = block[i].GetComponent<DistanceJoint2D>();
            if (distJoint.connectedBody.name == "hand_left" || distJoint.connectedBody.name == "hand_right")
            {
                SpriteRenderer sr = block[i].GetComponent<SpriteRenderer>();

                //zikanwokasegu..
                catchtime[i] += Time.deltaTime;

                //20150213
                if (catchtime[i] > catchScore)//zikanre
                {
                    // Both checks run before the sprite is switched below, so they see the old
                    // sprite. caughtCount therefore rises only once per block, even though this
                    // branch runs on every later frame while the block is held.
                    if (sr.sprite != after)
                    {
                        caughtCount++;
                        SendMessage("setBlockChange", i);//20150302

                    }
                    if (sr.sprite != after)
                    {

                        audioSource = gameObject.GetComponent<AudioSource>();
                        audioSource.PlayOneShot(audioSource.clip);
                    }

                    sr.sprite = after;
                    setBlockscore();
                }

            }
            else
            {
                // Letting go resets the timer, so the hold has to be unbroken for more than
                // catchScore seconds.
                catchtime[i] = 0;
            }
        }

        // Clear happens when every block has been counted once. For example, 4 blocks need
        // caughtCount to reach 4.
        if (caughtCount == block.Length && !resultOpen)
        {
            openResult();
            resultOpen = true;
            SendMessage("setScore", time);
            SendMessage("setMessage", "RESULT");

        }

    }



    /// <summary>
    /// Only block[junban] is watched. Grabbing any other block does nothing until junban reaches
    /// it.
    /// </summary>
    void not_random_var()
    {


        if (junban < block.Length)
        {
            DistanceJoint2D distJoint = block[junban].GetComponent<DistanceJoint2D>();
            SpriteRenderer sr = block[junban].GetComponent<SpriteRenderer>();
            sr.sprite = before;

            if (distJoint.connectedBody.name == "hand_left" || distJoint.connectedBody.name == "hand_right")
            {


                //zikanwokasegu..
                catchtime[junban] += Time.deltaTime;

                //20150213
                if (catchtime[junban] > catchScore)//zikanre
                {
                    if (sr.sprite != after)
                    {

                        audioSource = gameObject.GetComponent<AudioSource>();
                        audioSource.PlayOneShot(audioSource.clip);
                    }

                    sr.sprite = after;
 
                    setBlockscore();
                    // The map gets the index before junban moves on to the next block.
                    SendMessage("setBlockChange", junban);
                    junban++;

                }

            }
            else
            {
                catchtime[junban] = 0;
            }



        }
        else if(junban+1 >= block.Length && !resultOpen)
        {
            // Reached once junban has gone past the last index. With 3 blocks, junban becomes 3
            // after the third catch.
            openResult();
            resultOpen = true;
            SendMessage("setScore", time);
            SendMessage("setMessage", "RESULT");
        }
    }



}
