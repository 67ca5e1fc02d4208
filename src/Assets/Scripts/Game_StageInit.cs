/*
 * Loads one stage area from a CSV table, draws its tiles through BGParent, and fills static arrays
 * of hits, enemies, warp targets and help spots that other game scripts read. MapInit clears the
 * previous area's enemies and resets the players at the given cell. It then sets the scroll and
 * starts the area's music only if that music differs from the track already playing. Each frame,
 * Update checks player 1's cell and starts a help talk once per loaded area.
 */
using UnityEngine;
using System.Collections.Generic;

//ステージのエリアを読み込み、地形を描いて、ステージ用の変数を用意する(BGParent_Mainに付ける)
//
//データ Resources/Stages/ (x,yはマス単位、yは上から数える)
// s{ステージ}.csv
//  0行目: 区間スタートの エリア,x,y
//  1行目: チェックポイントの エリア,x,y
// s{ステージ}_{エリア}.csv (エリア1つ分)
//  0行目: 名前,幅,高さ,背景チップの組,bbg,BGM番号,autoscr,lakescr,lakeh,laken,rainn,windn
//         (autoscr,lakescr:-1で無し lakeh:液面の高さ(ピクセル、-1で無し) laken:0 水,1～ 溶岩 rainn:0 無し,1 雪,2 隕石,3 電気 windn:0 無風,1 右,2 左)
//  1行目から高さの行数: タイル(上の行から) 1マス3つの数 a,b,c (チップ番号 a*60+c*12+b、TitleやDemoと同じ)
//  続けて高さの行数: 当たり(上の行から) 1マス1つの数
//         0:無し 1:壁 2:壊せるブロック 3～6:キャラ0～3だけが壊せるブロック 7:氷 8:右へ流すコンベア 9:左へ流すコンベア
//  続けて1行に1つ
//         e,x,y,敵番号,設定0,設定1   敵
//         w,エリア,x,y              ワープ先(書いた順に0,1,2…、ドアの設定0で選ぶ)
//         h,x,y,会話番号            ヘルプ(プレイヤー1がそのマスに来たら、Game_HelpTalkの会話を始める。エリアに入るたび1回)
public class Game_StageInit : MonoBehaviour {
	public static int fldw, fldh;	//エリアの大きさ(マス)
	public static int[] fldhit;		//当たり[行*fldw+列] 行は下から
	public static int[,] flden;		//敵[n, 0:x 1:y(下から) 2:敵番号 3,4:設定]
	public static int fldenc;		//敵の数
	public static bool[] fldenf;	//敵が出ている
	public static int[] fldenrc;	//敵が再び出るまでのカウント
	public static int[,] fldwp;		//ワープ先[n, 0:エリア 1:x 2:y]
	public static int autoscr;		//自動スクロール(-1:無し)
	public static int lakescr;		//液面の上下(-1:無し)
	public static int lakeh;		//液面の高さ(ピクセル、-1:無し)
	public static int laken;		//液体の種類(0:水)
	public static int bbg;			//背景の種類
	public static int rainn;		//降ってくるもの
	public static int windn;		//風
	public static int obgm;			//鳴らしているBGM(-1:まだ無し)
	public static int[,] fldhp;		//ヘルプ[n, 0:x 1:y(下から) 2:会話番号]
	public static bool[] fldhpf;	//ヘルプを出した

	private CSVReader csvCB = new CSVReader();
	private Game_MyCtrl myMC;

