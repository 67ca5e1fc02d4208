/*
 * Runs one stage scene as a state machine keyed on the static gamef: 0 waits for the fade-in, 1 is
 * play (pause, 2P join or leave, reset, miss countdown), 2 enters a new area or a demo scene after
 * a fade-out, 3 records a clear and picks the next scene, and 4 and 5 go back to the map. Start
 * finds the HUD sprite renderers and spawns the player controllers. When area is -1, it also reads
 * the stage CSV to fill warpp before AreaStart builds the map. The fields are public static, so
 * they outlive scene loads and can be reached from other classes, and the public Draw methods and
 * OnBoss redraw the HUD from them. Every scene switch first keeps the SoundManager object across
 * the load and stops its BGM.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Game_WarpJudge : MonoBehaviour {

	//----変数定義----

	public static bool[]	statuesf = new bool[2];	//プレイヤーズスターフラグ
	/// <summary>
	/// Element 0 is the area to enter, and elements 1 and 2 go to MapInit with stage and area;
	/// Start fills it from the stage CSV, and state 2 reads element 0 again after the fade-out.
	/// </summary>
	public static int[]		warpp = new int[3];	//ワープスタート判別用

	public static int gamef;	//ゲームの状況
	public static int[]		mychara = new int[2];	//プレイヤーになってるキャラ[1Pと2P]
	public static int[]		mylife = new int[2];	//プレイヤーのライフ[1Pと2P]
	public static int[]		mylevel = new int[2];	//プレイヤーのレベル[1Pと2P]
	public static bool[]	equip = new bool[4];	//装備状況
	public static bool		pausef;		//ポーズ中フラグ
	public static bool		talkf;		//イベント中フラグ
	public static int		stage;		//現在のステージ位置
	/// <summary>
	/// -1 means no checkpoint; Start compares this with stage to choose which CSV row gives the
	/// start point.
	/// </summary>
	public static int		checkps;	//最後に立ち寄った小屋のあるステージ位置
	public static int		area;		//現在のエリア
	public static bool		missf;		//ミスのフラグ[ミスした時に配置]
	/// <summary>
	/// Counted down once per frame in state 1 while missf is set; at zero or below the game-over
	/// fade starts.
	/// </summary>
	public static int		missc;		//次のゲームまでのカウント
	/// <summary>
	/// When true, the clear is stored in goalf at stage+75 instead of stage.
	/// </summary>
	public static bool		clearrf;	//クリア所要時間判別フラグ
	public static int		clearc;		//次の画面までのカウント
	public static bool[]	enddemof = new bool[30];	//デモプレイ済みフラグ
	/// <summary>
	/// Indices 0-74 hold normal clears and 75-149 the clears made with clearrf set, so both halves
	/// are indexed by stage.
	/// </summary>
	public static bool[]	goalf = new bool[150];		//ゴール済フラグ
	public static bool[]	statuef = new bool[75];		//スターが取れてるかどうか
	public static bool		bossf;		//ボスバトル用フラグ
	public static GameObject	bossob;		//ボスオブジェクト
	public static int		bosslifem;	//ボストータルライフ量
	public static int		bosslifegl;	//ゲージ数
	public static int		point;		//現在のポイント
	public static int		tea, coat, spring;	//装備品持ってるかどうか
	public static int		deadc;		//ゲームオーバー回数
	public static int		filen;		//セーブファイル番号

	//その他
	//ゲームの状況で0:フェード待ち中,1:ゲーム中,2:エリア移動フェード待ち中,3:クリア時
	//4:ゲームオーバー時,5:リセット時

	private CSVReader		csvCB = new CSVReader();	//CSVファイルを扱う


	//----ステージ用----

	public Sprite[]		stChr;		//描画キャラ用の配列

	/// <summary>
	/// Paired per player: index side*2 holds the Life_ object whose width DrawGuage sets, and
	/// side*2+1 holds the LifeB_ object; mylevelSR uses the same side*2 pairing.
	/// </summary>
	private SpriteRenderer[]	mylifeSR = new SpriteRenderer[4];	//残ライフの数量
	private SpriteRenderer[]	mylevelSR = new SpriteRenderer[4];	//レベル表示
	private SpriteRenderer[]	pointSR = new SpriteRenderer[5];	//ポイント数
	/// <summary>
	/// Slots 0-2 show the tea, coat and spring icons, 3-6 mirror equip[0..3], 7-9 show sprites
	/// chosen from the tea, coat and spring values, and 10 shows the star icon.
	/// </summary>
	private SpriteRenderer[]	equipSR = new SpriteRenderer[11];	//装備品
	/// <summary>
	/// Slot 0 is the fill sized from the boss's current life, slot 1 the frame sized from the gauge
	/// count.
	/// </summary>
	private SpriteRenderer[]	bolifeSR = new SpriteRenderer[2];	//ボスライフ数

	private Game_MyCtrl		myMC;		//My_(n)Pを所持するスクリプト
	private Game_EnemyBorn	enpEB;		//敵キャラのスクリプト
	private SoundManager	soundM;		//SEファイルを扱う



	//----ステージ用共通処理や各エリア初期化----

	private void Start () {
		//ライフ表示とレベル表示とポイント表示及び装備品
		for( int i=0; i<2; i++) {
			// Every named object must exist in the scene, since GetComponent on a null from
			// GameObject.Find throws.
			mylifeSR[i*2] = GameObject.Find("Life_"+i.ToString()).GetComponent<SpriteRenderer>();
			mylifeSR[i*2+1] = GameObject.Find("LifeB_"+i.ToString()).GetComponent<SpriteRenderer>();
			mylevelSR[i*2] = GameObject.Find("Lv_"+i.ToString()+"_NC").GetComponent<SpriteRenderer>();
			mylevelSR[i*2+1] = GameObject.Find("Lv_"+i.ToString()).GetComponent<SpriteRenderer>();
		}
		for( int i=0; i<5; i++)	pointSR[i] = GameObject.Find("Point_"+i.ToString()).GetComponent<SpriteRenderer>();
		for( int i=0; i<11; i++) equipSR[i] = GameObject.Find("Equip_"+i.ToString()).GetComponent<SpriteRenderer>();

		bolifeSR[0] = GameObject.Find("Life_2").GetComponent<SpriteRenderer>();
		bolifeSR[1] = GameObject.Find("LifeB_2").GetComponent<SpriteRenderer>();

		//キャラ制御を生成
		Instantiate( Resources.Load("Prefabs/My_1P") as GameObject);
		// The spawned copy is found by the "(Clone)" suffix Unity adds to instantiated objects.
		myMC = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();
		myMC.SetID(0);

		//2Pキャラ制御を生成
		if(mychara[1] >= 0 ) {
			// mychara[1] of -1 means there is no second player, so no 2P controller is spawned.
			Instantiate( Resources.Load("Prefabs/My_2P") as GameObject).GetComponent<Game_MyCtrl>().SetID(1);
		}
		enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();

		//SEファイルを扱う
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		//----各変数初期化とエリア名読み込みをする----

		gamef = 0;
		pausef = false;
		talkf = false;

		//区間最初から始まる判定
		if(area == -1) {
			//scsvのデータを読み込む
			csvCB.CSVRead( "Stages/s"+stage.ToString());

			// Row 1 of the CSV is used when the last hut was in this stage; otherwise row 0 is
			// used, and the checkpoint and both star flags are cleared.
			if(checkps == stage) {
				//チェックポイントから始め
				for( int i=0; i<3; i++)	warpp[i] = int.Parse(csvCB.csvDatas[1][i]);
				statuesf[1] = false;
			}
			else {
				//読み込んだ区間スタート位置
				for( int i=0; i<3; i++)	warpp[i] = int.Parse(csvCB.csvDatas[0][i]);
				checkps = -1;
				statuesf[0] = false;
				statuesf[1] = false;

			}
			// Skipped when area is not -1; warpp then keeps its current values, and only area is
			// taken from it.
			StateReset();
		}
		area = warpp[0];

		//エリアの描写をする
		AreaStart();

		// gamef stays 0 until Update sees FadeChange.isFadeIn go false.
		FadeChange.isFadeIn = true;
	}

	private void Update () {
		//----ゲーム詳細処理----

		if(gamef == 0) {//ゲーム開始時フェードイン待ち
			if(!FadeChange.isFadeIn)	gamef = 1;
		}
		else if(gamef == 1) {//ゲーム中

			//----通常時処理----

			//ポーズ
			if( Game_GetButton.btn[0,1,7]) {
				//ポーズ状態の変更と効果音を鳴らす
				soundM.sePlay(6, 0.375f*Title_ButtonCtrl.sevol);
				// The same button both opens and closes the pause panel, so equipSR is filled or
				// hidden to match the new state.
				pausef = !pausef;

				if(pausef) {
					//装備中物品表示
					equipSR[0].enabled = true;
					// Values above zero pick sprites from stChr[40] on: tea 1 gives stChr[40], and
					// tea 3 gives stChr[42]. Zero uses stChr[37] and hides equipSR[7].
					if(tea > 0) {
						equipSR[0].sprite = stChr[34];
						equipSR[7].enabled = true;
						equipSR[7].sprite = stChr[tea-1+40];
					}
					else {
						equipSR[0].sprite = stChr[37];
						equipSR[7].enabled = false;
					}
					equipSR[1].enabled = true;
					if(coat > 0) {
						equipSR[1].sprite = stChr[35];
						equipSR[8].enabled = true;
						equipSR[8].sprite = stChr[coat-1+40];
					}
					else {
						equipSR[1].sprite = stChr[38];
						equipSR[8].enabled = false;
					}
					equipSR[2].enabled = true;
					if(spring > 0) {
						equipSR[2].sprite = stChr[36];
						equipSR[9].enabled = true;
						equipSR[9].sprite = stChr[spring-1+40];
					}
					else {
						equipSR[2].sprite = stChr[39];
						equipSR[9].enabled = false;
					}

					//その他装備品
					for(int i=0; i<4; i++)	equipSR[3+i].enabled = equip[i];
					// The star icon shows when either player took the star this run or when one is
					// already stored for this stage; its sprite depends on whether stage is below
					// 64.
					equipSR[10].enabled = statuesf[0] || statuesf[1] || statuef[stage];
					if(stage < 64)	equipSR[10].sprite = stChr[50];
					else	equipSR[10].sprite = stChr[51];
				}
				else {
					for(int i=0; i<11; i++)	equipSR[i].enabled = false;
				}
			}

			//キャラ入れ替え
			if( !pausef && !talkf && !missf && Game_GetButton.btn[1,1,7]) {
				// With no 2P, the button adds one; otherwise it removes the existing 2P, but only
				// when its GetDie returns 0.
				if( mychara[1] == -1) {//キャラなし状態なら入れ替え

					// Stage 73 before its goal forces character 0. Otherwise the first held button
					// in the order [0], [3], [1], [2] picks characters 0-3, and with none held
					// Random.Range(0,4) picks 0-3, since its int upper bound is exclusive.
					soundM.sePlay(50, 0.375f*Title_ButtonCtrl.sevol);	//効果音

					//状態に応じてキャラ入れ替え
					if(stage == 73 && !goalf[stage] )	mychara[1] = 0;
					else if(Game_GetButton.btn[1,0,0]) mychara[1] = 0;
					else if(Game_GetButton.btn[1,0,3]) mychara[1] = 1;
					else if(Game_GetButton.btn[1,0,1]) mychara[1] = 2;
					else if(Game_GetButton.btn[1,0,2]) mychara[1] = 3;
					else mychara[1] = Random.Range(0,4);

					//My_1Pの位置に２Pのキャラ登場演出を生成
					for(int i=0; i<6; i++) {
						// Six effects spawn at 1P's position, with first values 4, 12, 20, 28, 36
						// and 44 from i*8+4.
						enpEB.EnemyBorn(-1, 75, myMC.GetPos().x, myMC.GetPos().y, null,
						(new float[]{i*8+4, 3, 0, mychara[1]}));
					}

					//My_2Pのキャラ個体生成
					Game_MyCtrl my2MC = Instantiate( Resources.Load("Prefabs/My_2P") as GameObject).GetComponent<Game_MyCtrl>();
					// SetID comes before ResetStatus, which places 2P at 1P's position, 2 units
					// lower when 1P's character is 1.
					my2MC.SetID(1);

					//My_1Pのキャラに応じてY座標を補正して生成
					if(mychara[0] == 1)	my2MC.ResetStatus(true, myMC.GetPos().x, myMC.GetPos().y -2 );
					else my2MC.ResetStatus(true, myMC.GetPos().x, myMC.GetPos().y );

					//キャラ表示描写
					DrawGuage(1);
					DrawLevel(1);
				}
				else {
					Game_MyCtrl my2MC = GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>();
					if( my2MC.GetDie() == 0) {
						soundM.sePlay(50, 0.375f*Title_ButtonCtrl.sevol);	//効果音

						//My_2Pのキャラが消滅するときに敵個体生成
						for(int i=0; i<6; i++) {
							enpEB.EnemyBorn(-1, 75, my2MC.GetPos().x, my2MC.GetPos().y, null,
							(new float[]{i*8+4, 3, 0, mychara[1]}));
						}

						//変数初期化
						mychara[1] = -1;
						// 2P's life and level are reset so that the next join starts from 6 and 0;
						// SetChara then updates the controller.
						mylife[1] = 6;
						mylevel[1] = 0;

						GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>().SetChara();
					}
				}
			}

			//リセット
			if(equip[0] && (goalf[stage] || goalf[stage+75])
			&& pausef && !talkf && !missf && Game_GetButton.btn[0,1,8]) {

				//効果音を鳴らす
				soundM.sePlay(3, 0.375f*Title_ButtonCtrl.sevol);

				//ゲーム開始遅延
				gamef = 5;
				// Reset works only while paused, with equip[0] set, and when this stage is cleared
				// in either goalf half; state 5 then saves the star and loads the map once the
				// fade-out ends.
				FadeChange.isFadeOut = true;
			}

			//----ミス時処理----

			if(missf) {
				missc--;
				if(missc <= 0) {	//ゲームオーバー
					FadeChange.isFadeOut = true;
					gamef = 4;
				}
			}

		}
		else if (gamef == 2){//エリア移動によるゲーム中断

			//区間移動の各処理によるもの
			if(!FadeChange.isFadeOut) {

				// warpp[0] is read only after the fade-out ends. In the demo test below, && binds
				// tighter than ||, so each line is its own stage, area and flag check, and a demo
				// plays when its enddemof flag is unset or button [0,0,8] is held.
				area = warpp[0];		//エリア移動

				//デモ演出があるエリア移動を処理毎に分ける
				if(stage == 5 && area == 2 && (!enddemof[11] || Game_GetButton.btn[0,0,8]) ||
				stage == 12 && area == 2 && (!enddemof[12] || Game_GetButton.btn[0,0,8]) ||
				stage == 20 && area == 1 && (!enddemof[13] || Game_GetButton.btn[0,0,8]) ||
				stage == 37 && area == 2 && (!enddemof[15] || Game_GetButton.btn[0,0,8]) ||
				stage == 45 && area == 2 && (!enddemof[16] || Game_GetButton.btn[0,0,8]) ||
				stage == 54 && area == 2 && (!enddemof[18] || Game_GetButton.btn[0,0,8]) ||
				stage == 61 && area == 2 && (!enddemof[19] || Game_GetButton.btn[0,0,8]) ||
				stage == 73 && area == 1 && (!enddemof[20] || Game_GetButton.btn[0,0,8])) {
					//SoundManagerが存在する場合削除しない
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					// SoundManager is kept across the scene load, and its BGM is stopped before
					// the demo scene loads.
					soundM.bgmStop();
					SceneManager.LoadScene("demo_2");
				}
				else if(stage == 29 && area == 2 && (!enddemof[14] || Game_GetButton.btn[0,0,8])) {
					//SoundManagerが存在する場合削除しない
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					soundM.bgmStop();
					SceneManager.LoadScene("demo_3");
				}
				else if(stage == 49 && area == 1 && (!enddemof[17] || Game_GetButton.btn[0,0,8])) {
					//SoundManagerが存在する場合削除しない
					DontDestroyOnLoad(GameObject.Find("SoundManager"));
					soundM.bgmStop();
					SceneManager.LoadScene("demo_4");
				}
				else {
					AreaStart();
					// Returning to 0 means play resumes only after the new area's fade-in ends.
					gamef = 0;
					FadeChange.isFadeIn = true;
				}
			}
		}
		else if (gamef == 3){//クリア時

			//クリア所用時間待ち
			if(clearc > 0) {
				// The fade-out starts when the count reaches zero; the block below waits until
				// that fade has finished.
				clearc--;
				if(clearc <= 0)	FadeChange.isFadeOut = true;
			}

			if(clearc <= 0 && !FadeChange.isFadeOut) {

				int goaln;
				// For example, stage 12 with clearrf set stores the clear at goaln 87.
				if(clearrf) goaln = stage+75;
				else goaln = stage;

				//ゴール済み判定フラグ
				bool oldgoalf = goalf[goaln];
				// oldgoalf holds whether this slot was already cleared, and a repeat clear opens
				// no zone.
				goalf[goaln] = true;

				//変数リセット
				checkps = -1;
				// A stored star is never cleared here; it only turns true if either player took
				// the star.
				if( !statuef[stage]) statuef[stage] = statuesf[0] || statuesf[1];
				//  SoundManagerを削除させない
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				soundM.bgmStop();

				//マップ開放処理
				if(oldgoalf) {//２周目での着地ではゾーン開放をさせない
					// A repeat clear of goaln 49 goes to demo_5 when enddemof[21] is unset or
					// button [0,0,8] is held, and to staff_1 otherwise.
					if(goaln == 49) {
						if(!enddemof[21] || Game_GetButton.btn[0,0,8])	SceneManager.LoadScene("demo_5");
						else	SceneManager.LoadScene("staff_1");
					}
					else Application.LoadLevel("map");
				}
				else if (goaln == 5) {	//森
					// A first clear sets the map's zone, takes its course from
					// Shop0_ButtonCtrl.b_wpc, opens the zone in openzf, and plays demo_0 if that
					// zone's demo flag is unset.
					Map_ButtonCtrl.zone = 1;
					Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[1];
					Map_ButtonCtrl.openzf[1] = true;
					if(!enddemof[1])	SceneManager.LoadScene("demo_0");
				}
				else if (goaln == 12 || goaln == 54) {	//雪山
					Map_ButtonCtrl.zone = 2;
					Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[2];
					Map_ButtonCtrl.openzf[2] = true;
					if(!enddemof[2])	SceneManager.LoadScene("demo_0");
				}
				else if (goaln == 20) {	//工業
					Map_ButtonCtrl.zone = 3;
					Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[3];
					Map_ButtonCtrl.openzf[3] = true;
					if(!enddemof[3])	SceneManager.LoadScene("demo_0");
				}
				else if (goaln == 29 || goaln == 61) {	//竹林
					Map_ButtonCtrl.zone = 4;
					Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[4];
					Map_ButtonCtrl.openzf[4] = true;
					if(!enddemof[4])	SceneManager.LoadScene("demo_0");
				}
				else if (goaln == 37) {	//旧市街
					Map_ButtonCtrl.zone = 5;
					Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[5];
					Map_ButtonCtrl.openzf[5] = true;
					if(!enddemof[5])	SceneManager.LoadScene("demo_0");
				}
				else if (goaln == 45) {	//港
					Map_ButtonCtrl.zone = 6;
					Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[6];
					Map_ButtonCtrl.openzf[6] = true;
					if(!enddemof[6])	SceneManager.LoadScene("demo_0");
				}
				else if (goaln == 77) {	//迷宮
					Map_ButtonCtrl.zone = 7;
					Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[7];
					Map_ButtonCtrl.openzf[7] = true;
					if(!enddemof[7])	SceneManager.LoadScene("demo_0");
				}
				else if (goaln == 96) {	//謎の園
					Map_ButtonCtrl.zone = 8;
					Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[8];
					Map_ButtonCtrl.openzf[8] = true;
					if(!enddemof[8])	SceneManager.LoadScene("demo_0");
				}
				else {	//迷宮や異空間,迷宮を一度エンディングを見た場合
					if(goaln == 49) {
						if(!enddemof[21] || Game_GetButton.btn[0,0,8])	SceneManager.LoadScene("demo_5");
						else	SceneManager.LoadScene("staff_1");
					}
					else {
						// stage is set to 74 before demo_2 loads, so the next scene sees the new
						// stage.
						if(goaln == 73 && (!enddemof[22] || Game_GetButton.btn[0,0,8]) ) {
							stage = 74;
							SceneManager.LoadScene("demo_2");
						}
						else	SceneManager.LoadScene("map");
					}
				}
			}
		}
		else if (gamef == 4){//ゲームオーバー時
			if(!FadeChange.isFadeOut) {
				// Game over restores 1P to life 6 and level 0, and deadc counts only while
				// goalf[73] is false.
				mylife[0] = 6;
				mylevel[0] = 0;

				if(!goalf[73])	deadc++;

				//  SoundManagerを削除させない
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				soundM.bgmStop();
				SceneManager.LoadScene("map");
			}
		}
		else if (gamef == 5){//ゲーム開始遅延時
			if(!FadeChange.isFadeOut) {
				// Like a clear, this keeps a star taken this run, but it writes no goalf entry.
				if( !statuef[stage]) statuef[stage] = statuesf[0] || statuesf[1];

				//  SoundManagerを削除させない
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				soundM.bgmStop();
				SceneManager.LoadScene("map");
			}
		}
	}



	//----ステージ用処理----

	//ステートを全てリセット
	private void StateReset() {
		//区間スタートにキャラを戻す
		if( stage == 73 && !goalf[stage]) {
			// Stage 73 before its goal forces both players to character 0 and level 0, and 2P only
			// when one is present.
			mychara[0] = 0;

			//データの変数を初期化
			mylevel[0] = 0;
			if(mychara[1] != -1) {
				mychara[1] = 0;
				mylevel[1] = 0;
			}
		}
		missf = false;
		missc = 0;

		//BGM情報リセット
		Game_StageInit.obgm = -1;
	}

	//エリアステージ読み込み
	private void AreaStart() {

		//キャラ表示入れ替え,ポイント表示,ボスライフ非表示

		for(int i=0; i<2; i++)	ChangeMyChr(i);
		// Both HUD sides are refreshed and the boss gauge is hidden before the map for stage and
		// area is built at warpp[1], warpp[2].
		DrawPoint();
		for(int i=0; i<2; i++)	bolifeSR[i].enabled = false;

		//マップを生成する
		GameObject.Find("BGParent_Main").GetComponent<Game_StageInit>().MapInit( stage, area, warpp[1], warpp[2]);
	}

	//ボス戦を行う処理
	public void OnBoss(GameObject ob, int lifemax, int guagelen) {
		//ボス戦用変数のみ格納して後はSerchでの操作に任せる
		bossf = true;
		// The object and sizes are stored here; DrawGuage(2) then reads the boss's life from that
		// object each time it is called.
		bossob = ob;
		bosslifem = lifemax;
		bosslifegl = guagelen;
		for(int i=0; i<2; i++)	bolifeSR[i].enabled = true;	//ボスライフゲージ表示
		DrawGuage(2);
	}

	//キャラが入れ替わったときの表示変化

	public void ChangeMyChr(int side) {
		for(int i=0; i<2; i++) {
			// Both sprites of a side are hidden when its character is -1.
			mylifeSR[side*2+i].enabled = mychara[side] >= 0; //なしなら非表示
			mylevelSR[side*2+i].enabled = mychara[side] >= 0; //なしなら非表示
		}
		if( mychara[side] >= 0 ) {
			mylifeSR[side*2].sprite = stChr[mychara[side]];
			mylifeSR[side*2+1].sprite = stChr[mychara[side]+4];
			mylevelSR[side*2].sprite = stChr[mychara[side]+8];
			// Each character has three level sprites from stChr[12]: character 2 at level 1 gives
			// 2*3+1+12 = 19, and its life sprites are stChr[2] and stChr[6].
			mylevelSR[side*2+1].sprite = stChr[mychara[side]*3+mylevel[side]+12];
		}
	}

	//ライフゲージを再描画
	public void DrawGuage(int num) {
		if(num == 0 || num == 1) {
			// Life is clamped to 0-10 and scaled by 10: life 6 gives 60x16, -2 gives 0, and 14
			// gives 100.
			mylifeSR[num*2].size = new Vector2( Mathf.Min( Mathf.Max( 0, mylife[num]), 10 ) *10, 16);
		}
		else if (num == 2) {
			if(bossob != null) {
				// One segment is bosslifem/bosslifegl life, and the rounded-up segment count times
				// 5 gives the width. For example, max 300 with 10 segments is 30 per segment, so
				// life 95 gives 3.17, then 4, then 20, inside a frame of 50.
				bolifeSR[0].size = new Vector2(
				Mathf.Ceil( Mathf.Min( Mathf.Max( 0, (float)bossob.GetComponent<Game_EnemyCtrl>().GetLife())
				,bosslifem)/((float)bosslifem/bosslifegl) ) *5, 16);
			}
			else {
				// A null bossob, such as a destroyed boss, gives an empty fill.
				bolifeSR[0].size = new Vector2(0, 16);
			}
			bolifeSR[1].size = new Vector2(bosslifegl *5, 16);
		}
	}

	//レベルゲージを再描画
	public void DrawLevel(int num) {
		mylevelSR[num*2].sprite = stChr[ mychara[num] + 8];
		mylevelSR[num*2+1].sprite = stChr[ mychara[num]*3 + mylevel[num] + 12];
	}

	//ポイントゲージを再描画
	public void DrawPoint() {
		// Digit i is floor(point/10^i) mod 10 offset by 24. For point 1234 and i=1, 1234/10 floors
		// to 123, giving digit 3 and stChr[27]. Only the low five digits are shown.
		for(int i=0; i<5; i++)
		pointSR[i].sprite = stChr[ Mathf.FloorToInt(point / Mathf.Pow(10.0f,i))%10 +24];
	}

	//装備品表示
	public void DrawEquip( bool ena) {
		// Uses the same layout as the pause panel, but leaves the star slot unset; false hides
		// slots 0-9.
		if(ena) {
			equipSR[0].enabled = true;
			if(tea > 0) {
				equipSR[0].sprite = stChr[34];
				equipSR[7].enabled = true;
				equipSR[7].sprite = stChr[tea-1+40];
			}
			else {
				equipSR[0].sprite = stChr[37];
				equipSR[7].enabled = false;
			}
			equipSR[1].enabled = true;
			if(coat > 0) {
				equipSR[1].sprite = stChr[35];
				equipSR[8].enabled = true;
				equipSR[8].sprite = stChr[coat-1+40];
			}
			else {
				equipSR[1].sprite = stChr[38];
				equipSR[8].enabled = false;
			}
			equipSR[2].enabled = true;
			if(spring > 0) {
				equipSR[2].sprite = stChr[36];
				equipSR[9].enabled = true;
				equipSR[9].sprite = stChr[spring-1+40];
			}
			else {
				equipSR[2].sprite = stChr[39];
				equipSR[9].enabled = false;
			}

			//その他装備品
			for(int i=0; i<4; i++)	equipSR[3+i].enabled = equip[i];
		}
		else {
			for(int i=0; i<10; i++)	equipSR[i].enabled = false;
		}
	}
}
