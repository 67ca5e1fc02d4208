/*
 * Shows a speaker name and reveals dialogue one character at a time in UI Text objects found in
 * Start, playing a sound for each visible character. StartCT begins a line. Update advances it
 * until every character is shown, then clears talkf and shows the tap prompt if tapf was set.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaTalk : MonoBehaviour
{
    private string tname, tlines;
    private bool tapf;
    public bool talkf;
    private int talkc, talkm;
    private bool skipf;
    KeyCodeSetter configKCS = new KeyCodeSetter();
    Text tnameTX, tlinesTX, ttapTX;
    SoundManager soundM;


    void Start()
    {
        tnameTX = GameObject.Find("Talk_Name").GetComponent<Text>();
        tlinesTX = GameObject.Find("Talk_Lines").GetComponent<Text>();
        ttapTX = GameObject.Find("Talk_Tap").GetComponent<Text>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        talkc = 0;
        talkm = 0;
        skipf = false;
    }

    void Update()
    {
        if (talkf)
        {
            if(skipf)
            {
                tlinesTX.text = tlines;
                talkc = tlines.Length;
            }
            else
            {
                talkm++;
                // Adds one character every four frames. Spaces, full-width spaces and newlines
                // skip the reset and the sound, so the next character follows on the next frame.
                if (talkm >= 4)
                {
                    tlinesTX.text += tlines.Substring(talkc, 1);
                    if(tlines.Substring(talkc,1)!=" " && tlines.Substring(talkc, 1) != "　" && tlines.Substring(talkc, 1) != "\n" )
                    {
                        talkm = 0;
                      if (skipf==false) soundM.sePlay(5, 0.375f* Title_ButtonCtrl.sevol);
                  }
                    talkc += 1;
                }


           }

            // A key press skips only when tapf is set, and the full text appears on the next
            // frame.
            if (tapf && Input.anyKeyDown)
            {
                skipf = true;
            }

            if (tlines.Length == talkc)
            {
                if (tapf) ttapTX.enabled = true;
                talkf = false;
                skipf = false;


            }

        }
    }

    public void StartCT(string name,string lines,bool tapflag)
    {
        tname = name;
        tlines = lines;
        tapf = tapflag;
        talkc = 0;
        talkm = 0;
        talkf = true;
        skipf = false;
        tnameTX.text = tname;
        tlinesTX.text = "";
        ttapTX.enabled = false;
    }

    public void ResetCT()
    {
        tnameTX.text = "";
        tlinesTX.text = "";
        ttapTX.enabled = false;
    }

}