	//エリアを読み込み、プレイヤーを(x,y)に置く
	public void MapInit(int stage, int area, int x, int y) {
		int i, j;
		csvCB.CSVRead("Stages/s" + stage.ToString() + "_" + area.ToString());
		List<string[]> d = csvCB.csvDatas;

		//設定
		fldw = int.Parse(d[0][1]);
		fldh = int.Parse(d[0][2]);
		int bgp = int.Parse(d[0][3]);
		bbg = int.Parse(d[0][4]);
		int bgm = int.Parse(d[0][5]);
		autoscr = int.Parse(d[0][6]);
		lakescr = int.Parse(d[0][7]);
		lakeh = int.Parse(d[0][8]);
		laken = int.Parse(d[0][9]);
		rainn = int.Parse(d[0][10]);
		windn = int.Parse(d[0][11]);

		//地形を描く
		BGParent mainBGP = GetComponent<BGParent>();
		mainBGP.ChangeScr(fldw, fldh, bgp);
		fldhit = new int[fldw * fldh];
		for(i = 0; i < fldh; i++) {
			for(j = 0; j < fldw; j++) {
				// Map row i counts from the bottom, so it reads tile row fldh - i and hit row
				// fldh*2 - i. With fldh = 10, row 0 reads file rows 10 and 20. Each cell takes
				// three tile columns, and the chip sums the first×60, the third×12 and the middle.
				mainBGP.SetChip(j, i, int.Parse(d[fldh - i][j * 3]) * 60 + int.Parse(d[fldh - i][j * 3 + 2]) * 12 + int.Parse(d[fldh - i][j * 3 + 1]), 1, 1, 1);
				fldhit[i * fldw + j] = int.Parse(d[fldh * 2 - i][j]);
			}
		}
		//ステージ43の門(186～188列)はキャラより手前に描く
		if(stage == 43) mainBGP.PrioBG_S43(210);

		//敵とワープ先
		List<int[]> en = new List<int[]>();
		List<int[]> wp = new List<int[]>();
		List<int[]> hp = new List<int[]>();
		// Entity lines start right after the last hit row, and lines with any other first field
		// are skipped. Enemy and help y are turned into bottom-up rows by fldh - 1 - y, so y = 0
		// in a 10-high area becomes row 9.
		for(i = fldh * 2 + 1; i < d.Count; i++) {
			if(d[i][0] == "e") {
				en.Add(new int[] { int.Parse(d[i][1]), fldh - 1 - int.Parse(d[i][2]), int.Parse(d[i][3]), int.Parse(d[i][4]), int.Parse(d[i][5]) });
			}
			else if(d[i][0] == "w") {
				wp.Add(new int[] { int.Parse(d[i][1]), int.Parse(d[i][2]), int.Parse(d[i][3]) });
			}
			else if(d[i][0] == "h") {
				hp.Add(new int[] { int.Parse(d[i][1]), fldh - 1 - int.Parse(d[i][2]), int.Parse(d[i][3]) });
			}
		}
		// fldenf and fldenrc are sized to match flden and start false and zero, so index n names
		// the same enemy in all three.
		fldenc = en.Count;
		flden = new int[fldenc, 5];
		fldenf = new bool[fldenc];
		fldenrc = new int[fldenc];
		for(i = 0; i < fldenc; i++) {
			for(j = 0; j < 5; j++) flden[i, j] = en[i][j];
		}
		fldwp = new int[wp.Count, 3];
		for(i = 0; i < wp.Count; i++) {
			for(j = 0; j < 3; j++) fldwp[i, j] = wp[i][j];
		}
		fldhp = new int[hp.Count, 3];
		fldhpf = new bool[hp.Count];
		for(i = 0; i < hp.Count; i++) {
			for(j = 0; j < 3; j++) fldhp[i, j] = hp[i][j];
		}

		//前のエリアの敵を消して、プレイヤーを置く
		GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>().DestroyEnemys();
		Game_WarpJudge.bossf = false;
		myMC = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();
		myMC.ResetStatus(false, x, y);
		// The second player is reset only when slot 1 holds a character; -1 there means no 2P, and
		// My_2P(Clone) is not looked up.
		if(Game_WarpJudge.mychara[1] >= 0) {
			GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>().ResetStatus(false, x, y);
		}

		//画面をプレイヤーに合わせ、見えている敵を出す
		Game_FieldScrl.scrx = 4;
		Game_FieldScrl.scry = 0;
		Game_FieldScrl.cenx = 24 * 8 + 8;
		GetComponent<Game_FieldScrl>().BGScr(true);

		//BGM(同じ曲なら鳴らし続ける)
		if(bgm != obgm) {
			obgm = bgm;
			GameObject.Find("SoundManager").GetComponent<SoundManager>().bgmPlay(bgm, 0.25f * Title_ButtonCtrl.bgmvol);
		}
	}

	//プレイヤー1がヘルプのマスに来たら会話を始める
	void Update() {
		// Help talks never start outside play (gamef other than 1), during a pause, during a talk
		// or after a miss.
		if(Game_WarpJudge.gamef != 1 || Game_WarpJudge.pausef || Game_WarpJudge.talkf || Game_WarpJudge.missf) return;
		Vector2 p = myMC.GetPos();
		for(int i = 0; i < fldhpf.Length; i++) {
			// Cells are 24 pixels, so p = (50, 30) falls in column 2, row 1, which is compared
			// directly with the bottom-up row stored in fldhp.
			if(!fldhpf[i] && Mathf.FloorToInt(p.x / 24) == fldhp[i, 0] && Mathf.FloorToInt(p.y / 24) == fldhp[i, 1]) {
				// The flag is set before StartTalk, so standing on the cell does not restart the
				// talk on the next frame.
				fldhpf[i] = true;
				GameObject.Find("HelpTalk").GetComponent<Game_HelpTalk>().StartTalk(fldhp[i, 2]);
			}
		}
	}
}
