/*
 * Types out entries from a text asset in Resources, one character at a time. Every mes_spd seconds
 * Update calls setMes. setMes reloads the asset named mes, splits it into entries and adds the
 * next character to message. After a full entry it waits, clears the text and moves on to the next
 * entry, going back to the first after the last.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_mes : MonoBehaviour {


    public Text message;
    public string mes;
    public float mes_spd;

    private int mes_char = 0;
    private int mes_entry = 0;
    private string mes_now;
    private int num;

    private string entry;
    private float timer;
    private float entry_wait;
    private int mes_file = 1;



    public string[] txtArray;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {

        timer += Time.deltaTime;

        if (mes_spd < timer)
        {
            setMes();
        }



    }

    void setMes()
    {
        TextAsset t = Resources.Load(mes) as TextAsset;
        // ";\n" is first turned into ";", then the text is split on ';'. So "A;\nB;" becomes
        // "A;B;" and splits into "A", "B" and an empty last entry.
        txtArray = t.text.Replace(";\n", ";").Split(";\n"[0]);

        if (mes_entry >= txtArray.Length)
        {
            //soutaisenn
        }
        else if (mes_entry < txtArray.Length)
        {

            entry = txtArray[mes_entry];


            if (mes_char >= entry.Length)
            {

                // Each call adds only one frame's delta, and calls come every mes_spd seconds.
                // With mes_spd 0.1 at 60 fps, about 30 calls, or 3 seconds, pass before the next
                // entry.
                entry_wait += Time.deltaTime;

                //it sitzure
                if (entry_wait > mes_spd*5)
                {
                    entry_wait = 0;
                    mes_char = 0;
                    mes_entry++;

                    if (mes_entry == txtArray.Length)
                    {
                        //sigot tuguno gamenheno filechange

                        mes_entry = 0;
                    }
                    message.text = string.Empty;
                }

            }
            else
            {

                message.text += entry[mes_char];
                mes_char++;
            }
            // The timer is reset only when an entry exists, so setMes keeps being called every
            // frame once past the end.
            timer = 0;
        }
    }
}
