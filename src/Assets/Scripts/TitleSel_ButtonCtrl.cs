/*
 * Runs the title scene's menus. Pointer presses, or any key while a binding is being captured, are
 * routed by the hit button's tag and the current menu to menu changes, volume and key settings, a
 * sound test, save-slot loading and hold-to-delete. ChangeMenu is the one place that swaps the
 * visible panel, fills its text and records the state in menun, which every later input check
 * reads. Choosing a slot runs SelectFile, which unpacks that slot's PlayerPrefs into static fields
 * of other game classes and sets pbn; Update then ignores input and counts down to a fade and a
 * scene load. Each frame also spawns background enemies on a random timer and scrolls this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleSel_ButtonCtrl : MonoBehaviour {

    /* Variables */
    private int[] menun = new int[3];
    private int bgmtrack, setrack;
    /// <summary>
    /// pbc starts counting down only once pbn is set: the fade-out starts at 45 and the scene
    /// changes at 0.
    /// </summary>
    private int pbn, pbc;   //0:ゲーム 1:タイトル
    /// <summary>
    /// deln is the slot whose delete hold is running (-1 for none); delt counts the frames it has
    /// been held.
    /// </summary>
    private int deln, delt;

    /// <summary>
    /// Frames spent on the main menu, which drive the idle animation.
    /// </summary>
    private int grc;
    /// <summary>
    /// Frames left until the next background enemy spawns.
    /// </summary>
    private int enbc;
    private float scrx;

    /// <summary>
    /// Pointer point in world space, and the collider found at that point by the last hit test.
    /// </summary>
    private Vector2 tp;
    private Collider2D col;
    private KeyCodeSetter configKCS = new KeyCodeSetter();
    private GameObject[] menuGO = new GameObject[9];
    /// <summary>
    /// Index 0 is the still sprite and indices 1 to 4 are the idle animation frames, so at least
    /// five are needed.
    /// </summary>
    public Sprite[] grapChr;
    /// <summary>
    /// Only colliders on these layers count as buttons.
    /// </summary>
    public LayerMask ckLM;
    private SpriteRenderer grapSR;
    private SoundManager soundM;

    /* Start */
    void Start(){
        /* Get GameObject */
        menuGO[0] = GameObject.Find("Menu_Main");
        // The index order here is the menu number that ChangeMenu(numa) and menun[0] use, so every
        // switch in Update depends on it. These lookups must run before the first ChangeMenu call,
        // because GameObject.Find does not return inactive objects and ChangeMenu deactivates all
        // but one panel.
        menuGO[1] = GameObject.Find("Menu_File");
        menuGO[2] = GameObject.Find("Menu_Option_A");
        menuGO[3] = GameObject.Find("Menu_Option_P");
        menuGO[4] = GameObject.Find("Menu_KConfig");
        menuGO[5] = GameObject.Find("Menu_KConfigQ");
        menuGO[6] = GameObject.Find("Menu_KConfiging");
        menuGO[7] = GameObject.Find("Menu_Volume");
        menuGO[8] = GameObject.Find("Menu_STest");

        // This is the sprite that the idle animation in Update swaps; the Menu_B/Menu_G path must
        // exist under Menu_Main.
        grapSR = menuGO[0].transform.Find("Menu_B").Find("Menu_G").GetComponent<SpriteRenderer>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // BGM track 0 starts only when bgmCheck() is false, so a SoundManager kept across scenes
        // by the DontDestroyOnLoad call in Update can keep its music. BGM volume is always the
        // stored level times 0.25; the volume menu sets levels 0 to 3, which gives 0 to 0.75.
        if(!soundM.bgmCheck()){ soundM.bgmPlay(0,0.25f*Title_ButtonCtrl.bgmvol); }

        grc = 0;
        // The first enemy appears after 5 to 99 frames, since the int Random.Range excludes its
        // upper bound; later enemies use 60 to 99.
        enbc = Random.Range(5,100);
        // Scroll offset in hundredths of a world unit, kept between -468 and -200 by the wrap in
        // Update.
        scrx = -200.0f;
        bgmtrack = 0;
        setrack = 0;
        pbn = -1;
        // The transition lasts 46 frames after a choice.
        pbc = 46;
        deln = -1;
        delt = 0;

        // Opens the main menu, which also hides the other eight panels found above.
        ChangeMenu(0,0,0);
        FadeChange.isFadeIn = true;
    }

    /* Update */
    void Update(){
        // Each frame runs the enemy spawn, the scroll and the idle animation. Input is handled
        // only while pbn is -1; otherwise the frame runs the countdown to the scene change.
        int i,n;

        int kkn = -1;
        enbc--;
        if(enbc < 0){
            GameObject ebj = Instantiate(Resources.Load("Prefabs/TitleSel_Enemy") as GameObject);
            TitleSel_EnemyCtrl ebjcs = ebj.GetComponent<TitleSel_EnemyCtrl>();
            // enh is -1 or +1, because Random.Range(0,2) gives 0 or 1. ensp runs from 0.5 to 1.5
            // in steps of 0.125. The start x is -2.12 when enh is 1 and +2.12 when it is -1; y
            // runs from -1.04 to 1.03.
            ebjcs.enh = Random.Range(0,2)*2-1;
            ebjcs.ensp = Random.Range(4,13)*0.125f;
            ebj.transform.position = new Vector3(ebjcs.enh*(-2.12f),Random.Range(-104,104)*0.01f,0.0f);
            enbc = Random.Range(60,100);
        }
        scrx = scrx - 0.1875f;
        // Adding 268 at -468 returns to -200 plus any overshoot. One full cycle takes about 1430
        // frames (268 / 0.1875).
        if(scrx <= -468.0f){ scrx = scrx + 268.0f; }
        transform.position = new Vector3(scrx*0.01f,-1.2f,0.0f);

        // After 1800 frames on the main menu a sound plays once and the sprite cycles through
        // grapChr[1] to grapChr[4], four frames each. For example, grc 1810 gives floor(10/4) = 2,
        // then 2 % 4 + 1 = index 3. Leaving the main menu resets the counter and restores
        // grapChr[0].
        if(menun[0] == 0){
            grc++;
            if(grc >= 1800){
                if(grc == 1800){ soundM.sePlay(41,0.375f*Title_ButtonCtrl.sevol); }
                grapSR.sprite = grapChr[Mathf.FloorToInt((grc-1800)/4.0f)%4+1];
            }
        }else if(grc > 0){ grc = 0; grapSR.sprite = grapChr[0]; }

        /* Pause */
        if(pbn == -1){
            // Menu 6 captures one binding per keypress. menun[1] picks the row (0 and 1 are
            // keyconf rows; 2 and 3 are padconf rows 0 and 1) and menun[2] picks the slot being
            // assigned. No pointer input is read here, so once started a capture runs through
            // every slot of the row.
            if(menun[0] == 6){
                if(Input.anyKeyDown){
                    if(menun[1] >= 2 && menun[1] <= 3){
                        kkn = -1;
                        // Without a break, the highest pad index pressed this frame wins; the
                        // keyboard scan below keeps the lowest.
                        for(i=0;i<KeyCodeSetter.b_padc.Length;i++){
                            if(Input.GetKeyDown(configKCS.PNumToKey(i))){
                                kkn = i;
                            }
                        }
                        // A code already held by an earlier slot in the same row is rejected, and
                        // so is a frame in which no scanned code was pressed. Both play sound 4
                        // and leave the slot unchanged, so the player simply presses again.
                        for(i=0;i<menun[2];i++){
                            if(kkn == Title_ButtonCtrl.padconf[menun[1]-2,i]){
                                kkn = -1;
                                break;
                            }
                        }
                        if(kkn == -1){
                            soundM.sePlay(4,0.375f*Title_ButtonCtrl.sevol);
                        }else{
                            // Each accepted slot plays its own sound number.
                            switch(menun[2]){
                                case 0: soundM.sePlay( 7,0.375f*Title_ButtonCtrl.sevol); break;
                                case 1: soundM.sePlay(13,0.375f*Title_ButtonCtrl.sevol); break;
                                case 2: soundM.sePlay(14,0.375f*Title_ButtonCtrl.sevol); break;
                                case 3: soundM.sePlay( 6,0.375f*Title_ButtonCtrl.sevol); break;
                                case 4: soundM.sePlay(50,0.375f*Title_ButtonCtrl.sevol); break;
                            }
                            // Only earlier slots are checked, so a later slot's old value may
                            // match for now; that later slot is overwritten as the capture
                            // proceeds.
                            Title_ButtonCtrl.padconf[menun[1]-2,menun[2]] = kkn;
                            // After the last pad slot (4), the row is saved under KeyConfig_2_* or
                            // KeyConfig_3_*. The prefix is menun[1] rather than the padconf row,
                            // which matches the keys the reset button deletes.
                            if(menun[2] == 4){
                                for(i=0;i<5;i++){
                                    PlayerPrefs.SetInt("KeyConfig_"+menun[1].ToString()+"_"+i.ToString(),Title_ButtonCtrl.padconf[menun[1]-2,i]);
                                }
                                PlayerPrefs.Save();
                                ChangeMenu(4,0,0);
                            }else{
                                // Moving to the next slot also updates the prompt text and
                                // menun[2].
                                ChangeMenu(6,menun[1],menun[2]+1);
                            }
                        }
                    }else if(menun[1] >= 0 && menun[1] <= 1){
                        kkn = -1;
                        for(i=0;i<KeyCodeSetter.b_keyc.Length;i++){
                            if(Input.GetKeyDown(configKCS.KNumToKey(i))){
                                kkn = i;
                                break;
                            }
                        }
                        for(i=0;i<menun[2];i++){
                            if(kkn == Title_ButtonCtrl.keyconf[menun[1],i]){
                                kkn = -1;
                                break;
                            }
                        }
                        if(kkn == -1){
                            soundM.sePlay(4,0.375f*Title_ButtonCtrl.sevol);
                        }else{
                            switch(menun[2]){
                                case 0: soundM.sePlay( 2,0.375f*Title_ButtonCtrl.sevol); break;
                                case 1: soundM.sePlay( 9,0.375f*Title_ButtonCtrl.sevol); break;
                                case 2: soundM.sePlay(23,0.375f*Title_ButtonCtrl.sevol); break;
                                case 3: soundM.sePlay(24,0.375f*Title_ButtonCtrl.sevol); break;
                                case 4: soundM.sePlay( 7,0.375f*Title_ButtonCtrl.sevol); break;
                                case 5: soundM.sePlay(13,0.375f*Title_ButtonCtrl.sevol); break;
                                case 6: soundM.sePlay(14,0.375f*Title_ButtonCtrl.sevol); break;
                                case 7: soundM.sePlay( 6,0.375f*Title_ButtonCtrl.sevol); break;
                                case 8: soundM.sePlay(50,0.375f*Title_ButtonCtrl.sevol); break;
                            }
                            Title_ButtonCtrl.keyconf[menun[1],menun[2]] = kkn;
                            // Slot 8 is the last of the nine keyboard actions, and the row is
                            // saved under KeyConfig_0_* or KeyConfig_1_*.
                            if(menun[2] == 8){
                                for(i=0;i<9;i++){
                                    PlayerPrefs.SetInt("KeyConfig_"+menun[1].ToString()+"_"+i.ToString(),Title_ButtonCtrl.keyconf[menun[1],i]);
                                }
                                PlayerPrefs.Save();
                                ChangeMenu(4,0,0);
                            }else{
                                ChangeMenu(6,menun[1],menun[2]+1);
                            }
                        }
                    }
                }
            }else{
                // A left click and SelectCircle press 0 are handled alike; when the mouse is down
                // its position wins over the circle's. The hit object's tag, Button_0 to Button_8,
                // together with menun[0] picks the action, and unlisted pairs do nothing.
                if(Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)){
                    if(Input.GetMouseButtonDown(0)){
                        tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    }else{
                        tp = SelectCircleCtrl.SelectCirclePosition();
                    }
                    col = Physics2D.OverlapPoint(tp, ckLM);
                    if(col != null){
                        if(col.gameObject.tag == "Button_0"){
                            /* 1ボタン */
                            switch(menun[0]){
                                case 0: soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(1,0,0); break;
                                // In file select, even buttons load slots 0 to 3 and odd buttons
                                // start a delete hold on the same slot.
                                case 1: SelectFile(0); break;
                                case 2: case 3: soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(4,0,0); break;
                                case 4: soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(5,0,0); break;
                                case 5: soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(4,0,0); break;
                                // In the volume menu, Button_0 to Button_3 set the BGM level 0 to
                                // 3 and Button_4 to Button_7 set the SE level. Each change is
                                // heard at once, through bgmVolC or a sample SE, but only Button_8
                                // writes it to PlayerPrefs.
                                case 7: Title_ButtonCtrl.bgmvol = 0; soundM.bgmVolC(0.25f*Title_ButtonCtrl.bgmvol); break;
                                // (x + 22) % 23 steps down with a wrap, so 0 becomes 22; Button_1
                                // steps up, so 22 becomes 0.
                                case 8: bgmtrack = (bgmtrack+22)%23; GameObject.Find("T_Title_1").GetComponent<Text>().text = bgmtrack.ToString("D2"); break;
                            }
                        }else if(col.gameObject.tag == "Button_1"){
                            /* 2ボタン */
                            switch(menun[0]){
                                case 0:
                                    soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                    // Options open menu 2 on Android and iPhone and menu 3
                                    // elsewhere; the two menus share every action below, so only
                                    // the panel differs.
                                    if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
                                        ChangeMenu(2,0,0);
                                    }else{
                                        ChangeMenu(3,0,0);
                                    }
                                    break;
                                // This only arms the hold; the File Delete block below counts
                                // frames while the pointer stays down.
                                case 1: deln = 0; delt = 0; break;
                                case 2: case 3: soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(7,0,0); break;
                                case 4: soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(5,1,0); break;
                                case 5: soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(6,menun[1],0); break;
                                case 7: Title_ButtonCtrl.bgmvol = 1; soundM.bgmVolC(0.25f*Title_ButtonCtrl.bgmvol); break;
                                case 8: bgmtrack = (bgmtrack+1)%23; GameObject.Find("T_Title_1").GetComponent<Text>().text = bgmtrack.ToString("D2"); break;
                            }
                        }else if(col.gameObject.tag == "Button_2"){
                            /* 3ボタン */
                            switch(menun[0]){
                                // Setting pbn to 1 stops input, and after the countdown the title
                                // scene reloads.
                                case 0: soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol); pbn = 1; break;
                                case 1: SelectFile(1); break;
                                // Entering the sound test stops the BGM, and leaving through
                                // Button_6 restarts track 0.
                                case 2: case 3: soundM.bgmStop(); soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(8,0,0); break;
                                case 4: soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(5,2,0); break;
                                case 7: Title_ButtonCtrl.bgmvol = 2; soundM.bgmVolC(0.25f*Title_ButtonCtrl.bgmvol); break;
                                case 8:
                                    // Track n plays BGM index n-1, and track 0 stops the BGM.
                                    if(bgmtrack == 0){ soundM.bgmStop(); }else{ soundM.bgmPlay(bgmtrack-1,0.25f*Title_ButtonCtrl.bgmvol); }
                                    break;
                            }
                        }else if(col.gameObject.tag == "Button_3"){
                            /* 4ボタン */
                            switch(menun[0]){
                                case 0: break;
                                case 1: deln = 1; delt = 0; break;
                                case 2: case 3: soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(0,0,0); break;
                                case 4: soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(5,3,0); break;
                                case 7: Title_ButtonCtrl.bgmvol = 3; soundM.bgmVolC(0.25f*Title_ButtonCtrl.bgmvol); break;
                                // SE numbers wrap over 0 to 57 the same way the BGM tracks do.
                                case 8: setrack = (setrack+57)%58; GameObject.Find("T_Title_3").GetComponent<Text>().text = setrack.ToString("D2"); break;
                            }
                        }else if(col.gameObject.tag == "Button_4"){
                            /* 5ボタン */
                            switch(menun[0]){
                                case 0: break;
                                case 1: SelectFile(2); break;
                                case 4: soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                    if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
                                        ChangeMenu(2,0,0);
                                    }else{
                                        ChangeMenu(3,0,0);
                                    }
                                    break;
                                case 7: Title_ButtonCtrl.sevol = 0; soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol); break;
                                case 8: setrack = (setrack+1)%58; GameObject.Find("T_Title_3").GetComponent<Text>().text = setrack.ToString("D2"); break;
                            }
                        }else if(col.gameObject.tag == "Button_5"){
                            /* 6ボタン */
                            switch(menun[0]){
                                case 0: break;
                                case 1: deln = 2; delt = 0; break;
                                case 4:
                                    soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                                    // Restores built-in tables for both keyboard rows and both pad
                                    // rows, then deletes every stored KeyConfig entry: rows 0 and
                                    // 1 with slots 0 to 8, and rows 2 and 3 with slots 0 to 4.
                                    Title_ButtonCtrl.keyconf = new int[2,9] {{96,30,62,82,20,99,101,80,85},{51,45,47,49,46,44,48,52,50}};
                                    Title_ButtonCtrl.padconf = new int[2,5] {{3,2,5,8,7},{23,22,25,28,27}};
                                    for(i=0;i<2;i++){
                                        for(n=0;n<9;n++){
                                            PlayerPrefs.DeleteKey("KeyConfig_"+i.ToString()+"_"+n.ToString());
                                        }
                                        for(n=0;n<5;n++){
                                            PlayerPrefs.DeleteKey("KeyConfig_"+(i+2).ToString()+"_"+n.ToString());
                                        }
                                    }
                                    PlayerPrefs.Save();
                                    break;
                                case 7: Title_ButtonCtrl.sevol = 1; soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol); break;
                                // Plays the selected SE number directly.
                                case 8: soundM.sePlay(setrack,0.375f*Title_ButtonCtrl.sevol); break;
                            }
                        }else if(col.gameObject.tag == "Button_6"){
                            /* 7ボタン */
                            switch(menun[0]){
                                case 0: break;
                                case 1: SelectFile(3); break;
                                case 7: Title_ButtonCtrl.sevol = 2; soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol); break;
                                case 8: soundM.bgmPlay(0,0.25f*Title_ButtonCtrl.bgmvol);
                                    soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                    if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
                                        ChangeMenu(2,0,0);
                                    }else{
                                        ChangeMenu(3,0,0);
                                    }
                                    break;
                            }
                        }else if(col.gameObject.tag == "Button_7"){
                            /* 8ボタン */
                            switch(menun[0]){
                                case 0: break;
                                case 1: deln = 3; delt = 0; break;
                                case 7: Title_ButtonCtrl.sevol = 3; soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol); break;
                                case 8: break;
                            }
                        }else if(col.gameObject.tag == "Button_8"){
                            /* 9ボタン */
                            switch(menun[0]){
                                case 0: break;
                                // Returns from file select to the main menu.
                                case 1: soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol); ChangeMenu(0,0,0); break;
                                case 7:
                                    soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
                                    // Both levels are saved, and only this exit persists changes
                                    // made in menu 7.
                                    PlayerPrefs.SetInt("BGMVolume",Title_ButtonCtrl.bgmvol);
                                    PlayerPrefs.SetInt("SEVolume",Title_ButtonCtrl.sevol);
                                    PlayerPrefs.Save();

                                    if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
                                        ChangeMenu(2,0,0);
                                    }else{
                                        ChangeMenu(3,0,0);
                                    }
                                    break;
                                case 8: break;
                            }
                        }
                    }
                }else if(Input.GetMouseButtonDown(1) || SelectCircleCtrl.GetSelectCircleDown(1)){
                    // A right click, or SelectCircle press 1, in the view of a pad row shifts each
                    // code by 20 modulo 40, so 3 becomes 23 and 23 becomes 3. The row is then
                    // saved under the same KeyConfig prefix as a capture and redrawn.
                    if(menun[0] == 5){
                        if(menun[1] == 2){
                            soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                            for(i=0;i<5;i++){
                                Title_ButtonCtrl.padconf[0,i] = (Title_ButtonCtrl.padconf[0,i]+20)%40;
                            }
                            for(i=0;i<5;i++){
                                PlayerPrefs.SetInt("KeyConfig_"+(menun[1]).ToString()+"_"+i.ToString(),Title_ButtonCtrl.padconf[menun[1]-2,i]);
                            }
                            PlayerPrefs.Save();
                            ChangeMenu(5,2,0);
                        }else if(menun[1] == 3){
                            soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
                            for(i=0;i<5;i++){
                                Title_ButtonCtrl.padconf[1,i] = (Title_ButtonCtrl.padconf[1,i]+20)%40;
                            }
                            for(i=0;i<5;i++){
                                PlayerPrefs.SetInt("KeyConfig_"+(menun[1]).ToString()+"_"+i.ToString(),Title_ButtonCtrl.padconf[menun[1]-2,i]);
                            }
                            PlayerPrefs.Save();
                            ChangeMenu(5,3,0);
                        }
                    }else if(menun[0] == 8){
                        if(Input.GetMouseButtonDown(1)){
                            tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        }else{
                            tp = SelectCircleCtrl.SelectCirclePosition();
                        }
                        col = Physics2D.OverlapPoint(tp, ckLM);
                        if(col != null){
                            if(col.gameObject.tag == "Button_2"){
                                bgmtrack = Random.Range(1,23); GameObject.Find("T_Title_1").GetComponent<Text>().text = bgmtrack.ToString("D2");
                                if(bgmtrack == 0){ soundM.bgmStop(); }else{ soundM.bgmPlay(bgmtrack-1,0.25f*Title_ButtonCtrl.bgmvol); }
                            }else if(col.gameObject.tag == "Button_5"){
                                setrack = Random.Range(0,58); GameObject.Find("T_Title_3").GetComponent<Text>().text = setrack.ToString("D2");
                                soundM.sePlay(setrack,0.375f*Title_ButtonCtrl.sevol);
                            }
                        }
                    }
                }
                /* File Delete */
                if(menun[0] == 1 && deln != -1){
                    // Each frame the pointer is held on any of Button_1, 3, 5 or 7 adds one to
                    // delt, and it need not be the button first pressed. At 300 frames (five
                    // seconds at 60 fps) slot deln is deleted. Releasing or pointing at empty
                    // space cancels the hold; pointing at another tagged button pauses the count
                    // without cancelling.
                    if(Input.GetMouseButton(0) || SelectCircleCtrl.GetSelectCircle(0)){
                        if(Input.GetMouseButton(0)){
                            tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                        }else{
                            tp = SelectCircleCtrl.SelectCirclePosition();
                        }
                        col = Physics2D.OverlapPoint(tp, ckLM);
                        if(col != null){
                            if(col.gameObject.tag == "Button_1" || col.gameObject.tag == "Button_3" || col.gameObject.tag == "Button_5" || col.gameObject.tag == "Button_7"){
                                // The press frame itself counts, so delt is 1 at once and the loud
                                // tick plays. Loud ticks fall at 1, 61, 121, 181 and 241; quiet
                                // ones fall at the other values where delt % 15 == 1, such as 16,
                                // 31 and 46.
                                delt++;
                                if(delt == 300){
                                    // Redrawing file select relabels the slot, because its _Per
                                    // key is gone.
                                    DeleteFile(deln); deln = -1; delt = 0; ChangeMenu(1,0,0);
                                }else if(delt%60 == 1){
                                    soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
                                }else if(delt%15 == 1){
                                    soundM.sePlay(0,0.125f*Title_ButtonCtrl.sevol);
                                }
                            }
                        }else{
                            deln = -1;
                        }
                    }else{
                        deln = -1;
                    }
                }
            }
        }else{
            // On the first countdown frame pbc drops to 45 and the fade-out starts. At 0 the
            // SoundManager is marked to survive the load before the scene changes.
            pbc--;
            if(pbc == 45){
                FadeChange.isFadeOut = true;
            }else if(pbc <= 0){
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                switch(pbn){
                    case 0:
                        soundM.bgmStop();
                        // pbn 0 is set only by SelectFile. If the slot's first demo flag is unset,
                        // zone 0 is opened and the course is set from Shop0_ButtonCtrl.b_wpc[0]
                        // before demo_0 loads; otherwise the map scene loads.
                        if(!Game_WarpJudge.enddemof[0]){
                            Map_ButtonCtrl.zone = 0; Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[0];
                            Map_ButtonCtrl.openzf[0] = true; SceneManager.LoadScene("demo_0");
                        }else{
                            SceneManager.LoadScene("map");
                        }
                        break;
                    case 1: SceneManager.LoadScene("title"); break;
                }
            }
        }
    }

    /* メニュー変更用処理 */
    private void ChangeMenu(int numa,int numb,int numc){
        // Shows only panel numa and fills its text from numb and numc. menun is written last, so
        // the switch must read the parameters rather than menun.
        int i;
        int mypc = 0;
        string strtmp = "";
        for(i=0;i<9;i++){ menuGO[i].SetActive(false); }
        menuGO[numa].SetActive(true);
        switch(numa){
            case 1:
                for(i=0;i<4;i++){
                    // A _Per default of -1 marks an empty slot. Slot i's label is T_Button_(2i),
                    // which is the even button that loads it.
                    mypc = PlayerPrefs.GetInt("File_"+(i).ToString()+"_Per",-1);
                    if(mypc == -1){
                        menuGO[numa].transform.Find("Menu_Canvas").transform.Find("T_Button_"+(i*2).ToString()).GetComponent<Text>().text = "["+(i+1).ToString()+"] 始めから";
                    }else{
                        menuGO[numa].transform.Find("Menu_Canvas").transform.Find("T_Button_"+(i*2).ToString()).GetComponent<Text>().text = "["+(i+1).ToString()+"] " + mypc.ToString()+"%";
                    }
                }
                break;
            case 5:
                // numb picks the table shown: 0 and 1 are the nine keyboard actions of each
                // keyconf row, and 2 and 3 are the five pad actions of padconf rows 0 and 1.
                // Keyboard slot 7 and pad slot 3 are labelled differently for the two players.
                switch(numb){
                    case 0: GameObject.Find("T_Title_0").GetComponent<Text>().text =
                        "上　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,0])+"\n"+
                        "下　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,1])+"\n"+
                        "左　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,2])+"\n"+
                        "右　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,3])+"\n"+
                        "跳　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,4])+"\n"+
                        "剣　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,5])+"\n"+
                        "弾　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,6])+"\n"+
                        "停止："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,7])+"\n"+
                        "交代："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0,8]);
                        break;
                    case 1: GameObject.Find("T_Title_0").GetComponent<Text>().text =
                        "上　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,0])+"\n"+
                        "下　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,1])+"\n"+
                        "左　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,2])+"\n"+
                        "右　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,3])+"\n"+
                        "跳　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,4])+"\n"+
                        "剣　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,5])+"\n"+
                        "弾　："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,6])+"\n"+
                        "参加："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,7])+"\n"+
                        "交代："+configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1,8]);
                        break;
                    case 2: GameObject.Find("T_Title_0").GetComponent<Text>().text =
                        "跳　："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[0,0])+"\n"+
                        "剣　："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[0,1])+"\n"+
                        "弾　："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[0,2])+"\n"+
                        "停止："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[0,3])+"\n"+
                        "交代："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[0,4])+"\n\n"+
                        "<size=8>右クリック、Shift、1ボタンでAB反転</size>";
                        break;
                    case 3: GameObject.Find("T_Title_0").GetComponent<Text>().text =
                        "跳　："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[1,0])+"\n"+
                        "剣　："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[1,1])+"\n"+
                        "弾　："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[1,2])+"\n"+
                        "参加："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[1,3])+"\n"+
                        "交代："+configKCS.PNumToStr(Title_ButtonCtrl.padconf[1,4])+"\n\n"+
                        "<size=8>右クリック、Shift、1ボタンでAB反転</size>";
                        break;
                }
                 break;
            case 6:
                // Builds the prompt for capture slot numc, in the same slot order as the table
                // view above.
                if(numb >= 0 && numb <= 1){
                    switch(numc){
                        case 0: strtmp = "「上キー」"; break;
                        case 1: strtmp = "「下キー」"; break;
                        case 2: strtmp = "「左キー」"; break;
                        case 3: strtmp = "「右キー」"; break;
                        case 4: strtmp = "「ジャンプキー」"; break;
                        case 5: strtmp = "「剣攻撃キー」"; break;
                        case 6: strtmp = "「弾攻撃キー」"; break;
                        case 7: if(numb == 0){ strtmp = "「ポーズキー」"; }else{ strtmp = "「参加/離脱キー」"; } break;
                        case 8: strtmp = "「キャラ交代キー」"; break;
                    }
                    strtmp = strtmp + "\nを割り当てよう";
                    GameObject.Find("T_Title_0").GetComponent<Text>().text = strtmp;
                }else if(numb >= 2 && numb <= 3){
                    switch(numc){
                        case 0: strtmp = "「ジャンプボタン」"; break;
                        case 1: strtmp = "「剣攻撃ボタン」"; break;
                        case 2: strtmp = "「弾攻撃ボタン」"; break;
                        case 3: if(numb == 2){ strtmp = "「ポーズボタン」"; }else{ strtmp = "「参加/離脱ボタン」"; } break;
                        case 4: strtmp = "「キャラ交代ボタン」"; break;
                    }
                    strtmp = strtmp + "\nを割り当てよう";
                    GameObject.Find("T_Title_0").GetComponent<Text>().text = strtmp;
                }
                break;
            case 8:
                // Redraws the sound-test numbers with two-digit padding, so 7 shows as "07".
                GameObject.Find("T_Title_1").GetComponent<Text>().text = bgmtrack.ToString("D2");
                GameObject.Find("T_Title_3").GetComponent<Text>().text = setrack.ToString("D2");
                break;
        }
        menun[0] = numa; menun[1] = numb; menun[2] = numc;
    }

    /* ファイルロード関数 */
    private void SelectFile(int num){
        // Loads save slot num from the File_{num}_* keys into static game state, falling back to
        // defaults for missing keys. Setting pbn to 0 at the end starts the transition into play
        // on the next Update.
        int i,n;
        int tmpi = 0;

        Game_WarpJudge.deadc = PlayerPrefs.GetInt("File_"+(num).ToString()+"_DeadCount",0);
        // Flags are packed 15 per int, and bit n is read as floor(v / 2^n) % 2; for example, v = 5
        // sets flags 0 and 2. EndDemo uses 2 ints for 30 flags, EndWisdom 8 for 120, Goal 10 for
        // 150 and Statue 5 for 75. OpenZone holds 10 bits and Equip holds 4.
        for(i=0;i<2;i++){
            tmpi = PlayerPrefs.GetInt("File_"+(num).ToString()+"_EndDemo_"+i.ToString(),0);
            for(n=0;n<15;n++){
                Game_WarpJudge.enddemof[i*15+n] = Mathf.FloorToInt(tmpi/Mathf.Pow(2,n))%2==1;
            }
        }
        for(i=0;i<8;i++){
            tmpi = PlayerPrefs.GetInt("File_"+(num).ToString()+"_EndWisdom_"+i.ToString(),0);
            for(n=0;n<15;n++){
                Shop3_ButtonCtrl.endwisf[i*15+n] = Mathf.FloorToInt(tmpi/Mathf.Pow(2,n))%2==1;
            }
        }
        tmpi = PlayerPrefs.GetInt("File_"+(num).ToString()+"_OpenZone",0);
        for(i=0;i<10;i++){
            Map_ButtonCtrl.openzf[i] = Mathf.FloorToInt(tmpi/Mathf.Pow(2,i))%2==1;
        }
        for(i=0;i<10;i++){
            tmpi = PlayerPrefs.GetInt("File_"+(num).ToString()+"_Goal_"+i.ToString(),0);
            for(n=0;n<15;n++){
                Game_WarpJudge.goalf[i*15+n] = Mathf.FloorToInt(tmpi/Mathf.Pow(2,n))%2==1;
            }
        }
        for(i=0;i<5;i++){
            tmpi = PlayerPrefs.GetInt("File_"+(num).ToString()+"_Statue_"+i.ToString(),0);
            for(n=0;n<15;n++){
                Game_WarpJudge.statuef[i*15+n] = Mathf.FloorToInt(tmpi/Mathf.Pow(2,n))%2==1;
            }
        }
        // Missing keys give zone 0, course 7, character 0 for player 0 and -1 for player 1, life
        // 6, level 0 and 100 points.
        Map_ButtonCtrl.zone = PlayerPrefs.GetInt("File_"+(num).ToString()+"_MapZone",0);
        Map_ButtonCtrl.course = PlayerPrefs.GetInt("File_"+(num).ToString()+"_MapCourse",7);
        for(i=0;i<2;i++){
            Game_WarpJudge.mychara[i] = PlayerPrefs.GetInt("File_"+(num).ToString()+"_Chara_"+i.ToString(),i*-1);
        }
        Game_WarpJudge.mylife[0] = PlayerPrefs.GetInt("File_"+(num).ToString()+"_Life",6);
        // The second entries of mylife and mylevel are not stored per slot; they are reset to 6
        // and 0 on every load.
        Game_WarpJudge.mylife[1] = 6;
        Game_WarpJudge.mylevel[0] = PlayerPrefs.GetInt("File_"+(num).ToString()+"_Level",0);
        Game_WarpJudge.mylevel[1] = 0;
        Game_WarpJudge.point = PlayerPrefs.GetInt("File_"+(num).ToString()+"_Point",100);
        Game_WarpJudge.tea = PlayerPrefs.GetInt("File_"+(num).ToString()+"_Tea",0);
        Game_WarpJudge.coat = PlayerPrefs.GetInt("File_"+(num).ToString()+"_Coat",0);
        Game_WarpJudge.spring = PlayerPrefs.GetInt("File_"+(num).ToString()+"_Spring",0);
        tmpi = PlayerPrefs.GetInt("File_"+(num).ToString()+"_Equip",0);
        for(i=0;i<4;i++){
            Game_WarpJudge.equip[i] = Mathf.FloorToInt(tmpi/Mathf.Pow(2,i))%2==1;
        }

        // Clears beatc, sets checkps to -1 and records the slot number in filen.
        Game_EnemyBorn.beatc = 0; Game_WarpJudge.checkps = -1; Game_WarpJudge.filen = num;
        soundM.sePlay(2,0.375f*Title_ButtonCtrl.sevol);
        pbn = 0;
    }

    /* ファイル削除処理 */
    private void DeleteFile(int num){
        // Removes every key SelectFile reads for slot num, plus the _Per key that file select
        // shows. A deleted slot therefore loads with SelectFile's defaults and takes the -1 label
        // in ChangeMenu. The caller resets deln and redraws the menu.
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Per");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_DeadCount");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_EndDemo_0");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_EndDemo_1");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_EndWisdom_0");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_EndWisdom_1");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_EndWisdom_2");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_EndWisdom_3");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_EndWisdom_4");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_EndWisdom_5");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_EndWisdom_6");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_EndWisdom_7");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_OpenZone");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Goal_0");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Goal_1");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Goal_2");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Goal_3");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Goal_4");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Goal_5");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Goal_6");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Goal_7");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Goal_8");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Goal_9");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Statue_0");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Statue_1");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Statue_2");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Statue_3");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Statue_4");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_MapZone");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_MapCourse");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Chara_0");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Chara_1");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Life");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Level");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Point");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Tea");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Coat");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Spring");
        PlayerPrefs.DeleteKey("File_"+(num).ToString()+"_Equip");
        PlayerPrefs.Save();
        soundM.sePlay(49,0.375f*Title_ButtonCtrl.sevol);
    }
}
