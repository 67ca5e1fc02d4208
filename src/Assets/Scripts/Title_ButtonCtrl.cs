using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Title_ButtonCtrl : MonoBehaviour
{
    /// <summary>
    /// Reads the stage file whose header and rows become the tile background in Start.
    /// </summary>
    private CSVReader csvCB = new CSVReader();

    /// <summary>
    /// Entries 0-3 are per-character idle animation counters; entry 4 is the logo fade-in
    /// countdown.
    /// </summary>
    private int[] anic = new int[5];
    /// <summary>
    /// Horizontal offsets of the two scrolling background layers, each wrapped into its own range.
    /// </summary>
    private float[] scrx = new float[2];
    /// <summary>
    /// Vertical speed of each character; a value below that character's threshold means it is
    /// standing and may jump again.
    /// </summary>
    private float[] vecy = new float[4];
    /// <summary>
    /// Frames left of each character's attack pose; right-click sets 13.
    /// </summary>
    private int[] atkc = new int[4];
    /// <summary>
    /// Frames left of each character's damage pose; middle-click sets 9.
    /// </summary>
    private int[] damc = new int[4];
    private Vector2 tp;
    private Collider2D col;

    public Sprite[] Chr;
    private Transform[] rogoTR = new Transform[8];
    private SpriteRenderer[] rogoSR = new SpriteRenderer[8];
    private Transform[] myTR = new Transform[4];
    /// <summary>
    /// Indices 0-3 are the character bodies and 4-7 are overlays on the matching character, shown
    /// only while attacking.
    /// </summary>
    private SpriteRenderer[] mySR = new SpriteRenderer[8];

    /// <summary>
    /// Static so they outlive this scene; other scripts read them after Start has filled them from
    /// PlayerPrefs.
    /// </summary>
    public static int[ , ] keyconf = new int[2, 9];
    public static int[ , ] padconf = new int[2, 5];
    /// <summary>
    /// Volume levels; sounds play at a base factor times the level, so the default 2 doubles the
    /// base.
    /// </summary>
    public static int bgmvol;
    public static int sevol;

    /// <summary>
    /// -1 while waiting for input; any other value means the page is leaving and pbc counts down.
    /// </summary>
    private int pbn;
    private int pbc;

    private BGParent mainBGP;
    private SoundManager soundM;

    // Start is called before the first frame update
    void Start()
    {
        //Start
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
            // Touch platforms get a tap prompt; all others get a click prompt that also mentions
            // the Enter key.
            GameObject.Find("T_Press").GetComponent<Text>().text = "画面をタップだ！";
        }else{
            GameObject.Find("T_Press").GetComponent<Text>().text = 
                "画面をクリックだ！<size=\"11\">\nＥｎｔｅｒでもＯＫ！\n</size> ";
        }
        // The end year comes from the system clock at run time.
        GameObject.Find("T_Copyright").GetComponent<Text>().text = "(C) BRINOBEX 2020-" + System.DateTime.Now.Year.ToString();

        //Key Configs
        keyconf[0, 0] = PlayerPrefs.GetInt("KeyConfig_0_0", 96);
		// Each setting keeps its stored value and falls back to the listed default only when the
		// key has never been saved.
		keyconf[0, 1] = PlayerPrefs.GetInt("KeyConfig_0_1", 30);
		keyconf[0, 2] = PlayerPrefs.GetInt("KeyConfig_0_2", 62);
		keyconf[0, 3] = PlayerPrefs.GetInt("KeyConfig_0_3", 82);
		keyconf[0, 4] = PlayerPrefs.GetInt("KeyConfig_0_4", 20);
		keyconf[0, 5] = PlayerPrefs.GetInt("KeyConfig_0_5", 99);
		keyconf[0, 6] = PlayerPrefs.GetInt("KeyConfig_0_6", 101);
		keyconf[0, 7] = PlayerPrefs.GetInt("KeyConfig_0_7", 80);
		keyconf[0, 8] = PlayerPrefs.GetInt("KeyConfig_0_8", 85);
		keyconf[1, 0] = PlayerPrefs.GetInt("KeyConfig_1_0", 51);
		keyconf[1, 1] = PlayerPrefs.GetInt("KeyConfig_1_1", 45);
		keyconf[1, 2] = PlayerPrefs.GetInt("KeyConfig_1_2", 47);
		keyconf[1, 3] = PlayerPrefs.GetInt("KeyConfig_1_3", 49);
		keyconf[1, 4] = PlayerPrefs.GetInt("KeyConfig_1_4", 46);
		keyconf[1, 5] = PlayerPrefs.GetInt("KeyConfig_1_5", 44);
		keyconf[1, 6] = PlayerPrefs.GetInt("KeyConfig_1_6", 48);
		keyconf[1, 7] = PlayerPrefs.GetInt("KeyConfig_1_7", 52);
		keyconf[1, 8] = PlayerPrefs.GetInt("KeyConfig_1_8", 50);

        // Pad rows 0 and 1 are saved under the KeyConfig_2 and KeyConfig_3 keys.
        padconf[0, 0] = PlayerPrefs.GetInt("KeyConfig_2_0", 3);
		padconf[0, 1] = PlayerPrefs.GetInt("KeyConfig_2_1", 2);
		padconf[0, 2] = PlayerPrefs.GetInt("KeyConfig_2_2", 5);
		padconf[0, 3] = PlayerPrefs.GetInt("KeyConfig_2_3", 8);
        padconf[0, 4] = PlayerPrefs.GetInt("KeyConfig_2_4", 7);
    	padconf[1, 0] = PlayerPrefs.GetInt("KeyConfig_3_0", 23);
        padconf[1, 1] = PlayerPrefs.GetInt("KeyConfig_3_1", 22);
		padconf[1, 2] = PlayerPrefs.GetInt("KeyConfig_3_2", 25);
		padconf[1, 3] = PlayerPrefs.GetInt("KeyConfig_3_3", 28);
		padconf[1, 4] = PlayerPrefs.GetInt("KeyConfig_3_4", 27);

        //Master Volume
        bgmvol = PlayerPrefs.GetInt("BGMVolume", 2);
        // Both volumes default to level 2 when nothing is saved.
        sevol = PlayerPrefs.GetInt("SEVolume", 2);

        //GetImports
        mainBGP = GameObject.Find("BGParent").GetComponent<BGParent>();

        int i;

        // The eight logo pieces are found by the names Title_0 to Title_7; a missing name makes
        // the lookup fail here.
        for(i = 0; i < 8; i++){
            rogoTR[i] = GameObject.Find("Title_" + i.ToString()).transform;
            rogoSR[i] = GameObject.Find("Title_" + i.ToString()).GetComponent<SpriteRenderer>();
        }

        myTR[0] = GameObject.Find("Sora").transform;
        myTR[1] = GameObject.Find("Rin").transform;
        myTR[2] = GameObject.Find("Sakae").transform;
        myTR[3] = GameObject.Find("Miya").transform;

        mySR[0] = GameObject.Find("Sora").GetComponent<SpriteRenderer>();
        mySR[1] = GameObject.Find("Rin").GetComponent<SpriteRenderer>();
        mySR[2] = GameObject.Find("Sakae").GetComponent<SpriteRenderer>();
        mySR[3] = GameObject.Find("Miya").GetComponent<SpriteRenderer>();
        mySR[4] = GameObject.Find("Sora_W").GetComponent<SpriteRenderer>();
        mySR[5] = GameObject.Find("Rin_W").GetComponent<SpriteRenderer>();
        mySR[6] = GameObject.Find("Sakae_W").GetComponent<SpriteRenderer>();
        mySR[7] = GameObject.Find("Miya_W").GetComponent<SpriteRenderer>();

        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // If music is already playing, it is left running instead of restarting, because the
        // SoundManager is kept across scene loads.
        if(!soundM.bgmCheck()){
            soundM.bgmPlay(0, 0.25f * bgmvol);
        }

        //Chara Initialize

        for(i = 0; i < 4; i++){
            // Staggered start counts (0, 3, 6, 9) keep the four idle animations out of step.
            anic[i] = i * 3;
            // -10 is below every landing threshold, so all four characters start standing.
            vecy[i] = -10;
            atkc[i] = 0;
            damc[i] = 0;
        }
        // The logo takes 90 frames to settle.
        anic[4] = 90;

        //BG Initialize

        scrx[0] = -2.04f;
        // Each layer starts at the top of its wrap range.
        scrx[1] = -2.00f;

        //Page changes
        pbn = -1;
        // Starting at 46 makes the first counting frame hit 45, which triggers the fade-out.
        pbc = 46;

        //Map init
        csvCB.CSVRead("Stages/title");
        // Row 0 holds the width in column 1 and the height in column 2; tile rows follow from row
        // 1.
        int fldw = int.Parse(csvCB.csvDatas[0][1]);
        int fldh = int.Parse(csvCB.csvDatas[0][2]);

        mainBGP.ChangeScr(fldw, fldh, 0);

        // Row index fldh - i reads the file bottom-up, so y = 0 takes the last tile row.
        for(i = 0; i < fldh; i++){
            for(int ix = 0; ix < fldw; ix++){
                // Each tile uses three columns, combined as a*60 + c*12 + b; columns 2, 3, 1 give
                // 2*60 + 1*12 + 3 = 135.
                mainBGP.SetChip(ix, i, 
                    int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][ix * 3]) * 60 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][ix * 3 + 2]) * 12 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][ix * 3 + 1]), 
                    1, 1, 1);
            }
        }

        //Fade init
        FadeChange.isFadeIn = true;

        return;
    }

    // Update is called once per frame
    void Update()
    {
        int i;

        //Charas

        for(i = 0; i < 4; i++){
            // A character moves only while its speed is at or above its landing threshold, the
            // negative of its jump speed.
            if(
                (i == 0 && vecy[0] >= -6.375f) || 
                (i == 1 && vecy[1] >= -5.25f) || 
                (i == 2 && vecy[2] >= -7.171875f) || 
                (i == 3 && vecy[3] >= -5.8125f)){

                myTR[i].position = new Vector3(
                    myTR[i].position.x, myTR[i].position.y + vecy[i] * 0.01f, 0
                );

                // Constant gravity from +v to -v gives speeds that cancel out, so the character
                // lands at its starting height; 6.375 / 0.1875 = 34 steps exactly.
                vecy[i] -= 0.1875f;
                // The landing sound fires on the one frame the speed drops below the threshold;
                // the next frame the move condition fails.
                if((i == 0 && vecy[0] < -6.375f) || 
                    (i == 1 && vecy[1] < -5.25f) || 
                    (i == 3 && vecy[3] < -5.8125f)){
                    
                    soundM.sePlay(9, 0.375f * sevol);
                }
                if(i == 2 && vecy[2] < -7.171875f){
                    soundM.sePlay(11, 0.375f * sevol);
                }
            }
            if(atkc[i] > 0){
                atkc[i]--;
            }
            if(damc[i] > 0){
                damc[i]--;
            }
        }
        // Character 2 gets extra gravity every frame, 0.28125 in total while airborne: 7.171875
        // falls to -7.171875 in 51 steps, again cancelling out.
        vecy[2] -= 0.09375f;

        for(i = 0; i < 4; i++){
            anic[i]++;
        }
        // Characters 0, 1 and 3 loop over 30 frames; character 2 loops over 18.
        if(anic[0] >= 30){
            anic[0] -= 30;
        }
        if(anic[1] >= 30){
            anic[1] -= 30;
        }
        if(anic[2] >= 18){
            anic[2] -= 18;
        }
        if(anic[3] >= 30){
            anic[3] -= 30;
        }

        // The counter is already decremented this frame, so a fresh 13 shows 12-11, then 10-9,
        // then 8-5, then 4-1, each band with its own sprite.
        if(atkc[0] > 10){
            mySR[0].sprite = Chr[7];
            mySR[4].sprite = Chr[47];
        }else if(atkc[0] > 8){
            mySR[0].sprite = Chr[8];
            mySR[4].sprite = Chr[48];
        }else if(atkc[0] > 4){
            mySR[0].sprite = Chr[9];
            mySR[4].sprite = Chr[49];
        }else if(atkc[0] > 0){
            mySR[0].sprite = Chr[9];
            mySR[4].sprite = Chr[50];
        }else{
            // Without an attack, damage wins, then airborne poses (rising, apex within ±0.5625,
            // falling), then the idle cycle.
            if(damc[0] > 0){
                mySR[0].sprite = Chr[10];
            }else if(vecy[0] > 0.5625f){
                mySR[0].sprite = Chr[4];
            }else if(vecy[0] >= -0.5625f){
                mySR[0].sprite = Chr[5];
            }else if(vecy[0] >= -6.375f){
                mySR[0].sprite = Chr[6];
            }else{
                // anic / 5 gives six 5-frame phases, with phases 0 and 2, and 3 and 5, sharing a
                // sprite.
                switch(anic[0] / 5){
                    case 0:     case 2:
                        mySR[0].sprite = Chr[0];    break;
                    case 1:     
                        mySR[0].sprite = Chr[1];    break;
                    case 3:     case 5:
                        mySR[0].sprite = Chr[2];    break;
                    case 4: 
                        mySR[0].sprite = Chr[3];    break;
                }
            }
            // Outside an attack, the overlay is set to Chr[63].
            mySR[4].sprite = Chr[63];
        }

        if(atkc[1] > 10){
            mySR[1].sprite = Chr[18];
            mySR[5].sprite = Chr[51];
        }else if(atkc[1] > 8){
            mySR[1].sprite = Chr[19];
            mySR[5].sprite = Chr[52];
        }else if(atkc[1] > 4){
            mySR[1].sprite = Chr[20];
            mySR[5].sprite = Chr[53];
        }else if(atkc[1] > 0){
            mySR[1].sprite = Chr[20];
            mySR[5].sprite = Chr[54];
        }else{
            if(damc[1] > 0){
                mySR[1].sprite = Chr[21];
            }else if(vecy[1] > 0.5625f){
                mySR[1].sprite = Chr[15];
            }else if(vecy[1] >= -0.5625f){
                mySR[1].sprite = Chr[16];
            }else if(vecy[1] >= -5.25f){
                mySR[1].sprite = Chr[17];
            }else{
                switch(anic[1] / 5){
                    case 0:     case 2:
                        mySR[1].sprite = Chr[11];   break;
                    case 1:     
                        mySR[1].sprite = Chr[12];   break;
                    case 3:     case 5:
                        mySR[1].sprite = Chr[13];   break;
                    case 4:     
                        mySR[1].sprite = Chr[14];   break;
                }
            }
            mySR[5].sprite = Chr[63];
        }

        if(atkc[2] > 10){
            mySR[2].sprite = Chr[32];
            mySR[6].sprite = Chr[55];
        }else if(atkc[2] > 8){
            mySR[2].sprite = Chr[33];
            mySR[6].sprite = Chr[56];
        }else if(atkc[2] > 4){
            mySR[2].sprite = Chr[34];
            mySR[6].sprite = Chr[57];
        }else if(atkc[2] > 0){
            mySR[2].sprite = Chr[34];
            mySR[6].sprite = Chr[58];
        }else{
            if(damc[2] > 0){
                mySR[2].sprite = Chr[35];
            }else if(vecy[2] >= 2.25f){
                mySR[2].sprite = Chr[26];
            }else if(vecy[2] >= 1.125f){
                mySR[2].sprite = Chr[27];
            }else if(vecy[2] >= 0){
                mySR[2].sprite = Chr[28];
            }else if(vecy[2] >= -1.125f){
                mySR[2].sprite = Chr[29];
            }else if(vecy[2] >= -2.25f){
                mySR[2].sprite = Chr[30];
            }else if(vecy[2] >= -7.171875f){
                mySR[2].sprite = Chr[31];
            }else{
                // For character 2, anic / 3 gives six 3-frame phases within its 18-frame loop.
                switch(anic[2] / 3){
                    case 0:     case 2:
                        mySR[2].sprite = Chr[22];   break;
                    case 1:     
                        mySR[2].sprite = Chr[23];   break;
                    case 3:     case 5:
                        mySR[2].sprite = Chr[24];   break;
                    case 4:     
                        mySR[2].sprite = Chr[25];   break;
                }
            }
            mySR[6].sprite = Chr[63];
        }

        if(atkc[3] > 10){
            mySR[3].sprite = Chr[43];
            mySR[7].sprite = Chr[59];
        }else if(atkc[3] > 8){
            mySR[3].sprite = Chr[44];
            mySR[7].sprite = Chr[60];
        }else if(atkc[3] > 4){
            mySR[3].sprite = Chr[45];
            mySR[7].sprite = Chr[61];
        }else if(atkc[3] > 0){
            mySR[3].sprite = Chr[45];
            mySR[7].sprite = Chr[62];
        }else{
            if(damc[3] > 0){
                mySR[3].sprite = Chr[46];
            }else if(vecy[3] > 0.5625f){
                mySR[3].sprite = Chr[40];
            }else if(vecy[3] >= -0.5625f){
                mySR[3].sprite = Chr[41];
            }else if(vecy[3] >= -5.8125f){
                mySR[3].sprite = Chr[42];
            }else{
                // Character 3 pairs its idle phases differently: 0 with 4, and 1 with 3.
                switch(anic[3] / 5){
                    case 0:     case 4:
                        mySR[3].sprite = Chr[36];   break;
                    case 1:     case 3:     
                        mySR[3].sprite = Chr[37];   break;
                    case 2:     
                        mySR[3].sprite = Chr[38];   break;
                    case 5:     
                        mySR[3].sprite = Chr[39];   break;
                }
            }
            mySR[7].sprite = Chr[63];
        }

        //Rogo

        if(anic[4] > 0){
            // Starting at 90, the first frame gives scale 0.01178 and alpha 0.11; at 0 it is scale
            // 0.01 and alpha 1, and the loop then stops.
            anic[4]--;
            for(i = 0; i < 8; i++){
                rogoTR[i].localScale = new Vector3(0.01f + 0.00002f * anic[4], 0.01f + 0.00002f * anic[4], 1);
                rogoSR[i].color = new Color(1f, 1f, 1f, 1 - 0.01f * anic[4]);
            }
        }

        //BG

        scrx[0] -= 0.025f;
        // The near layer wraps by 3.84, staying in (-5.88, -2.04], so the scroll loops without a
        // gap.
        if(scrx[0] <= -5.88f){
            scrx[0] += 3.84f;
        }
        mainBGP.OfsBG(new Vector3(scrx[0], -1.32f, 0));

        // This object itself is the slower far layer, wrapping by 2.68 within (-4.68, -2.00].
        scrx[1] -= 0.00625f;
        if(scrx[1] <= -4.68f){
            scrx[1] += 2.68f;
        }
        transform.position = new Vector3(scrx[1], -1.26f, 0);




        //Key/Touch
        if(pbn == -1){

            //return
            if(Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Joystick1Button0)){
                // Enter or pad button 0 leaves the page at once.
                soundM.sePlay(2, 0.375f * sevol);
                pbn = 0;
                return;
            }

            //click
            if(Input.GetMouseButtonDown(0)){
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // A click on empty space also leaves the page; a click on a collider is read as a
                // character click instead.
                col = Physics2D.OverlapPoint(tp);
                if(col == null){
                    soundM.sePlay(2, 0.375f * sevol);
                    pbn = 0;
                    return;
                }

                // A jump starts only if the character is standing, and the new speed is exactly
                // the magnitude of its landing threshold.
                if(col.gameObject.tag == "Button_0" && vecy[0] < -6.375f){
                    soundM.sePlay(7, 0.375f * sevol);
                    vecy[0] = 6.375f;
                }
                if(col.gameObject.tag == "Button_1" && vecy[1] < -5.25f){
                    soundM.sePlay(7, 0.375f * sevol);
                    vecy[1] = 5.25f;
                }
                if(col.gameObject.tag == "Button_2" && vecy[2] < -7.171875f){
                    soundM.sePlay(10, 0.375f * sevol);
                    vecy[2] = 7.171875f;
                }
                if(col.gameObject.tag == "Button_3" && vecy[3] < -5.8125f){
                    soundM.sePlay(7, 0.375f * sevol);
                    vecy[3] = 5.8125f;
                    return;
                }
            }else if(Input.GetMouseButtonDown(1)){
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                col = Physics2D.OverlapPoint(tp);
                if(col != null){
                    // An attack can restart only once the previous attack counter has run out.
                    if(col.gameObject.tag == "Button_0" && atkc[0] <= 0){
                        soundM.sePlay(13, 0.375f * sevol);
                        atkc[0] = 13;
                    }
                    if(col.gameObject.tag == "Button_1" && atkc[1] <= 0){
                        soundM.sePlay(13, 0.375f * sevol);
                        atkc[1] = 13;
                    }
                    if(col.gameObject.tag == "Button_2" && atkc[2] <= 0){
                        soundM.sePlay(13, 0.375f * sevol);
                        atkc[2] = 13;
                    }
                    if(col.gameObject.tag == "Button_3" && atkc[3] <= 0){
                        soundM.sePlay(13, 0.375f * sevol);
                        atkc[3] = 13;
                        return;
                    }
                }
            }else if(Input.GetMouseButtonDown(2)){
                tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                col = Physics2D.OverlapPoint(tp);
                if(col != null){
                    // Damage likewise waits for the previous damage countdown to finish.
                    if(col.gameObject.tag == "Button_0" && damc[0] <= 0){
                        soundM.sePlay(21, 0.375f * sevol);
                        damc[0] = 9;
                    }
                    if(col.gameObject.tag == "Button_1" && damc[1] <= 0){
                        soundM.sePlay(21, 0.375f * sevol);
                        damc[1] = 9;
                    }
                    if(col.gameObject.tag == "Button_2" && damc[2] <= 0){
                        soundM.sePlay(21, 0.375f * sevol);
                        damc[2] = 9;
                    }
                    if(col.gameObject.tag == "Button_3" && damc[3] <= 0){
                        soundM.sePlay(21, 0.375f * sevol);
                        damc[3] = 9;
                        return;
                    }
                }
            }
        }else{
            //Page changes
            pbc--;
            // The fade-out starts one frame after the input, and the scene loads 45 frames after
            // that.
            if(pbc == 45){
                FadeChange.isFadeOut = true;
                return;
            }
            if(pbc <= 0){
                // The SoundManager is kept through the load so the next scene can keep using it
                // and its music.
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                SceneManager.LoadScene("titlesel");
            }
        }

        return;
    }
}
