/*
 * Runs the shop scene. Start finds the party, capsule, shopkeeper and HUD objects and fills the
 * HUD from the static Game_WarpJudge state. Update then acts as a per-frame state machine. While
 * the menu is shown, it animates idle faces and handles clicks on the two items or the leave
 * button. Otherwise, once the fade-in ends, it plays walk or capsule animations while talkf[0] is
 * set, and steps through dialogue lines via talkn when it is clear. Buying deducts points and
 * plays a 120-frame capsule sequence before reopening the menu; leaving walks the party out, sets
 * enddemof[24], fades out and loads "map".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Shop1_ButtonCtrl : MonoBehaviour
{
	/// <summary>
	/// Index of the item just bought (0 full heal, 1 sword level); read at capsule frame 89 to pick
	/// which stat to set.
	/// </summary>
	private int buyn = 0;
	/// <summary>
	/// Per item, whether the menu allowed buying it; filled each time the menu opens, and a click
	/// on a blocked item only plays sound 4.
	/// </summary>
	private bool[] canbuyf = new bool[2];
	
	/// <summary>
	/// Step counter: 0–3 intro lines, 4 or 11 opens the menu, 10 the returning-visit greeting, 20
	/// the capsule sequence, 30 the leaving line, 31 the exit. A key press after a finished line
	/// adds one.
	/// </summary>
	private int talkn = 0;
	/// <summary>
	/// talkf[0] means an animation phase (walk-in, capsule or walk-out) is running and dialogue
	/// waits; talkf[1] means the line for the current talkn has already been started, so its switch
	/// case is not re-entered each frame.
	/// </summary>
	private bool[] talkf = new bool[2];
	
	/// <summary>
	/// Set once the exit fade-out begins; Update then only waits for the fade to finish before
	/// loading the map.
	/// </summary>
	private bool scenelf = false;
	
	private KeyCodeSetter configKCS = new KeyCodeSetter();
	
	private Transform[] myTR = new Transform[2];
	private SpriteRenderer[] mySR = new SpriteRenderer[2];
	/// <summary>
	/// Which face gets the mouth animation: 0 or 1 for a party slot, 2 for the shopkeeper, -1 for
	/// none.
	/// </summary>
	private int talkchara = -1;
	
	private Transform[] caTR = new Transform[2];
	private SpriteRenderer[] caSR = new SpriteRenderer[2];
	
	/// <summary>
	/// Frame counter for the current animation phase; starts at -1 so the first increment gives 0,
	/// and is reset to 0 when a phase ends.
	/// </summary>
	private int walkc = -1;
	
	/// <summary>
	/// Sprite-set index per face: slot 0 uses its character id, slot 1 its id plus 4, the
	/// shopkeeper 8, and -1 marks an empty slot. Each set spans 7 entries of Chr: +0 idle, +1 shown
	/// by the eye counter, +2 shown by the mouth counter, +3..+6 walk frames.
	/// </summary>
	private int[] anil;

	/// <summary>
	/// Per-face countdowns (slot 0, slot 1, shopkeeper); the +1 sprite shows while the value is
	/// below 3, and it restarts at 180–299 after passing zero.
	/// </summary>
	private int[] eyec = new int[3];
	/// <summary>
	/// Per-face 20-frame cycle; a talking face shows its +2 sprite while the value is 10 or more,
	/// which is half the cycle.
	/// </summary>
	private int[] mouthc = new int[3];
	
	private Vector2 tp;
    private Collider2D col;
	/// <summary>
	/// txChr layout used here: life bar by character, its backing at +4, level label at +8, level
	/// sprite at 12 + chara*3 + level, point digits 0–9 at 24..33.
	/// </summary>
	public Sprite[] Chr, txChr;
	
	private SpriteRenderer maSR;
    private GameObject menuGO;
    private CharaTalk storydCT;
    private SoundManager soundM;

    /// <summary>
    /// Item labels, indexed the same as b_icost, the Button_n tags and canbuyf.
    /// </summary>
    public static string[] b_iname = {"体力全回復", "剣レベルMAX"};
    /// <summary>
    /// Point cost per item; the menu also uses 80% of it as the greying threshold.
    /// </summary>
    public static int[] b_icost = {200, 100};
    
	/// <summary>
	/// Depends on scene objects found by exact name, and on Game_WarpJudge already holding the
	/// party, life, level and point values.
	/// </summary>
	void Start(){
		for (int i = 0; i < 2; i++){
			myTR[i] = GameObject.Find("My_" + i.ToString()).transform;
			mySR[i] = GameObject.Find("My_" + i.ToString()).GetComponent<SpriteRenderer>();
			
			caTR[i] = GameObject.Find("Capsel_" + i.ToString()).transform;
			caSR[i] = GameObject.Find("Capsel_" + i.ToString()).GetComponent<SpriteRenderer>();
			
		}
		
		maSR = GameObject.Find("Master").GetComponent<SpriteRenderer>();
		
        menuGO = GameObject.Find("Menu");
        // The menu starts hidden; Update's dialogue branch shows it at talkn 4 or 11.
        menuGO.SetActive(false);
        
        storydCT = GameObject.Find("Talk_Back").GetComponent<CharaTalk>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Starts track 2 only when bgmCheck is false, so music already playing is left alone.
        if (!soundM.bgmCheck()){
        	soundM.bgmPlay(2, 0.25f * Title_ButtonCtrl.bgmvol); //ショップ
        }
        
        // An empty slot (mychara -1) hides its life bar, backing and level sprites; otherwise the
        // bar is mylife*10 wide and 16 high, so life 7 gives 70.
        for (int i = 0; i < 2; i++){
        	if (Game_WarpJudge.mychara[i] == -1){
        		GameObject.Find("Life_" + i.ToString()).SetActive(false);
				GameObject.Find("LifeB_" + i.ToString()).SetActive(false);
				GameObject.Find("Lv_" + i.ToString() + "_NC").SetActive(false);
				GameObject.Find("Lv_" + i.ToString()).SetActive(false);
        	}
        	else{
				GameObject.Find("Life_" + i.ToString()).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i]];
				GameObject.Find("Life_" + i.ToString()).GetComponent<SpriteRenderer>().size = new Vector2(Game_WarpJudge.mylife[i] * 10, 16);
				GameObject.Find("LifeB_" + i.ToString()).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i] + 4];
				GameObject.Find("Lv_" + i.ToString() + "_NC").GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i] + 8];
				GameObject.Find("Lv_" + i.ToString()).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i] * 3 + Game_WarpJudge.mylevel[i] + 12];
			}
		}
		for (int i = 0; i < 5; i++){
			// Shows the points as five digits, ones first: for 1234, i=1 gives (int)(1234/10)=123,
			// 123%10=3, sprite txChr[27].
			GameObject.Find("MPoint_" + i.ToString()).GetComponent<SpriteRenderer>().sprite = txChr[((int)(Game_WarpJudge.point / Mathf.Pow(10, i))) % 10 + 24];
		}
		
		anil = new int[]{Game_WarpJudge.mychara[0], Game_WarpJudge.mychara[1] + 4, 8};
		// Without this, an empty slot 1 would get -1 + 4 = 3 and be animated with set 3.
		if (Game_WarpJudge.mychara[1] == -1){
			anil[1] = -1;
		}
		// Sets 1 and 5 (character 1 in either slot) are raised by 0.02 units.
		for (int i = 0; i < 2; i++){
			if (anil[i] == 1 || anil[i] == 5){
				myTR[i].position = new Vector3(myTR[i].position.x, myTR[i].position.y + 0.02f, 0);
			}
        }
        
        buyn = 0;
        
        talkf[0] = true;
        if (Game_WarpJudge.enddemof[24]){
			talkn = 10;
		}
		else{
			talkn = 0;
		}
        talkf[1] = false;
        
        scenelf = false;
        talkchara = -1;
        walkc = -1;

        // Eye countdowns start at random values of 15–299 so faces do not change in step; mouths
        // start at the top of their cycle.
        for (int i = 0; i < 3; i++){
			eyec[i] = Random.Range(15, 300);
			mouthc[i] = 20;
		}
		// Update waits for this flag to clear before running any animation or dialogue.
		FadeChange.isFadeIn = true;
	}
	
	void Update(){
		// Menu mode: only the eye countdowns drive sprites here, then clicks are tested.
		if (menuGO.activeSelf){
			for (int i = 0; i < anil.Length; i++){
				eyec[i]--;
				if (eyec[i] < 0){
					eyec[i] = Random.Range(180, 300);
				}

				mouthc[i]--;
				if (mouthc[i] < 0){
					mouthc[i] = 20;
				}
			}
			
			for (int i = 0; i < 2; i++){
				if (anil[i] >= 0){
					if (eyec[i] < 3){
						mySR[i].sprite = Chr[anil[i] * 7 + 1];
					}
					else{
						mySR[i].sprite = Chr[anil[i] * 7];
					}
				}
			}
			
			if (anil[2] >= 0){
				if (eyec[2] < 3){
					maSR.sprite = Chr[anil[2] * 7 + 1];
				}
				else{
					maSR.sprite = Chr[anil[2] * 7];
				}
			}

			
			// A mouse click is converted to world space; the selection circle already gives a
			// world point. The collider at that point decides: tag Button_2 leaves, Button_0 and
			// Button_1 buy.
			if (Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)){
                if (Input.GetMouseButtonDown(0)) {
                    tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                }
                else{
                    tp = SelectCircleCtrl.SelectCirclePosition();
                }
                col = Physics2D.OverlapPoint(tp);
                
				if (col != null) {
					if (col.gameObject.tag == "Button_2"){
						soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
						GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = true;
						
						menuGO.SetActive(false);
						talkn = 30;
						talkf[1] = false;
						return;
					}
					
					for (int j = 0; j < 2; j++){
						if (col.gameObject.tag == "Button_" + j.ToString()){
							if (canbuyf[j]){
								soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
								buyn = j;
								
								GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = true;
								
								menuGO.SetActive(false);
								// The menu allows buying at 80% of the cost, so the total is
								// clamped at 0: with 170 points, the 200-point heal leaves 0.
								Game_WarpJudge.point = Mathf.Max(0, Game_WarpJudge.point - b_icost[j]);
								
								for (int i = 0; i < 5; i++){
									GameObject.Find("MPoint_" + i.ToString()).GetComponent<SpriteRenderer>().sprite = txChr[((int)(Game_WarpJudge.point / Mathf.Pow(10, i))) % 10 + 24];
								}
								
								for (int i = 0; i < 2; i++){
                                    // Capsule for slot 0 at x -0.45, slot 1 at x -0.93, both at y
                                    // 1.6; each uses Chr[60+j] for item j.
                                    caTR[i].position = new Vector3((i * -0.48f) - 0.45f, 1.6f, 0);
                                    caSR[i].sprite = Chr[j + 60];
								}
								
								// Enters the capsule phase; this line is started with false as the
								// third argument, unlike the dialogue lines.
								talkn = 20;
								talkf[0] = true;
								talkf[1] = false;
								switch(j){
									case 0:
									storydCT.StartCT("エミノ", "はーい、体力ぜんかーい！！", false);
									break;
									
									case 1:
									storydCT.StartCT("エミノ", "そーれ、レベルマーックス！！", false);
									break;
								}
								return;
							}
							else{
								soundM.sePlay(4, 0.375f * Title_ButtonCtrl.sevol);
								return;
							}
						}
					}
					
				}
			}
		}
		else if (!scenelf){
			// Nothing animates until the fade-in completes.
			if (!FadeChange.isFadeIn){
				if (talkf[0]){
					// Capsule sequence: frames 1–31 slide each capsule down 0.07 per frame (2.17
					// units), frame 89 applies the item, frames 90–120 slide it back up, and frame
					// 120 sets talkn 11, which reopens the menu.
					if (talkn == 20){
						walkc++;
						for (int i = 0; i < anil.Length; i++){
							eyec[i]--;
							if (eyec[i] < 0){
								eyec[i] = Random.Range(180, 300);
							}

							mouthc[i]--;
							if (mouthc[i] < 0){
								mouthc[i] = 20;
							}
						}
						
						for (int i = 0; i < 2; i++){
							if (anil[i] >= 0){
								if (eyec[i] < 3){
									mySR[i].sprite = Chr[anil[i] * 7 + 1];
								}
								else{
									mySR[i].sprite = Chr[anil[i] * 7];
								}
							}
						}
						
						// In this phase the shopkeeper's mouth animates instead of the eyes.
						if (anil[2] >= 0){
							if (mouthc[2] >= 10){
								maSR.sprite = Chr[anil[2] * 7 + 2];
							}
							else{
								maSR.sprite = Chr[anil[2] * 7];
							}
						}
						
						for (int i = 0; i < 2; i++){
							// Only occupied slots move a capsule and receive the item; when
							// anil[1] is -1, slot 1's capsule stays where it was placed.
							if (anil[i] != -1){
								if (0 < walkc && walkc <= 31){
									caTR[i].position = new Vector3(caTR[i].position.x, caTR[i].position.y - 0.07f, 0);
								}
								else if (89 < walkc && walkc <= 120){
                                    caTR[i].position = new Vector3(caTR[i].position.x, caTR[i].position.y + 0.07f, 0);
								}
								else if (walkc == 89){
									switch (buyn){
										case 0:
										// Full heal sets life to 10, a 100-wide bar; the level
										// item sets level 2, the last of the three level sprites.
										Game_WarpJudge.mylife[i] = 10;
										GameObject.Find("Life_" + i.ToString()).GetComponent<SpriteRenderer>().size = new Vector2(Game_WarpJudge.mylife[i] * 10, 16);
										break;
										
										case 1:
										Game_WarpJudge.mylevel[i] = 2;
										GameObject.Find("Lv_" + i.ToString()).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i] * 3 + Game_WarpJudge.mylevel[i] + 12];
										break;
									}
								}
							}
						}
						
						// Sounds follow the sequence: 31 as the capsules start down, 32 after they
						// land, 24 and 31 when the item applies.
						if (walkc == 1){
							soundM.sePlay(31, 0.375f * Title_ButtonCtrl.sevol);
						}
						if (walkc == 32){
							soundM.sePlay(32, 0.375f * Title_ButtonCtrl.sevol);
						}
						
						if (walkc == 89){
							soundM.sePlay(24, 0.375f * Title_ButtonCtrl.sevol);
							soundM.sePlay(31, 0.375f * Title_ButtonCtrl.sevol);
						}
						
						if (walkc >= 120){
							walkc = 0;
							talkn = 11;
							talkf[0] = false;
						}
					}
					else{
						// Walk phase for the walk-in (talkn below 30) and the walk-out (talkn 31):
						// each present member moves 0.03 per frame right or left.
						walkc++;
						if (talkn < 30){
							myTR[0].position = new Vector3(myTR[0].position.x + 0.03f, myTR[0].position.y, 0);
						}
						else{
							myTR[0].position = new Vector3(myTR[0].position.x - 0.03f, myTR[0].position.y, 0);
						}
						// Set 2 loops 18 frames in 3-frame steps (walk frames 3,4,3,5,6,5); set 3
						// loops 30 frames in 5-frame steps (3,4,5,4,3,6); others loop 30 frames in
						// 5-frame steps with the set 2 pattern.
						switch(anil[0]){
							case 2:
							switch((walkc % 18) / 3){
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
							switch((walkc % 30) / 5){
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
							switch((walkc % 30) / 5){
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
						if (anil[1] >= 0){
							if (talkn < 30){
								myTR[1].position = new Vector3(myTR[1].position.x + 0.03f, myTR[1].position.y, 0);
							}
							else{
								myTR[1].position = new Vector3(myTR[1].position.x - 0.03f, myTR[1].position.y, 0);
							}
							// Slot 1's sets are offset by 4, so 6 matches set 2 and 7 matches set
							// 3.
							switch(anil[1]){
								case 6:
								switch((walkc % 18) / 3){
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
								switch((walkc % 30) / 5){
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
								switch((walkc % 30) / 5){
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
						
						// The walk lasts 41 frames (walkc 0 to 40), 1.23 units. The shopkeeper is
						// reset only on the walk-in, so Chr[59] set before the walk-out stays.
						if (walkc >= 40){
							for (int i = 0; i < 2; i++){
								if (anil[i] >= 0){
									mySR[i].sprite = Chr[anil[i] * 7];
								}
							}
							if (talkn < 30 && anil[2] >= 0){
								maSR.sprite = Chr[anil[2] * 7];
							}
							walkc = 0;
							talkf[0] = false;
						}
					}
				}
				else{
					// Talking mode: the face named by talkchara animates its mouth, the others
					// their eyes.
					for (int i = 0; i < anil.Length; i++){
						eyec[i]--;
						if (eyec[i] < 0){
							eyec[i] = Random.Range(180, 300);
						}

						mouthc[i]--;
						if (mouthc[i] < 0){
							mouthc[i] = 20;
						}
					}
					
					for (int i = 0; i < 2; i++){
						if (anil[i] >= 0){
							if (i == talkchara && mouthc[i] >= 10){
								mySR[i].sprite = Chr[anil[i] * 7 + 2];
							}
							else if (i != talkchara && eyec[i] < 3){
								mySR[i].sprite = Chr[anil[i] * 7 + 1];
							}
							else{
								mySR[i].sprite = Chr[anil[i] * 7];
							}
						}
					}
					
					if (anil[2] >= 0){
						if (2 == talkchara && mouthc[2] >= 10){
							maSR.sprite = Chr[anil[2] * 7 + 2];
						}
						else if (2 != talkchara && eyec[2] < 3){
							maSR.sprite = Chr[anil[2] * 7 + 1];
						}
						else{
							maSR.sprite = Chr[anil[2] * 7];
						}
					}
				}
				// Starts the line for talkn once; talkf[1] then blocks re-entry until a key
				// advances talkn.
				if (!talkf[0] && !talkf[1]){
					switch (talkn){
						case 0:
						talkchara = 2;
						storydCT.StartCT("エミノ", "ちはー、エミノでーす。", true);
						break;

						case 1:
						talkchara = 2;
						storydCT.StartCT("エミノ", "ユー達のポインツと交換で、ミーの所のカプセル、\n入れるよー。", true);
						break;

						case 2:
						talkchara = 2;
						storydCT.StartCT("エミノ", "カプセル入れば減った体力全快したり、剣レベル一気に\n3に上がったりと、すぐ立て直し、できるよ。", true);
						break;

						case 3:
						talkchara = 2;
						storydCT.StartCT("エミノ", "ではでは、入りたいカプセル、選んでー。", true);
						break;

						case 10:
						talkchara = 2;
						string charaname = "";
                        // Names the slot 0 character by its id 0–3; any other id leaves the name
                        // empty.
                        switch(anil[0])
						{
							case 0:
							charaname = "ソラ";
							break;
							
							case 1:
							charaname = "リン";
							break;
							
							case 2:
							charaname = "サカエ";
							break;
							
							case 3:
							charaname = "ミヤ";
							break;
						}
						storydCT.StartCT("エミノ", "あらら、" + charaname + "ちゃん、疲れたまってきた？\n入りたいカプセル、選んでー。", true);
						break;

						case 4:
						// Opens the menu and greys items: k=2 gives colour 1.0 and buyable, k=1
						// gives 0.5 and blocked. An item is blocked if points are below 80% of
						// cost in integer math (200 → 160, 100 → 80), or if every present member
						// already has life 10 (heal) or level 2 (level item).
						case 11:
						storydCT.ResetCT();
						GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = false;
						menuGO.SetActive(true);
						for (int i = 0; i < 2; i++){
							int k = 2;
							if (Game_WarpJudge.point < b_icost[i] * 8/10){
								k = 1;
							}
							
							if (i == 0 && Game_WarpJudge.mylife[0] >= 10){
								if (Game_WarpJudge.mylife[1] >= 10 || Game_WarpJudge.mychara[1] == -1){
									k = 1;
								}
							}
							if (i == 1 && Game_WarpJudge.mylevel[0] >= 2){
								if (Game_WarpJudge.mylevel[1] >= 2 || Game_WarpJudge.mychara[1] == -1){
									k = 1;
								}
							}
							canbuyf[i] = (k == 2);
							
							menuGO.transform.Find("Menu_T").Find("Button_" + i.ToString()).GetComponent<SpriteRenderer>().color = new Color((float)k/2, (float)k/2, (float)k/2);
							menuGO.transform.Find("Menu_Canvas").Find("T_Button_" + i.ToString()).GetComponent<Text>().text = b_iname[i] + "<size=\"12\"> - " + b_icost[i].ToString() + "PT</size>";
						}
						break;

						case 30:
						talkchara = 2;
						storydCT.StartCT("エミノ", "無理するの、ダメよー。", true);
						break;

						case 31:
						// Marks the intro as seen, starts the fade-out and switches Update to
						// waiting for the scene change.
						Game_WarpJudge.enddemof[24] = true;
						FadeChange.isFadeOut = true;
						scenelf = true;
						break;

						case 20:
						break;
					}
					talkf[1] = true;
					return;
				}
				else if (!talkf[0] && talkf[1]){
					// Advances only when storydCT.talkf is false and a key is pressed in the same
					// frame.
					if (!storydCT.talkf && Input.anyKeyDown) {
						talkn++;
						talkf[1] = false;
					}
					// After the leaving line, turns the party around, swaps the shopkeeper to
					// Chr[59] and starts the walk-out; when it ends, case 31 runs.
					if (talkn == 31 && !talkf[1]){
						for (int i = 0; i < 2; i++){
							mySR[i].flipX = true;
						}
						maSR.sprite = Chr[59];
						storydCT.ResetCT();
						talkf[0] = true;
						return;
					}
				}
			}
		}
		else if (!FadeChange.isFadeOut){
			// Keeps the SoundManager object alive across the scene load.
			DontDestroyOnLoad(GameObject.Find("SoundManager"));
			SceneManager.LoadScene("map");
		}
	}
}
