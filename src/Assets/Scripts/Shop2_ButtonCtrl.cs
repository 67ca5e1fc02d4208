/*
 * Runs the shop scene: Start caches scene objects, fills the HUD from the static Game_WarpJudge
 * state (party, life, level, points, equipment) and shows the current zone's three item slots,
 * then starts a fade-in. Update is a frame-counted state machine driven by talkn and the two talkf
 * flags. The party walks in, the master's lines advance on a key press, and then the menu opens.
 * Buying an item takes the points, plays a drop animation, writes the item into Game_WarpJudge and
 * reopens the menu. The leave button plays a farewell line, a walk-out and a fade-out, then loads
 * the "map" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Sprite frames for every character come from Chr at anil value times 7 plus an offset. Offset 0
/// is the resting frame, 1 is shown while the eye counter is below 3, 2 is shown while the
/// speaker's mouth counter is 10 or more, and 3 to 6 are the walk cycle.
/// </summary>
public class Shop2_ButtonCtrl : MonoBehaviour
{
    /// <summary>
    /// Stock table, one row per Map_ButtonCtrl.zone (10 rows, so zone must be 0 to 9). Each row
    /// holds three indices into b_iname and b_icost, and -1 marks an empty slot that is hidden in
    /// both Start and the menu.
    /// </summary>
    public static int[,] b_ilist = {{0,9,-1},
                                    {0,3,6},
                                    {0,4,6},
                                    {1,3,7},
                                    {2,4,10},
                                    {2,5,8},
                                    {0,3,6},
                                    {1,7,11},
                                    {1,12,-1},
                                    {2,5,8}};
    /// <summary>
    /// Display names indexed by item number 0 to 12. They are combined with b_icost to form the
    /// menu button text.
    /// </summary>
    public static string[] b_iname = {"紅茶(銅)",
                                      "紅茶(銀)",
                                      "紅茶(金)",
                                      "合羽(銅)",
                                      "合羽(銀)",
                                      "合羽(金)",
                                      "ジャンプ台(銅)",
                                      "ジャンプ台(銀)",
                                      "ジャンプ台(金)",
                                      "腕時計",
                                      "ウルトラカード",
                                      "闇のグローブ",
                                      "通信機"};
    /// <summary>
    /// Prices indexed by item number, parallel to b_iname. A slot is enabled once points reach 80%
    /// of this value, and buying clamps the balance at zero.
    /// </summary>
    public static int[]   b_icost = {50,130,250,
                                    90,260,390,
                                    140,300,450,
                                    460,850,1700,2400};
    
    /// <summary>
    /// Menu slot (0 to 2) of the item being bought. The delivery step at walkc 89 reads it to
    /// decide what to grant.
    /// </summary>
    int buyn;
    /// <summary>
    /// Dialogue state. 0 to 3 are intro lines, 10 is the returning-visitor line, 4 and 11 open the
    /// menu, 20 is the purchase animation, 30 is the farewell and 31 leaves the scene.
    /// </summary>
    int talkn;
    /// <summary>
    /// Set once the leave sequence has started the fade-out. From then on Update only waits to load
    /// the map scene.
    /// </summary>
    bool scenelf;
    /// <summary>
    /// Index into anil of the character whose mouth animates while talking; 2 is the master and -1
    /// means nobody.
    /// </summary>
    int talkchara;
    /// <summary>
    /// Per menu slot, true only when the last menu build found enough points and no equal-or-better
    /// owned item. Clicks on slots without it just play a sound.
    /// </summary>
    bool[] canbuyf = new bool[3];
    /// <summary>
    /// Element 0 is true while a timed animation (walk-in, walk-out or purchase drop) owns the
    /// frame. Element 1 is true once the line for the current talkn has been started and is waiting
    /// for a key press.
    /// </summary>
    bool[] talkf = new bool[2];
    /// <summary>
    /// Frame counter for the current timed animation. It is reset to 0 when a walk or purchase
    /// ends, so the next animation starts counting from 1.
    /// </summary>
    int walkc;
    /// <summary>
    /// Sprite block numbers for party slot 0, party slot 1 and the master; -1 marks an empty second
    /// party slot.
    /// </summary>
    int[] anil;
    KeyCodeSetter configKCS = new KeyCodeSetter();
    Vector2 tp;
    Collider2D col;
    
    /// <summary>
    /// Per-anil-slot countdowns. When one drops below 3 the alternate eye frame shows; after
    /// passing zero it restarts at 180 to 299.
    /// </summary>
    int[] eyec = new int[3];
    /// <summary>
    /// Per-anil-slot countdowns from 20 to -1. The talking frame shows while the value is 10 or
    /// more, which gives a repeating open/closed cycle of about 21 frames.
    /// </summary>
    int[] mouthc = new int[3];
    
    /// <summary>
    /// Character frames (7 per block) and, from index 60, item icons indexed by item number plus
    /// 60.
    /// </summary>
    public Sprite[] Chr;
    /// <summary>
    /// HUD sprites: life bars and their backs, level badges, the ten digits starting at 24,
    /// equipment icons and, from 40, grade numbers indexed by the stat value minus one.
    /// </summary>
    public Sprite[] txChr;
    Transform[] myTR = new Transform[2];
    SpriteRenderer[] mySR = new SpriteRenderer[2];
    SpriteRenderer maSR;
    
    /// <summary>
    /// The falling item icon shown during the purchase animation.
    /// </summary>
    Transform itfTR;
    SpriteRenderer itfSR;
    
    /// <summary>
    /// Cached before it is deactivated, because GameObject.Find only returns active objects and the
    /// menu is later reopened through this reference.
    /// </summary>
    GameObject menuGO;
    
    /// <summary>
    /// Dialogue box driver. StartCT shows a line and ResetCT clears it; its talkf field gates
    /// advancing by key press.
    /// </summary>
    CharaTalk storydCT;
    
    SoundManager soundM;

    // Start is called before the first frame update
    void Start()
    {
        // Slot 0 and slot 1 party sprites, found by name; both objects must exist even when the
        // second slot is empty.
        for (int i = 0; i < 2; i++) {
            myTR[i] = GameObject.Find("My_" + i).transform;
            mySR[i] = GameObject.Find("My_" + i).GetComponent<SpriteRenderer>();
        }
        maSR = GameObject.Find("Master").GetComponent<SpriteRenderer>();
        itfTR = GameObject.Find("FItem").transform;
        itfSR = GameObject.Find("FItem").GetComponent<SpriteRenderer>();
        menuGO = GameObject.Find("Menu");
        menuGO.SetActive(false);

        storydCT = GameObject.Find("Talk_Back").GetComponent<CharaTalk>();
		
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		// Starts the shop music only if none is playing, so music carried over from the previous
		// scene is not restarted.
		if(!soundM.bgmCheck()) {
            soundM.bgmPlay(2, 0.25f*Title_ButtonCtrl.bgmvol);
        }
        
        // For an empty party slot the HUD pieces are hidden. Otherwise the life bar width is life
        // times 10, and the level badge uses 3 sprites per character, e.g. character 1 at level 2
        // gives txChr[12 + 3 + 2] = txChr[17].
        for (int i = 0; i < 2; i++) {
            if (Game_WarpJudge.mychara[i] == -1) {
                GameObject.Find("Life_" + i).SetActive(false);
                GameObject.Find("LifeB_" + i).SetActive(false);
                GameObject.Find("Lv_" + i + "_NC").SetActive(false);
                GameObject.Find("Lv_" + i).SetActive(false);
            } else {
                GameObject.Find("Life_" + i).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i]];
                GameObject.Find("Life_" + i).GetComponent<SpriteRenderer>().size = new Vector2(Game_WarpJudge.mylife[i] * 10, 16f);
                GameObject.Find("LifeB_" + i).GetComponent<SpriteRenderer>().sprite = txChr[4 + Game_WarpJudge.mychara[i]];
                GameObject.Find("Lv_" + i + "_NC").GetComponent<SpriteRenderer>().sprite = txChr[8 + Game_WarpJudge.mychara[i]];
                GameObject.Find("Lv_" + i).GetComponent<SpriteRenderer>().sprite = txChr[12 + Game_WarpJudge.mychara[i] * 3 + Game_WarpJudge.mylevel[i]];
            }
        }
        
        // Writes the point total as five digit sprites, least significant first. For 1234, slot i
        // shows floor(1234 / 10^i) % 10, giving 4, 3, 2, 1, 0. Totals above 99999 show only their
        // last five digits.
        for (int i = 0; i < 5; i++) {
            GameObject.Find("MPoint_" + i).GetComponent<SpriteRenderer>().sprite = txChr[24 + (Mathf.FloorToInt(Game_WarpJudge.point / Mathf.Pow(10, i)) % 10)];
        }
        
        // Each of the three graded items shows an owned or unowned icon, and when owned a grade
        // sprite at txChr[40 + value - 1]. For example tea 6 shows txChr[45].
        if (Game_WarpJudge.tea > 0) {
            GameObject.Find("Equip_0").GetComponent<SpriteRenderer>().sprite = txChr[34];
            GameObject.Find("Equip_7").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("Equip_7").GetComponent<SpriteRenderer>().sprite = txChr[40 + Game_WarpJudge.tea - 1];
        } else {
            GameObject.Find("Equip_0").GetComponent<SpriteRenderer>().sprite = txChr[37];
            GameObject.Find("Equip_7").GetComponent<SpriteRenderer>().enabled = false;
        }
        if (Game_WarpJudge.coat > 0) {
            GameObject.Find("Equip_1").GetComponent<SpriteRenderer>().sprite = txChr[35];
            GameObject.Find("Equip_8").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("Equip_8").GetComponent<SpriteRenderer>().sprite = txChr[40 + Game_WarpJudge.coat - 1];
        } else {
            GameObject.Find("Equip_1").GetComponent<SpriteRenderer>().sprite = txChr[38];
            GameObject.Find("Equip_8").GetComponent<SpriteRenderer>().enabled = false;
        }
        if (Game_WarpJudge.spring > 0) {
            GameObject.Find("Equip_2").GetComponent<SpriteRenderer>().sprite = txChr[36];
            GameObject.Find("Equip_9").GetComponent<SpriteRenderer>().enabled = true;
            GameObject.Find("Equip_9").GetComponent<SpriteRenderer>().sprite = txChr[40 + Game_WarpJudge.spring - 1];
        } else {
            GameObject.Find("Equip_2").GetComponent<SpriteRenderer>().sprite = txChr[39];
            GameObject.Find("Equip_9").GetComponent<SpriteRenderer>().enabled = false;
        }
        
        // The four single items map equip[0..3] to Equip_3 to Equip_6.
        for (int i = 0; i < 4; i++) {
            GameObject.Find("Equip_" + (i + 3)).GetComponent<SpriteRenderer>().enabled = Game_WarpJudge.equip[i];
        }
        
        // Fills the three shelf icons from this zone's row of b_ilist and hides any slot holding
        // -1.
        for (int i = 0; i < 3; i++) {
            if (b_ilist[Map_ButtonCtrl.zone, i] == -1) {
                GameObject.Find("PItem_" + i).GetComponent<SpriteRenderer>().enabled = false;
            } else {
                GameObject.Find("PItem_" + i).GetComponent<SpriteRenderer>().sprite = Chr[b_ilist[Map_ButtonCtrl.zone, i] + 60];
            }
        }
        
        // Party slot 1 is offset by 4 so its frames come from a separate block, and the master
        // always uses block 8. An empty slot 1 would give 3, so it is forced back to -1.
        anil = new int[]{Game_WarpJudge.mychara[0],Game_WarpJudge.mychara[1]+4,8};
        if (Game_WarpJudge.mychara[1] == -1) {
            anil[1] = -1;
        }
        // Blocks 1 and 5 are raised by 0.02 at start.
        for (int i = 0; i < 2; i++) {
            if (anil[i] == 1 || anil[i] == 5) {
                myTR[i].position = new Vector3(myTR[i].position.x, myTR[i].position.y + 0.02f, 0f);
            }
        }
        
        buyn = 0;
        talkf[0] = true;
        if (Game_WarpJudge.enddemof[25]) {
            talkn = 10;
        } else {
            talkn = 0;
        }
        talkf[1] = false;
        scenelf = false;
        talkchara = -1;
        walkc = -1;
        // The first blinks are spread between 15 and 299 frames so the three characters do not
        // blink together.
        for (int i = 0; i < 3; i++) {
            eyec[i] = Random.Range(15,300);
            mouthc[i] = 20;
        }
        
        // Update does nothing until FadeChange.isFadeIn reads false again.
        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    void Update()
    {
        int i;
        int c = 0;
        
        // Menu mode. Characters only idle and blink here, and a click or select-circle press is
        // turned into a world point and tested against 2D colliders.
        if (menuGO.activeSelf) {
            for (i = 0; i < anil.Length; i++) {
                eyec[i] -= 1;
                if (eyec[i] < 0) {
                    eyec[i] = Random.Range(180,300);
                }
                
                mouthc[i] -= 1;
                if (mouthc[i] < 0) {
                    mouthc[i] = 20;
                }
            }
            for (i = 0; i < 2; i++) {
                if (anil[i] >=0) {
                    if (eyec[i] < 3) {
                        mySR[i].sprite = Chr[anil[i] * 7 + 1];
                    } else {
                        mySR[i].sprite = Chr[anil[i] * 7 + 0];
                    }
                }
            }
            if (anil[2] >= 0) {
                if (eyec[2] < 3) {
                    maSR.sprite = Chr[anil[2] * 7 + 1];
                } else {
                    maSR.sprite = Chr[anil[2] * 7 + 0];
                }
            }
            
            // The mouse is checked first. When only the select circle fired, its position is used
            // instead of the cursor.
            if (Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)) {
                if (Input.GetMouseButtonDown(0)) {
                    tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                } else {
                    tp = SelectCircleCtrl.SelectCirclePosition();
                }
                col = Physics2D.OverlapPoint(tp);
                if (col != null) {
                    // Button_3 leaves. It hides nothing but the menu and sets talkn 30 with
                    // talkf[1] cleared, so the next frame starts the farewell line.
                    if (col.gameObject.tag == "Button_3") {
                        soundM.sePlay(3, 0.375f*Title_ButtonCtrl.sevol);
                        GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = true;
                        menuGO.SetActive(false);
                        talkn = 30;
                        talkf[1] = false;
                    } else {
                        for (i = 0; i < 3; i++) {
                            if (col.gameObject.tag == "Button_" + i) {
                                // A purchase hides the menu and takes the price. For example 45
                                // points with a 50-point item passes the 80% check (40) and leaves
                                // max(0, -5) = 0. It then redraws the digits, places the item icon
                                // and starts the purchase animation (talkn 20).
                                if (canbuyf[i]) {
                                    soundM.sePlay(1, 0.375f*Title_ButtonCtrl.sevol);
                                    buyn = i;
                                    GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = true;
                                    menuGO.SetActive(false);
                                    Game_WarpJudge.point = Mathf.Max(0, Game_WarpJudge.point - b_icost[b_ilist[Map_ButtonCtrl.zone, i]]);
                                    for (int j = 0; j < 5; j++) {
                                        GameObject.Find("MPoint_" + j).GetComponent<SpriteRenderer>().sprite = txChr[24 + (Mathf.FloorToInt(Game_WarpJudge.point / Mathf.Pow(10, j)) % 10)];
                                    }
                                    itfTR.position = new Vector3(-4.5f * 0.1f, 13.2f * 0.1f, 0f);
                                    itfSR.sprite = Chr[b_ilist[Map_ButtonCtrl.zone, i] + 60];
                                    talkn = 20;
                                    talkf[0] = true;
                                    talkf[1] = false;
                                    // The thanks line is started with the final argument false,
                                    // unlike the dialogue lines, and advancing is not waited on:
                                    // the animation ends on its own.
                                    switch (b_ilist[Map_ButtonCtrl.zone, i]) {
                                        case 0:
                                            storydCT.StartCT("ヘキル","赤銅紅茶、あざすっ！！",false);
                                            break;
                                        case 1:
                                            storydCT.StartCT("ヘキル","白銀紅茶、あざすっ！！",false);
                                            break;
                                        case 2:
                                            storydCT.StartCT("ヘキル","黄金紅茶、あざすっ！！",false);
                                            break;
                                        case 3:
                                            storydCT.StartCT("ヘキル","赤銅合羽、あざすっ！！",false);
                                            break;
                                        case 4:
                                            storydCT.StartCT("ヘキル","白銀合羽、あざすっ！！",false);
                                            break;
                                        case 5:
                                            storydCT.StartCT("ヘキル","黄金合羽、あざすっ！！",false);
                                            break;
                                        case 6:
                                            storydCT.StartCT("ヘキル","赤銅跳び台、あざすっ！！",false);
                                            break;
                                        case 7:
                                            storydCT.StartCT("ヘキル","白銀跳び台、あざすっ！！",false);
                                            break;
                                        case 8:
                                            storydCT.StartCT("ヘキル","黄金跳び台、あざすっ！！",false);
                                            break;
                                        case 9:
                                            storydCT.StartCT("ヘキル","腕時計、あざすっ！！",false);
                                            break;
                                        case 10:
                                            storydCT.StartCT("ヘキル","ウルカド、あざすっ！！",false);
                                            break;
                                        case 11:
                                            storydCT.StartCT("ヘキル","闇グローブ、あざすっ！！",false);
                                            break;
                                        case 12:
                                            storydCT.StartCT("ヘキル","通信機、あざすっ！！",false);
                                            break;
                                    }
                                } else {
                                    soundM.sePlay(4, 0.375f*Title_ButtonCtrl.sevol);
                                }
                                // Forces the slot loop to stop after the matching tag.
                                i = 3;
                            }
                        }
                    }
                }
            }
        } else if (!scenelf) {
            // Dialogue mode, entered only after the fade-in finishes and while no scene change is
            // pending.
            if (!FadeChange.isFadeIn) {
                if (talkf[0]) {
                    // Purchase animation. The master talks and the party blinks while walkc counts
                    // frames. Frames 1 to 88 drop the icon 0.02 each, from y 1.32 to -0.44. Frame
                    // 89 plays a sound, returns the icon and grants the item. At frame 120 the
                    // menu is rebuilt through talkn 11.
                    if (talkn == 20) {
                        walkc++;
                        
                        for (i = 0; i < anil.Length; i++) {
                            eyec[i] -= 1;
                            if (eyec[i] < 0) {
                                eyec[i] = Random.Range(180,300);
                            }
                            
                            mouthc[i] -= 1;
                            if (mouthc[i] < 0) {
                                mouthc[i] = 20;
                            }
                        }
                        for (i = 0; i < 2; i++) {
                            if (anil[i] >=0) {
                                if (eyec[i] < 3) {
                                    mySR[i].sprite = Chr[anil[i] * 7 + 1];
                                } else {
                                    mySR[i].sprite = Chr[anil[i] * 7 + 0];
                                }
                            }
                        }
                        if (anil[2] >= 0) {
                            if (mouthc[2] >= 10) {
                                maSR.sprite = Chr[anil[2] * 7 + 2];
                            } else {
                                maSR.sprite = Chr[anil[2] * 7 + 0];
                            }
                        }
                        
                        if (0 < walkc && walkc <= 44*2) {
                            itfTR.position = new Vector3(itfTR.position.x, itfTR.position.y - 0.02f, 0f);
                        } else if (walkc == 44*2+1) {
                            soundM.sePlay(24, 0.375f*Title_ButtonCtrl.sevol);
                            itfTR.position = new Vector3(-4.5f * 0.1f, 13.2f * 0.1f, 0f);
                            switch (b_ilist[Map_ButtonCtrl.zone, buyn]) {
                                case 0:
                                case 1:
                                case 2:
                                    // Tea grades 0, 1 and 2 store 2, 6 and 10. These are the
                                    // thresholds the menu checks, so owning a grade disables it
                                    // and every lower grade.
                                    Game_WarpJudge.tea = b_ilist[Map_ButtonCtrl.zone, buyn] * 4 + 2;
                                    GameObject.Find("Equip_0").GetComponent<SpriteRenderer>().sprite = txChr[34];
                                    GameObject.Find("Equip_7").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("Equip_7").GetComponent<SpriteRenderer>().sprite = txChr[40 + Game_WarpJudge.tea - 1];
                                    break;
                                case 3:
                                case 4:
                                case 5:
                                    // Coat grades store 2, 5 and 8 from (index - 3) * 3 + 2.
                                    Game_WarpJudge.coat = (b_ilist[Map_ButtonCtrl.zone, buyn] - 3) * 3 + 2;
                                    GameObject.Find("Equip_1").GetComponent<SpriteRenderer>().sprite = txChr[35];
                                    GameObject.Find("Equip_8").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("Equip_8").GetComponent<SpriteRenderer>().sprite = txChr[40 + Game_WarpJudge.coat - 1];
                                    break;
                                case 6:
                                case 7:
                                case 8:
                                    // Spring grades store 2, 4 and 6 from (index - 6) * 2 + 2.
                                    Game_WarpJudge.spring = (b_ilist[Map_ButtonCtrl.zone, buyn] - 6) * 2 + 2;
                                    GameObject.Find("Equip_2").GetComponent<SpriteRenderer>().sprite = txChr[36];
                                    GameObject.Find("Equip_9").GetComponent<SpriteRenderer>().enabled = true;
                                    GameObject.Find("Equip_9").GetComponent<SpriteRenderer>().sprite = txChr[40 + Game_WarpJudge.spring - 1];
                                    break;
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                    // Items 9 to 12 set equip[0..3] and show Equip_3 to Equip_6.
                                    Game_WarpJudge.equip[b_ilist[Map_ButtonCtrl.zone, buyn] - 9] = true;
                                    GameObject.Find("Equip_" + (b_ilist[Map_ButtonCtrl.zone, buyn] - 9 + 3)).GetComponent<SpriteRenderer>().enabled = Game_WarpJudge.equip[b_ilist[Map_ButtonCtrl.zone, buyn] - 9];
                                    break;
                            }
                        }
                        
                        if (walkc >= 60*2) {
                            walkc = 0;
                            talkn = 11;
                            talkf[0] = false;
                        }
                    } else {
                        walkc++;

                        // Walk phase. Party members move 0.03 per frame for 40 frames, 1.2 units
                        // in all: rightward when talkn is below 30 (walk-in) and leftward from 30
                        // on (walk-out).
                        if (talkn < 30) {
                            myTR[0].position = new Vector3(myTR[0].position.x + 0.03f, myTR[0].position.y, 0f);
                        } else {
                            myTR[0].position = new Vector3(myTR[0].position.x - 0.03f, myTR[0].position.y, 0f);
                        }
                        // Block 2 uses 3-frame steps over 18 frames with frames 3, 4, 3, 5, 6, 5.
                        // Block 3 uses 5-frame steps over 30 frames with 3, 4, 5, 4, 3, 6. All
                        // others use 5-frame steps with the same pattern as block 2.
                        switch (anil[0]) {
                            case 2:
                                i = (walkc % (9*2)) / 3;
                                switch (i) {
                                    case 0:
                                    case 2:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 3];
                                        break;
                                    case 1:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 4];
                                        break;
                                    case 3:
                                    case 5:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 5];
                                        break;
                                    case 4:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 6];
                                        break;
                                }
                                break;
                            case 3:
                                i = (walkc % (15*2)) / 5;
                                switch (i) {
                                    case 0:
                                    case 4:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 3];
                                        break;
                                    case 1:
                                    case 3:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 4];
                                        break;
                                    case 2:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 5];
                                        break;
                                    case 5:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 6];
                                        break;
                                }
                                break;
                            default:
                                i = (walkc % (15*2)) / 5;
                                switch (i) {
                                    case 0:
                                    case 2:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 3];
                                        break;
                                    case 1:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 4];
                                        break;
                                    case 3:
                                    case 5:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 5];
                                        break;
                                    case 4:
                                        mySR[0].sprite = Chr[anil[0] * 7 + 6];
                                        break;
                                }
                                break;
                        }
                        if (anil[1] >= 0) {
                            if (talkn < 30) {
                                myTR[1].position = new Vector3(myTR[1].position.x + 0.03f, myTR[1].position.y, 0f);
                            } else {
                                myTR[1].position = new Vector3(myTR[1].position.x - 0.03f, myTR[1].position.y, 0f);
                            }
                            // Same cycle choice as slot 0, with blocks 6 and 7 being characters 2
                            // and 3 offset by 4.
                            switch (anil[1]) {
                                case 6:
                                    i = (walkc % (9*2)) / 3;
                                    switch (i) {
                                        case 0:
                                        case 2:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 3];
                                            break;
                                        case 1:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 4];
                                            break;
                                        case 3:
                                        case 5:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 5];
                                            break;
                                        case 4:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 6];
                                            break;
                                    }
                                    break;
                                case 7:
                                    i = (walkc % (15*2)) / 5;
                                    switch (i) {
                                        case 0:
                                        case 4:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 3];
                                            break;
                                        case 1:
                                        case 3:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 4];
                                            break;
                                        case 2:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 5];
                                            break;
                                        case 5:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 6];
                                            break;
                                    }
                                    break;
                                default:
                                    i = (walkc % (15*2)) / 5;
                                    switch (i) {
                                        case 0:
                                        case 2:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 3];
                                            break;
                                        case 1:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 4];
                                            break;
                                        case 3:
                                        case 5:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 5];
                                            break;
                                        case 4:
                                            mySR[1].sprite = Chr[anil[1] * 7 + 6];
                                            break;
                                    }
                                    break;
                            }
                        }

                        // Ends the walk and restores resting frames. On walk-out the master keeps
                        // the frame set at talkn 31, and clearing talkf[0] lets the switch below
                        // run in this same frame.
                        if (walkc >= 40) {
                            for (i = 0; i < 2; i++) {
                                if (anil[i] >= 0) {
                                    mySR[i].sprite = Chr[anil[i] * 7 + 0];
                                }
                            }
                            if (talkn < 30 && anil[2] >= 0) {
                                maSR.sprite = Chr[anil[2] * 7 + 0];
                            }
                            walkc = 0;
                            talkf[0] = false;
                        }
                    }
                } else {
                    // Talking idle. The speaker alternates mouth frames while the others blink;
                    // talkchara picks the speaker.
                    for (i = 0; i < anil.Length; i++) {
                        eyec[i] -= 1;
                        if (eyec[i] < 0) {
                            eyec[i] = Random.Range(180,300);
                        }
                        
                        mouthc[i] -= 1;
                        if (mouthc[i] < 0) {
                            mouthc[i] = 20;
                        }
                    }
                    for (i = 0; i < 2; i++) {
                        if (anil[i] >= 0) {
                            if (i == talkchara && mouthc[i] >= 10) {
                                mySR[i].sprite = Chr[anil[i] * 7 + 2];
                            } else if (i != talkchara && eyec[i] < 3) {
                                mySR[i].sprite = Chr[anil[i] * 7 + 1];
                            } else {
                                mySR[i].sprite = Chr[anil[i] * 7 + 0];
                            }
                        }
                    }
                    if (anil[2] >= 0) {
                        if (2 == talkchara && mouthc[2] >= 10) {
                            maSR.sprite = Chr[anil[2] * 7 + 2];
                        } else if (i != talkchara && eyec[i] < 3) {
                            maSR.sprite = Chr[anil[2] * 7 + 1];
                        } else {
                            maSR.sprite = Chr[anil[2] * 7 + 0];
                        }
                    }
                }
                // A new line for talkn is started only once, when no animation runs and nothing is
                // pending. talkf[1] then holds it until a key press.
                if (!talkf[0] && !talkf[1]) {
                    switch (talkn) {
                        case 0:
                            talkchara = 2;
                            storydCT.StartCT("ヘキル","いらさーい、ボクちん雑貨店マスターのヘキルね。",true);
                            break;
                        case 1:
                            talkchara = 2;
                            storydCT.StartCT("ヘキル","キミらが持ってるポイントで、\nアイテムを売る役目してんのさ。",true);
                            break;
                        case 2:
                            talkchara = 2;
                            storydCT.StartCT("ヘキル","同じアイテムを2個以上買えないのは、\nゲームの仕様だからカンベンな。",true);
                            break;
                        case 3:
                            talkchara = 2;
                            storydCT.StartCT("ヘキル","そんじゃ早速、買いたいアイテム、選んでちょ。",true);
                            break;
                        // Opening line for returning visitors; after it advances, talkn 11 opens
                        // the menu directly.
                        case 10:
                            talkchara = 2;
                            storydCT.StartCT("ヘキル","やあ、アイテム欲しくなった？\n買いたいアイテム、選んでちょ。",true);
                            break;
                        // Builds the menu. Each slot is hidden or shown, and it is enabled (c = 2)
                        // only if points reach 80% of the price in integer math (price 130 needs
                        // 104) and the matching stat is below that grade's stored value.
                        case 4:
                        case 11:
                            storydCT.ResetCT();
                            GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = false;
                            menuGO.SetActive(true);
                            for (i = 0; i < 3; i++) {
                                if (b_ilist[Map_ButtonCtrl.zone, i] == -1) {
                                    menuGO.transform.Find("Menu_T").Find("Button_" + i).gameObject.SetActive(false);
                                    menuGO.transform.Find("Menu_Canvas").Find("T_Button_" + i).gameObject.SetActive(false);
                                } else {
                                    menuGO.transform.Find("Menu_T").Find("Button_" + i).gameObject.SetActive(true);
                                    menuGO.transform.Find("Menu_Canvas").Find("T_Button_" + i).gameObject.SetActive(true);
                                    c = 2;
                                    if (Game_WarpJudge.point < b_icost[b_ilist[Map_ButtonCtrl.zone, i]] * 8 / 10) {
                                        c = 1;
                                    }
                                    switch (b_ilist[Map_ButtonCtrl.zone, i]) {
                                        case 0:
                                            if (Game_WarpJudge.tea >= 2) {
                                                c = 1;
                                            }
                                            break;
                                        case 1:
                                            if (Game_WarpJudge.tea >= 6) {
                                                c = 1;
                                            }
                                            break;
                                        case 2:
                                            if (Game_WarpJudge.tea >= 10) {
                                                c = 1;
                                            }
                                            break;
                                        case 3:
                                            if (Game_WarpJudge.coat >= 2) {
                                                c = 1;
                                            }
                                            break;
                                        case 4:
                                            if (Game_WarpJudge.coat >= 5) {
                                                c = 1;
                                            }
                                            break;
                                        case 5:
                                            if (Game_WarpJudge.coat >= 8) {
                                                c = 1;
                                            }
                                            break;
                                        case 6:
                                            if (Game_WarpJudge.spring >= 2) {
                                                c = 1;
                                            }
                                            break;
                                        case 7:
                                            if (Game_WarpJudge.spring >= 4) {
                                                c = 1;
                                            }
                                            break;
                                        case 8:
                                            if (Game_WarpJudge.spring >= 6) {
                                                c = 1;
                                            }
                                            break;
                                        case 9:
                                            if (Game_WarpJudge.equip[0]) {
                                                c = 1;
                                            }
                                            break;
                                        case 10:
                                            if (Game_WarpJudge.equip[1]) {
                                                c = 1;
                                            }
                                            break;
                                        case 11:
                                            if (Game_WarpJudge.equip[2]) {
                                                c = 1;
                                            }
                                            break;
                                        case 12:
                                            if (Game_WarpJudge.equip[3]) {
                                                c = 1;
                                            }
                                            break;
                                    }
                                    canbuyf[i] = (c == 2);
                                    // Enabled buttons are drawn at full brightness (2/2) and
                                    // disabled ones at half (1/2).
                                    menuGO.transform.Find("Menu_T").Find("Button_" + i).GetComponent<SpriteRenderer>().color = new UnityEngine.Color(c/2f, c/2f, c/2f);
                                    // The label uses a rich-text size tag, e.g. zone 0, slot 0
                                    // shows item 0's name followed by " - 50PT" in size 12.
                                    menuGO.transform.Find("Menu_Canvas").Find("T_Button_" + i).GetComponent<Text>().text = b_iname[b_ilist[Map_ButtonCtrl.zone, i]] + "<size=\"12\"> - " + b_icost[b_ilist[Map_ButtonCtrl.zone, i]] + "PT</size>";
                                }
                            }
                            break;
                        case 30:
                            talkchara = 2;
                            storydCT.StartCT("ヘキル","あざっしたー、まーたねー！",true);
                            break;
                        // Reached in the same frame the walk-out ends. It sets the flag that later
                        // skips the intro, starts the fade-out and hands control to the load
                        // branch.
                        case 31:
                            Game_WarpJudge.enddemof[25] = true;
                            FadeChange.isFadeOut = true;
                            scenelf = true;
                            break;
                    }
                    // Set after every case, including the menu and leave cases. This keeps the
                    // switch from re-running until talkn advances.
                    talkf[1] = true;
                } else if (!talkf[0] && talkf[1]) {
                    // Advances only when the dialogue box reports it is no longer busy and any key
                    // was pressed that frame.
                    if (!storydCT.talkf && Input.anyKeyDown) {
                        talkn++;
                        talkf[1] = false;
                    }
                    // After the farewell advances, both party sprites are flipped and the master
                    // gets a walk frame from block 8. Setting talkf[0] then starts the leftward
                    // walk that leads to case 31.
                    if (talkn == 31 && !talkf[1]) {
                        for (i = 0; i < 2; i++) {
                            mySR[i].flipX = true;
                        }
                        maSR.sprite = Chr[8 * 7 + 3];
                        storydCT.ResetCT();
                        talkf[0] = true;
                    }
                }
            }
        } else {
            // Waits for FadeChange to clear isFadeOut. The SoundManager is kept across the load so
            // the music object survives into the map scene.
            if (!FadeChange.isFadeOut) {
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                SceneManager.LoadScene("map");
            }
        }
    }
}
