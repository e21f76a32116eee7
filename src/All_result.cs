/*
 * Reads each stage's saved best time and rank from PlayerPrefs, lists them in a grid of Text
 * columns, and ranks the summed time against the rankScore thresholds. Start does the whole pass:
 * it loads the records, hands the running total to rankWrite, then formats each stage line through
 * hyouji. hyouji also spawns the obj prefab for S and A++ stages. Lower totals earn better ranks.
 */
using UnityEngine;
using UnityEngine.UI;


public class All_result : MonoBehaviour
{
    public Text[] result_text;
    public int result_row;
    public Text rank_text;
    public Text rank_score_text;
    public float[] rankScore;
    public int full_stage;

    public float[] record;
    float all_record;
    public string[] rank;
    public string highscore_pref = "Stage_";
    public string rank_pref= "rank_Stage_";
    public GameObject obj;
 
    
    void Start()
    { 
        record = new float[full_stage];
        rank = new string[full_stage];
        for (int i = 0; i < full_stage; i++)
        {
            Debug.Log(highscore_pref + (i + 1));
            // Keys are 1-based, such as "Stage_1". A stage with no saved time counts as 3000 and
            // one with no saved rank as "G", so unplayed stages still add 3000 each to the total.
            record[i] = PlayerPrefs.GetFloat(highscore_pref + (i + 1), 3000f);
            rank[i] = PlayerPrefs.GetString(rank_pref + (i + 1), "G");
            all_record += record[i];
            // Each call overwrites the label, so what stays on screen is the rank for the total
            // over all full_stage stages.
            rankWrite(all_record);
        }


        for (int i = 0; i < result_text.Length; i++)
        {
            // Each Text holds result_row consecutive stages. With result_row 5, column i = 1 and
            // row j = 2 give stage 8.
            for (int j = 0; j < result_row; j++)
            {
                // マップの種類数までだったら実行
                if ((j + 1 + (i * result_row)) <= full_stage)
                {
                    // area * result_text   
                    int stage = j + 1 + (i * result_row);

                    result_text[i].text += stage + "  " + hyouji(record[stage - 1], rank[stage - 1]) + "\r\n";

                }
            }
        }
     

    }
    void Update()
    {
        
    }


    /// <summary>
    /// The loop does not stop on a match. With thresholds listed from largest to smallest, the last
    /// one the total is below picks the label: rankScore {100, 80, 60} with n = 70 sets E, then D,
    /// then nothing, leaving D. A total above rankScore[0] sets F and stops at once.
    /// </summary>
    void rankWrite(float n)
        {
        rank_score_text .text  = "All records Score " + n;


        for (int i = 0; i < rankScore.Length; i ++)
        {
            if (n < rankScore[i])
            {
                switch (i)
                {
                    case 0:
                        rank_text.text = "E";
                        rank_text.fontSize = 14;
                        rank_text.color = Color.blue;
                        break;
                    case 1:
                        rank_text.text = "D";
                        rank_text.color = Color.cyan;
                        rank_text .fontSize = 28;
                        break;
                    case 2:
                        rank_text.text = "C";
                        rank_text.color = Color.green;
                        rank_text.fontSize = 28;
                        break;
                    case 3:
                        rank_text.text = "B";
                        rank_text.color = Color.green;
                        rank_text.fontSize = 28;
                        break;
                    case 4:
                        rank_text.text = "A";
                        rank_text.color = Color.magenta;
                        rank_text.fontSize = 28;
                        break;

                    case 5:
                        rank_text.text = "A+";
                        rank_text.color = Color.red;
                        rank_text.fontSize = 36;
                        break;
                    case 6:
                        rank_text.text = "A++";
                        rank_text.color = Color.red;
                        rank_text.fontSize = 36;
                        break;
                    case 7:
                        rank_text.text = "S";
                        rank_text.color = Color.yellow;
                        rank_text.fontSize = 48;
                        break;
                    default:
                        rank_text.text = "F";
                        rank_text.fontSize = 14;
                        break;





                }
            }
            else if (n > rankScore[0])
            {
                rank_text.text = "F";
                rank_text.fontSize = 14;
                rank_text.color = Color.gray;
                break;
            }


        }

        

    }



    

    /// <summary>
    /// Rounds to tenths first, so 125.36 becomes 125.4, giving fmin 2 and fsec 5.4, printed as
    /// "2:05.4 A". A whole second such as 5.0 prints as "05". Rank "G" shows a placeholder instead
    /// of the time.
    /// </summary>
    string hyouji(float f, string r)
    {
        string hty;
        f = Mathf.Round(f * 10) / 10;
        float fmin = f / 60;
        fmin = Mathf.Floor(fmin);
        float fsec = f % 60;
        fsec = Mathf.Round(fsec * 10) / 10;
        if (r == "G")
        {
            hty = "X:XX.X NO RANK";
        }
        else
        {
            if (fmin >= 1)
            {
                hty = fmin + ":" + fsec.ToString("00.#") + " " + r;
            }
            else
            {
                hty = "0:" + fsec.ToString("00.#") + " " + r;
            }
        }



        // This runs once per listed stage, so each S or A++ stage spawns its own obj instance.
        if ((r == "S")||(r =="A++"))
        {

            spawn_ballon();

          
        }




        return hty;
      

    }

    void spawn_ballon()
    {

        Instantiate(obj, new Vector2(0, 0.5f), Quaternion.identity);



    }

}
