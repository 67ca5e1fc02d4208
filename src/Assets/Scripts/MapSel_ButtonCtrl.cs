/*
 * Runs a selection screen. Start resumes or starts background music, hides one of two menus by
 * platform, highlights the chosen character and companion buttons, and picks this object's sprite
 * and the backdrop colour from Map_ButtonCtrl.zone. Each Update spawns decorative enemies on a
 * random timer and scrolls this object left in a loop. While no exit is chosen, it hit-tests a
 * mouse click or select-circle press against tagged buttons: character buttons write
 * Game_WarpJudge.mychara, the save button calls SaveFile, and the confirm and back buttons set
 * pbn, after which pbc counts down to a fade-out and a load of the "map" or "title" scene.
 * SaveFile packs the shared progress flags into PlayerPrefs integers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//
//D-0スクリプト
//

public class MapSel_ButtonCtrl : MonoBehaviour {

	//private int
	private int pbn;//ボタンを押した時の動作の種類
	/// <summary>
	/// Counts down only after pbn leaves -1: the first countdown frame takes it from 46 to 45 and
	/// starts the fade-out, and 45 frames later it reaches 0 and the scene loads.
	/// </summary>
	private int pbc;//ボタンを押した時のフレーム数

	//省略[敵/旗]
	private int enbc;//敵が出現するまでの時間
	/// <summary>
	/// Horizontal position in hundredths of a world unit; Update multiplies it by 0.01 before
	/// writing it to the transform.
	/// </summary>
	private float scrx;//利用地点の位置
	private Vector2 tp;//タッチポジション
	private Collider2D col;//コライダ判定
	public Sprite[] Chr;//場所の画像
	public Color[] Clr;//場所ごとの背景色
	public LayerMask ckLM;//レイヤマスク

	//クラス
	private SoundManager soundM;//サウンドマネージャの情報

	// Use this for initialization
	void Start () {

		//サウンドマネージャの情報を取得
		soundM=GameObject.Find("SoundManager").GetComponent<SoundManager>();

		//サウンドマネージャがないと判定するか、
		//DontDestroyのシーンでない場合
		if(!soundM.bgmCheck()){
			//サウンドマネージャを再生
			soundM.bgmPlay(2,0.25f*Title_ButtonCtrl.bgmvol);
		}

		
		//携帯端末の場合
		if(Application.platform==RuntimePlatform.Android || Application.platform==RuntimePlatform.IPhonePlayer){
			//携帯端末用のボタンを表示
			GameObject.Find("Menu_P").SetActive(false);
		}
		//携帯端末でない場合
		else{
			//携帯端末用のボタンを非表示
			GameObject.Find("Menu_A").SetActive(false);
		}

		//キャラクター用のボタンの色を変化
		int i;
		// Dims all four character buttons, then restores full colour on the one whose suffix
		// equals mychara[0], so the character index doubles as the button name Button_0 to
		// Button_3.
		for(i=0;i<4;i++){
			GameObject.Find("Button_"+i).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
		}
		GameObject.Find("Button_"+Game_WarpJudge.mychara[0]).GetComponent<SpriteRenderer>().color=new Color(1,1,1);


		//スマートフォンではない場合
		if(Application.platform!=RuntimePlatform.Android && Application.platform!=RuntimePlatform.IPhonePlayer){
			//お供用のボタンの色を変化
			for(i=0;i<5;i++){
				GameObject.Find("Button_"+(i+4)).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
			}
			// Companion buttons are Button_4 to Button_8, and mychara[1] runs from -1 (none) to 3,
			// so adding 5 maps it onto them: -1 gives Button_4 and 3 gives Button_8.
			GameObject.Find("Button_"+(Game_WarpJudge.mychara[1]+5)).GetComponent<SpriteRenderer>().color=new Color(1,1,1);
		}




		//スプライトを代入
		GetComponent<SpriteRenderer>().sprite=Chr[Map_ButtonCtrl.zone];
		// Chr and Clr are both indexed by Map_ButtonCtrl.zone, so each needs an entry for every
		// zone value that can reach this scene.
		GameObject.Find("BackColor").GetComponent<SpriteRenderer>().color=Clr[Map_ButtonCtrl.zone];

		//private/public変数の初期化
		enbc=Random.Range(5,100);
		// Starts 200 hundredths left of the origin, i.e. world x -2.0; Update wraps it back to
		// this value.
		scrx=-200;
		// -1 means no exit button has been chosen yet; Update reads input only while it stays -1.
		pbn=-1;
		pbc=46;//0.9375秒

		//フェードインON
		FadeChange.isFadeIn=true;

	}

	// Update is called once per frame
	void Update () {

		//変数の加工
		enbc--;
		// Integer Random.Range excludes its maximum, so the first enemy comes after 5 to 99 frames
		// and each later one after 60 to 99.
		if(enbc<0){
			GameObject ee=(GameObject)Instantiate(Resources.Load("Prefabs/TitleSel_Enemy"));
			// enh is 0 or 1 scaled to -1 or +1; the position below puts the enemy at x -2.12 when
			// enh is 1 and at x 2.12 when it is -1, with y from -1.04 to 1.03.
			ee.GetComponent<TitleSel_EnemyCtrl>().enh=Random.Range(0,2)*2-1;
			// Speed takes one of nine values, from 4*0.125=0.5 to 12*0.125=1.5.
			ee.GetComponent<TitleSel_EnemyCtrl>().ensp=Random.Range(4,13)*0.125f;
			ee.transform.position=new Vector3(-2.12f*ee.GetComponent<TitleSel_EnemyCtrl>().enh,
				Random.Range(-104,104)*0.01f,0);
			enbc=Random.Range(60,100);
		}
		scrx-=0.1875f;//0.375f/2
		// Wraps the scroll: from -200 it loses 0.1875 a frame, and on reaching -468 it jumps back
		// by 268 to -200, so x cycles between world -2.0 and -4.68 about every 1430 frames.
		if(scrx<=-468){
			scrx+=268;
		}
		transform.position=new Vector3(scrx*0.01f,-1.2f,0);


		//ボタンが押されていない時
		if(pbn==-1){


			//マウスが押されたか、セレクトサークルが使われた場合
			if(Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)){

				//マウスが押された場合
				if(Input.GetMouseButtonDown(0)){
					// ScreenToWorldPoint returns a Vector3; storing it in the Vector2 drops the
					// depth so the point can go to OverlapPoint.
					tp=Camera.main.ScreenToWorldPoint(Input.mousePosition);
				}
				//セレクトサークルが使われた場合
				else{
					tp=SelectCircleCtrl.SelectCirclePosition();
				}

				// Only colliders on the ckLM layers count; an empty spot leaves col null, and the
				// press is ignored.
				col=Physics2D.OverlapPoint(tp,ckLM);
				if(col!=null){



					//キャラクター用のボタンの場合
					//primary
					if(col.gameObject.tag=="Button_0"){
						//SEを再生
						soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
						//キャラクターをprimaryに設定
						Game_WarpJudge.mychara[0]=0;
						//主人公用のボタンの色を初期化
						int i;
						// Reruns the same dim-then-highlight pass as in Start, so the newly chosen
						// character is the only full-colour button.
						for(i=0;i<4;i++){
							GameObject.Find("Button_"+i).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
						}
						GameObject.Find("Button_"+Game_WarpJudge.mychara[0]).GetComponent<SpriteRenderer>().color=new Color(1,1,1);
					}
					//secondary
					else if(col.gameObject.tag=="Button_1"){
						//SEを再生
						soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
						//キャラクターをsecondaryに設定
						Game_WarpJudge.mychara[0]=1;
						//主人公用のボタンの色を初期化
						int i;
						for(i=0;i<4;i++){
							GameObject.Find("Button_"+i).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
						}
						GameObject.Find("Button_"+Game_WarpJudge.mychara[0]).GetComponent<SpriteRenderer>().color=new Color(1,1,1);
					}
					//tertiary
					else if(col.gameObject.tag=="Button_2"){
						//SEを再生
						soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
						//キャラクターをtertiaryに設定
						Game_WarpJudge.mychara[0]=2;
						//主人公用のボタンの色を初期化
						int i;
						for(i=0;i<4;i++){
							GameObject.Find("Button_"+i).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
						}
						GameObject.Find("Button_"+Game_WarpJudge.mychara[0]).GetComponent<SpriteRenderer>().color=new Color(1,1,1);
					}
					//quaternary
					else if(col.gameObject.tag=="Button_3"){
						//SEを再生
						soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
						//キャラクターをquaternaryに設定
						Game_WarpJudge.mychara[0]=3;
						//主人公用のボタンの色を初期化
						int i;
						for(i=0;i<4;i++){
							GameObject.Find("Button_"+i).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
						}
						GameObject.Find("Button_"+Game_WarpJudge.mychara[0]).GetComponent<SpriteRenderer>().color=new Color(1,1,1);
					}


					//お供用のボタンの場合
					//お供の登場なし
					else if(col.gameObject.tag=="Button_4"){
						//SEを再生
						soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
						//お供の登場をなしに設定
						Game_WarpJudge.mychara[1]=-1;
						//お供用のボタンの色を初期化
						int i;
						for(i=0;i<5;i++){
							GameObject.Find("Button_"+(i+4)).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
						}
						// mychara[1] is -1 here, so -1+5 lights Button_4.
						GameObject.Find("Button_"+(Game_WarpJudge.mychara[1]+5)).GetComponent<SpriteRenderer>().color=new Color(1,1,1);
					}
					//ゴル銭
					else if(col.gameObject.tag=="Button_5"){
						//SEを再生
						soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
						//お供をゴル銭に設定
						Game_WarpJudge.mychara[1]=0;
						//お供用のボタンの色を初期化
						int i;
						for(i=0;i<5;i++){
							GameObject.Find("Button_"+(i+4)).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
						}
						GameObject.Find("Button_"+(Game_WarpJudge.mychara[1]+5)).GetComponent<SpriteRenderer>().color=new Color(1,1,1);
					}
					//LUIGI
					else if(col.gameObject.tag=="Button_6"){
						//SEを再生
						soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
						//お供をLUIGIに設定
						Game_WarpJudge.mychara[1]=1;
						//お供用のボタンの色を初期化
						int i;
						for(i=0;i<5;i++){
							GameObject.Find("Button_"+(i+4)).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
						}
						GameObject.Find("Button_"+(Game_WarpJudge.mychara[1]+5)).GetComponent<SpriteRenderer>().color=new Color(1,1,1);
					}
					//リバ公
					else if(col.gameObject.tag=="Button_7"){
						//SEを再生
						soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
						//お供をリバ公に設定
						Game_WarpJudge.mychara[1]=2;
						//お供用のボタンの色を初期化
						int i;
						for(i=0;i<5;i++){
							GameObject.Find("Button_"+(i+4)).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
						}
						GameObject.Find("Button_"+(Game_WarpJudge.mychara[1]+5)).GetComponent<SpriteRenderer>().color=new Color(1,1,1);
					}
					//Xiー公
					else if(col.gameObject.tag=="Button_8"){
						//SEを再生
						soundM.sePlay(0,0.375f*Title_ButtonCtrl.sevol);
						//お供をXiー公に設定
						Game_WarpJudge.mychara[1]=3;
						//お供用のボタンの色を初期化
						int i;
						for(i=0;i<5;i++){
							GameObject.Find("Button_"+(i+4)).GetComponent<SpriteRenderer>().color=new Color(0.5f,0.5f,0.5f);
						}
						GameObject.Find("Button_"+(Game_WarpJudge.mychara[1]+5)).GetComponent<SpriteRenderer>().color=new Color(1,1,1);
					}



					//決定ボタンの場合
					else if(col.gameObject.tag=="Button_9"){
						//SEを再生
						soundM.sePlay(3,0.375f*Title_ButtonCtrl.sevol);
						//もしお供がいない場合
						if(Game_WarpJudge.mychara[1]==-1){
							//ここから開始
							Game_WarpJudge.mylife[1]=6;//enL
							// With no companion chosen, index 1 of mylife and mylevel is set to 6
							// and 0 before leaving for the map.
							Game_WarpJudge.mylevel[1]=0;//enN
						}
						//ボタン判別を0に設定
						pbn=0;
					}
					//セーブボタンの場合
					else if(col.gameObject.tag=="Button_10"){
						//セーブを実行
						SaveFile();
						//SEを再生
						soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
					}
					//戻るボタンの場合
					else if(col.gameObject.tag=="Button_11"){
						//セーブを実行
						SaveFile();
						//SEを再生
						soundM.sePlay(1,0.375f*Title_ButtonCtrl.sevol);
						//ボタン判別を1に設定
						pbn=1;
					}

				}
			}
		}



		//ボタンが押されている時
		else{
			//ボタンカウントの加工
			pbc--;
			//フェードアウトの設定
			if(pbc==45){
				// Fires once, on the first countdown frame, so the fade-out runs during the
				// remaining 45 frames before the load.
				FadeChange.isFadeOut=true;
			}
			else if(pbc<=0){
				//サウンドマネージャのものを消さない
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				//シーン移動
				switch(pbn){
				// pbn 0 comes from the confirm button and loads "map" with the music still
				// playing, since SoundManager was marked just above to survive the load.
				case 0:
					SceneManager.LoadScene("map");
					break;
				// pbn 1 comes from the back button; the music is stopped before the title scene
				// loads, and the save already happened when the button was pressed.
				case 1:
					//サウンドマネージャを止める
					soundM.bgmStop();
					//D-Sへ移動
					SceneManager.LoadScene("title");
					break;
				}
			}
		}
	}

	//セーブ
	void SaveFile(){


		//ファイルにデータを代入
		int g;//数値代入用変数
		// Completion percentage built while the clear flags are packed; unlike g, it is a sum, not
		// a bitmask.
		int p;//達成率計測
		// Every key is built as "File_" plus Game_WarpJudge.filen plus a suffix, so each save slot
		// number gets its own set of entries.
		int i;//回転用1変数
		int j;//回転用2変数


		//死亡数
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_DeadCount",Game_WarpJudge.deadc);

		//エンディング
		//開始フラグ
		for(i=0;i<2;i++){
			// Packs 15 booleans into bits 0 to 14 of one int; if only flags j=0 and j=3 are set,
			// g=1+8=9. Group i covers enddemof[i*15] to enddemof[i*15+14], so the two groups store
			// 30 flags under EndDemo_0 and EndDemo_1.
			g=0;
			for(j=0;j<15;j++){
				if(Game_WarpJudge.enddemof[i*15+j]){
					g=g+(int)Mathf.Pow(2,j);
				}
			}
			PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_EndDemo_"+i,g);
		}
		//賢者の教え
		for(i=0;i<8;i++){
			// Eight groups of 15 store endwisf[0] to endwisf[119] in the same way.
			g=0;
			for(j=0;j<15;j++){
				if(Shop3_ButtonCtrl.endwisf[i*15+j]){
					g=g+(int)Mathf.Pow(2,j);
				}
			}
			PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_EndWisdom_"+i,g);
		}


		//地図の解放
		g=0;
		// All ten zone-open flags fit in a single int, with bit i for zone i.
		for(i=0;i<10;i++){
			if(Map_ButtonCtrl.openzf[i]){
				g=g+(int)Mathf.Pow(2,i);
			}
		}
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_OpenZone",g);

		//クリアフラグ
		p=0;
		// Ten groups of 15 cover goalf[0] to goalf[149]. Besides packing bits, each set flag adds
		// to p by its flat index i*15+j: 5 points for index 49, 2 for indices 5, 12, 20, 29, 37,
		// 45, 54 and 61, and 1 for every other index. For example, goals 0, 5 and 49 set give
		// p=1+2+5=8.
		for(i=0;i<10;i++){
			g=0;
			for(j=0;j<15;j++){
				if(Game_WarpJudge.goalf[i*15+j]){
					g=g+(int)Mathf.Pow(2,j);
					//終盤コースを増やす
					switch(i*15+j){
						//+2%
					case 5://火山
						p=p+2;
						break;
					case 12://恐竜
						p=p+2;
						break;
					case 20://天界
						p=p+2;
						break;
					case 29://霧の森
						p=p+2;
						break;
					case 37://大地
						p=p+2;
						break;
					case 45://独房
						p=p+2;
						break;
					case 54://冥界
						p=p+2;
						break;
					case 61://デビル
						p=p+2;
						break;

						//+5%
					case 49://基地
						p=p+5;
						break;

						//+1%
					default://初めてのやつ
						p=p+1;
						break;
					}
				}
			}
			PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Goal_"+i,g);
		}
		//達成
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Per",p);

		//オブジェクト入手フラグ
		for(i=0;i<5;i++){
			// Five groups of 15 store statuef[0] to statuef[74].
			g=0;
			for(j=0;j<15;j++){
				if(Game_WarpJudge.statuef[i*15+j]){
					g=g+(int)Mathf.Pow(2,j);
				}
			}
			PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Statue_"+i,g);
		}

		//場所
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_MapZone",Map_ButtonCtrl.zone);
		//コース
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_MapCourse",Map_ButtonCtrl.course);


		//キャラクター(2)
		for(i=0;i<2;i++){
			// Both character slots are saved as raw values, so a missing companion is stored as
			// -1.
			PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Chara_"+i,Game_WarpJudge.mychara[i]);
		}
		//ライフ
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Life",Game_WarpJudge.mylife[0]);
		//強さ
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Level",Game_WarpJudge.mylevel[0]);
		//ポイント
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Point",Game_WarpJudge.point);
		//ティーシャツ
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Tea",Game_WarpJudge.tea);
		//コート
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Coat",Game_WarpJudge.coat);
		//バネ
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Spring",Game_WarpJudge.spring);
		//装備
		g=0;
		// Packs the four equipment flags as bits 0 to 3; equip[0] and equip[2] set gives 1+4=5.
		for(i=0;i<4;i++){
			if(Game_WarpJudge.equip[i]){
				g=g+(int)Mathf.Pow(2,i);
			}
		}
		PlayerPrefs.SetInt("File_"+Game_WarpJudge.filen+"_Equip",g);


		//セーブ実行
		PlayerPrefs.Save();
	}
}
