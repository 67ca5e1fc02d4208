/*
 * Runs the sage's shop scene: the party walks in, the sage greets them, a menu of teachings opens,
 * and a chosen teaching is played line by line. Leaving walks the party back out and then fades to
 * the map. The single counter talkn picks the next step; talkf[0] marks walking, and talkf[1]
 * marks a step already shown and waiting for a key. Update has three branches: menu open, walking
 * or talking, and loading the map once the fade-out has finished. WisLines builds each teaching's
 * lines from the player's current key names.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Shop3_ButtonCtrl : MonoBehaviour
{
	/// <summary>
	/// Indexed by teaching number; this file uses only the first b_wname.Length entries. The array
	/// is static, so the heard marks last across visits to the shop.
	/// </summary>
	public static bool[] endwisf = new bool[120];	//賢者の教えを聞いたフラグ
	
	private int wisn = 0;	//聞いている教えの番号
	
	/// <summary>
	/// Steps of talkn: 0 to 3 are the first-visit greeting, 10 the return greeting, 4 and 11 open
	/// the menu, 20 to 29 a teaching's lines, 30 the farewell, and 31 the walk out and fade.
	/// </summary>
	private int talkn = 0;
	private bool[] talkf = new bool[2];
	
	private bool scenelf = false;
	
	private KeyCodeSetter configKCS = new KeyCodeSetter();
	
	private Transform[] myTR = new Transform[2];
	private SpriteRenderer[] mySR = new SpriteRenderer[2];
	private int talkchara = -1;
	
	private int walkc = -1;
	
	/// <summary>
	/// Sprite-block numbers for the 1P member, the 2P member (offset by 4, or -1 if absent) and the
	/// sage (8). Each block is seven sprites in Chr: +0 rest, +1 shown while eyec is below 3, +2
	/// while speaking, and +3 to +6 the walk cycle.
	/// </summary>
	private int[] anil;

	/// <summary>
	/// Per-figure countdowns. eyec shows the +1 frame during its last 3 counts, and mouthc cycles
	/// over 20 frames to open the mouth of whoever is speaking.
	/// </summary>
	private int[] eyec = new int[3];
	private int[] mouthc = new int[3];
	
	private Vector2 tp;
    private Collider2D col;
	public Sprite[] Chr, txChr;
	
	private SpriteRenderer maSR;
    private GameObject menuGO;
    private CharaTalk storydCT;
    private SoundManager soundM;

    /// <summary>
    /// Button_i's tag matches teaching i, and the exit is the next button: Button_8 with these
    /// eight names. The shop table builds Length + 1 buttons, so adding a name moves the exit.
    /// </summary>
    public static string[] b_wname = {"操作キー", "剣のレベル", "ポイント", "中継地点とミス", "紅茶・合羽・跳び台", "珍しい品", "二人で遊ぶ", "地図と交代キー"};
    
	void Start(){
		for (int i = 0; i < 2; i++){
			myTR[i] = GameObject.Find("My_" + i.ToString()).transform;
			mySR[i] = GameObject.Find("My_" + i.ToString()).GetComponent<SpriteRenderer>();
		}
		
		maSR = GameObject.Find("Master").GetComponent<SpriteRenderer>();
		
        menuGO = GameObject.Find("Menu");
        menuGO.SetActive(false);
        
        storydCT = GameObject.Find("Talk_Back").GetComponent<CharaTalk>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        // Music 2 starts only if nothing is playing, so a track kept from the previous scene
        // continues.
        if (!soundM.bgmCheck()){
        	soundM.bgmPlay(2, 0.25f * Title_ButtonCtrl.bgmvol); //ショップ
        }
        
        for (int i = 0; i < 2; i++){
        	// A slot holding -1 has no member, so its life and level displays are hidden.
        	if (Game_WarpJudge.mychara[i] == -1){
        		GameObject.Find("Life_" + i.ToString()).SetActive(false);
				GameObject.Find("LifeB_" + i.ToString()).SetActive(false);
				GameObject.Find("Lv_" + i.ToString() + "_NC").SetActive(false);
				GameObject.Find("Lv_" + i.ToString()).SetActive(false);
        	}
        	else{
				GameObject.Find("Life_" + i.ToString()).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i]];
				// The gauge width is 10 per life point, so 6 life gives a size of 60 by 16.
				GameObject.Find("Life_" + i.ToString()).GetComponent<SpriteRenderer>().size = new Vector2(Game_WarpJudge.mylife[i] * 10, 16);
				GameObject.Find("LifeB_" + i.ToString()).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i] + 4];
				GameObject.Find("Lv_" + i.ToString() + "_NC").GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i] + 8];
				// Level sprites come three per character from index 12: character 1 at level 2
				// uses 12 + 3 + 2 = 17.
				GameObject.Find("Lv_" + i.ToString()).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i] * 3 + Game_WarpJudge.mylevel[i] + 12];
			}
		}
		for (int i = 0; i < 5; i++){
			// Digit i of the points, lowest first, picks sprite 24 + digit. For example, 4730
			// points gives 0, 3, 7, 4, 0 for MPoint_0 to MPoint_4.
			GameObject.Find("MPoint_" + i.ToString()).GetComponent<SpriteRenderer>().sprite = txChr[((int)(Game_WarpJudge.point / Mathf.Pow(10, i))) % 10 + 24];
		}
		
		// With no 2P member, -1 + 4 makes 3, so the check below puts it back to -1.
		anil = new int[]{Game_WarpJudge.mychara[0], Game_WarpJudge.mychara[1] + 4, 8};
		if (Game_WarpJudge.mychara[1] == -1){
			anil[1] = -1;
		}
		for (int i = 0; i < 2; i++){
			// Blocks 1 and 5 are the same character as 1P or 2P, and that figure is raised by 0.02
			// units.
			if (anil[i] == 1 || anil[i] == 5){
				myTR[i].position = new Vector3(myTR[i].position.x, myTR[i].position.y + 0.02f, 0);
			}
        }
        
        wisn = 0;
        
        talkf[0] = true;
        // enddemof[26] is set when the party leaves, so later visits go straight to the short
        // greeting at talkn 10.
        if (Game_WarpJudge.enddemof[26]){
			talkn = 10;
		}
		else{
			talkn = 0;
		}
        talkf[1] = false;
        
        scenelf = false;
        talkchara = -1;
        walkc = -1;

        for (int i = 0; i < 3; i++){
			// Integer Random.Range excludes its top, so the first blinks come 15 to 299 frames in,
			// and later waits are 180 to 299.
			eyec[i] = Random.Range(15, 300);
			mouthc[i] = 20;
		}
		FadeChange.isFadeIn = true;
	}
	
	void Update(){
		// While the menu is open, only the rest and blink frames are drawn and clicks are tested.
		// The walk and talk branch below does not run.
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

			
			// A mouse press and a select-circle press each give a world point. The collider found
			// there chooses a button by its tag.
			if (Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)){
                if (Input.GetMouseButtonDown(0)) {
                    tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                }
                else{
                    tp = SelectCircleCtrl.SelectCirclePosition();
                }
                col = Physics2D.OverlapPoint(tp);
                
				if (col != null) {
					//帰る
					if (col.gameObject.tag == "Button_" + b_wname.Length.ToString()){
						soundM.sePlay(3, 0.375f * Title_ButtonCtrl.sevol);
						GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = true;
						
						menuGO.SetActive(false);
						talkn = 30;
						talkf[1] = false;
						return;
					}
					
					//教えを聞く
					for (int j = 0; j < b_wname.Length; j++){
						if (col.gameObject.tag == "Button_" + j.ToString()){
							soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
							wisn = j;
							
							GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = true;
							
							menuGO.SetActive(false);
							// A teaching starts at talkn 20, so its k-th line is step 20 + k.
							// Clearing talkf[1] makes the next talking frame show that line.
							talkn = 20;
							talkf[1] = false;
							return;
						}
					}
					
				}
			}
		}
		else if (!scenelf){
			// Nothing moves or talks until the fade-in ends.
			if (!FadeChange.isFadeIn){
				if (talkf[0]){
					// Below talkn 30 the party walks right, into the shop; from the farewell on it
					// walks left. Each walk moves 0.03 units per frame and ends after 40 frames.
					walkc++;
					if (talkn < 30){
						myTR[0].position = new Vector3(myTR[0].position.x + 0.03f, myTR[0].position.y, 0);
					}
					else{
						myTR[0].position = new Vector3(myTR[0].position.x - 0.03f, myTR[0].position.y, 0);
					}
					switch(anil[0]){
						case 2:
						// Block 2 uses an 18-frame cycle of six 3-frame steps; walkc = 7 gives
						// step 2 and frame +3.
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
						// Block 3 uses six 5-frame steps with the frame order +3, +4, +5, +4, +3,
						// +6.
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
						// Other blocks use six 5-frame steps with the order +3, +4, +3, +5, +6,
						// +5.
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
						// The 2P blocks 6 and 7 are characters 2 and 3 offset by 4, so they follow
						// the same cycles as 1P blocks 2 and 3.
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
					
					if (walkc >= 40){
						for (int i = 0; i < 2; i++){
							if (anil[i] >= 0){
								mySR[i].sprite = Chr[anil[i] * 7];
							}
						}
						// The sage's sprite is reset only after the walk in. On the walk out it
						// keeps the sprite set when the farewell ended.
						if (talkn < 30 && anil[2] >= 0){
							maSR.sprite = Chr[anil[2] * 7];
						}
						// walkc goes back to 0, ready for the walk out. Clearing talkf[0] lets the
						// talk steps below run.
						walkc = 0;
						talkf[0] = false;
					}
				}
				else{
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
							// The speaking figure opens its mouth during the upper half of each
							// 20-frame mouthc cycle, while the others blink.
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
				// Each step runs once: it shows a line or opens the menu, then sets talkf[1] so
				// the branch below waits for a key before talkn advances.
				if (!talkf[0] && !talkf[1]){
					switch (talkn){
						case 0:
						talkchara = 2;
						storydCT.StartCT("賢者", "ほっほっ、よう来たのう。\n儂はこの地に住む、賢者じゃ。", true);
						break;

						case 1:
						talkchara = 2;
						storydCT.StartCT("賢者", "おぬし達が旅で迷わんよう、\nこの世界のしくみを教えてしんぜよう。", true);
						break;

						case 2:
						talkchara = 2;
						storydCT.StartCT("賢者", "ポイントはいらんぞ。\n同じ教えでも、何度でも聞いていくがよい。", true);
						break;

						case 3:
						talkchara = 2;
						storydCT.StartCT("賢者", "さて、どの教えを聞きたいかの？", true);
						break;

						case 10:
						talkchara = 2;
						storydCT.StartCT("賢者", "ほっほっ、また来たか。\nどの教えを聞きたいかの？", true);
						break;

						case 4:
						case 11:
						storydCT.ResetCT();
						GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = false;
						menuGO.SetActive(true);
						//聞いた教えには印
						for (int i = 0; i < b_wname.Length; i++){
							if (endwisf[i]){
								// Heard teachings get a smaller suffix through the Text
								// component's rich-text size tag.
								menuGO.transform.Find("Menu_Canvas").Find("T_Button_" + i.ToString()).GetComponent<Text>().text = b_wname[i] + "<size=\"12\"> - 済</size>";
							}
							else{
								menuGO.transform.Find("Menu_Canvas").Find("T_Button_" + i.ToString()).GetComponent<Text>().text = b_wname[i];
							}
						}
						break;

						case 30:
						talkchara = 2;
						storydCT.StartCT("賢者", "教えを忘れずにの。 また来るがよい。", true);
						break;

						case 31:
						Game_WarpJudge.enddemof[26] = true;
						FadeChange.isFadeOut = true;
						scenelf = true;
						break;

						default:
						//教えの20行目から
						if (talkn >= 20 && talkn < 30){
							talkchara = 2;
							storydCT.StartCT("賢者", WisLines(wisn)[talkn - 20], true);
						}
						break;
					}
					talkf[1] = true;
					return;
				}
				else if (!talkf[0] && talkf[1]){
					// A key press advances the step only while storydCT.talkf is false.
					if (!storydCT.talkf && Input.anyKeyDown) {
						talkn++;
						talkf[1] = false;
					}
					//教えを聞き終わった
					if (talkn >= 20 && talkn < 30 && talkn - 20 >= WisLines(wisn).Length){
						endwisf[wisn] = true;
						talkn = 11;
					}
					// Once the farewell is dismissed, both figures flip to face left, the sage's
					// sprite changes and talkf[0] restarts the walk. Step 31 then fades out after
					// the walk ends.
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
			// Keeps the SoundManager object through the load into the map scene.
			DontDestroyOnLoad(GameObject.Find("SoundManager"));
			SceneManager.LoadScene("map");
		}
	}

	//賢者の教え(キーは今の設定で)
	string[] WisLines(int n){
		// Key names are rebuilt on each call from keyconf row 0 for 1P and row 1 for 2P, so the
		// lines always show the current setting.
		string[] k = new string[9];
		string[] k2 = new string[9];
		for (int i = 0; i < 9; i++){
			k[i] = "「" + configKCS.KNumToStr(Title_ButtonCtrl.keyconf[0, i]) + "」";
			k2[i] = "「" + configKCS.KNumToStr(Title_ButtonCtrl.keyconf[1, i]) + "」";
		}
		// Cases 0 to 6 match b_wname indexes; any other n, including 7, gets the last set.
		switch (n){
			case 0:
			return new string[]{
				k[2] + k[3] + "で歩いて、" + k[4] + "でジャンプじゃ。\n" + k[5] + "で剣、" + k[6] + "で弾を撃てるぞい。",
				"弾のキーは押し続けてから離すと、\n力をためた弾が撃てるのじゃ。",
				k[7] + "でポーズ、" + k[8] + "は交代キーじゃ。\nキーは、ファイルを選ぶ画面で変えられるぞい。"};

			case 1:
			return new string[]{
				"剣のレベルは1から3まで。 敵に当たると、\n体力が1減って、レベルも1つ下がってしまう。",
				"レベルは、道で拾える品で1つ上がる。\nエミノのカプセルなら、一気に3じゃ。",
				"体力は10まで。 こちらもエミノのカプセルで、\nすっかり元通りになるぞい。"};

			case 2:
			return new string[]{
				"ポイントは、宝を拾ったり、\nポイントブロックを叩いたりしてたまる。",
				"弾は1発撃つごとにポイントを使う。\nソラは2、ミヤは4、リンは6、サカエは10じゃ。\nポイントが0では、弾は撃てん。",
				"店では、値段の8割のポイントがあれば買える。\n足りん分はおまけで、ポイントは0で止まるぞい。"};

			case 3:
			return new string[]{
				"ステージの中継地点に1Pが触れると、記録される。\n次にそのステージに入れば、そこから始まるぞい。",
				"ただし、ゴールしたり他のステージに入ったりすると、\n記録は消えてしまうのじゃ。",
				"1Pがやられたり、穴や溶岩に落ちたりするとミス。\n地図に戻されて、体力は6、剣はレベル1からじゃ。"};

			case 4:
			return new string[]{
				"ヘキルの紅茶は、敵にやられて体力が尽きた時、\n銅は2、銀は6、金は10だけ体力を戻してくれる。\n一度使えば、なくなるがの。",
				"合羽を着ておれば、たいていの敵に当たっても\n体力もレベルも減らん。 代わりに合羽がすり減る。\n銅は2回、銀は5回、金は8回じゃ。",
				"跳び台があれば、溶岩や沼に落ちても跳ね上がれる。\n銅は2回、銀は4回、金は6回使えるぞい。"};

			case 5:
			return new string[]{
				"腕時計があれば、一度ゴールしたステージで、\nポーズ中に交代キーを押すと地図に戻れる。",
				"ウルトラカードは、弾のポイントが半分で済む。\n闇のグローブは、弾の力が倍の速さでたまる。",
				"通信機があれば、遊んでいる最中に交代キーで、\nソラ、リン、サカエ、ミヤの順に入れ替われるぞい。"};

			case 6:
			return new string[]{
				"2Pの" + k2[7] + "で、いつでも2人目が加われる。\nもう一度押せば、抜けられるぞい。",
				"その時" + k2[0] + "でソラ、" + k2[3] + "でリン、\n" + k2[1] + "でサカエ、" + k2[2] + "でミヤじゃ。\n何も押さねば、誰が来るかはおまかせじゃ。"};

			default:
			return new string[]{
				"地図では、行きたい所を選べば、道を歩いていく。\n今いる所をもう一度選べば、中に入れるぞい。",
				"ユウイチに頼めば、一度行ったゾーンへワープできる。\nゾーンの像を全て集めれば、隠れた道が開くぞい。",
				"交代キーを押しながら店に入れば、\nはじめの話をもう一度聞けるぞい。"};
		}
	}
}
