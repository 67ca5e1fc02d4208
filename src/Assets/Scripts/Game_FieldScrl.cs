/*
 * Scrolls the stage one pixel per loop pass. It moves the static scroll origin scrx/scry until the
 * player sits at the target offset cenx/ceny, or steps it automatically on auto-scroll stages,
 * clamped to the map bounds. Each time a scrolled edge lands on a 24-pixel tile line, stage-table
 * enemies on the incoming row or column are spawned through Game_EnemyBorn. BGScr(true) must run
 * once first: it finds the player, jumps auto-scroll maps to their start edge and places every
 * enemy already in view. Afterwards Update calls BGScr(false) each playing frame, which also moves
 * the lake level, cycles the wind and places the background layers. LakeA animates the lake sprite
 * every frame.
 */
using UnityEngine;

public class Game_FieldScrl : MonoBehaviour {
	public static int scrx,scry;
	//システム情報 Update():1F毎に実行 Start():1回目に実行
	//警告：スクロール座標：画面左上を原点として、下方向が、y軸正方向
	//警告：World座標：画面中央を原点として、上方向が、y軸正方向
	//1.カウンタ
	private BGParent mainBGP;
	private Transform  backTR;
	private Transform lakeTR;
	private SpriteRenderer lakeSR;
	/// <summary>
	/// Player offset from the scroll origin that the scroll loops aim for, in pixels. ceny is reset
	/// to 120 on every call.
	/// </summary>
	public static int cenx,ceny;	//視点：24単位 中央座標は(200,120)
	public static int autosc;	//画面を流す
	public static int lakec;	//溶岩アニメーション
	public static int lakesc;	//溶岩進行度
	/// <summary>
	/// Counts 0..359 once per playing frame. The first 180 counts are always calm, and windn
	/// decides the direction for the rest.
	/// </summary>
	public static int windc;	//風力(20秒毎に切り替え)
	public static int windp;	//風の向き, windnに依存[-1:左向き,0:無風,1:右向き]
	private Game_MyCtrl myMC;
	private Game_EnemyBorn enpEB;
	public Sprite[] lakeChr;	//溶岩画像
	void Awake(){
		mainBGP=GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		backTR=GameObject.Find("backg").transform;
		lakeTR=GameObject.Find("Lake").transform;
		lakeSR=GameObject.Find("Lake").GetComponent<SpriteRenderer>();
		enpEB=GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
	}
	/// <summary>
	/// Scrolling stops while paused, talking or after a miss, but the lake keeps animating.
	/// </summary>
	void Update () {
		if(Game_WarpJudge.pausef==false && Game_WarpJudge.talkf==false && Game_WarpJudge.missf==false && Game_WarpJudge.gamef==1){BGScr(false);}	//プレイ中画面スクロール
		LakeA();	//溶岩アニメーション
	}
	//BG追従
	public void BGScr(bool bornf){
		int i;
		int[] edge=new int[2];
		int autosv=0;	//BGスクロール速度(通常:1)
		int lakesv=0;	//BGスクロール速度(通常:1)
		//自キャラcsに依存 数値入手
		if(bornf){myMC=GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();}
		Vector2 P=myMC.GetPos();
		Vector2 V=myMC.GetVec();
		
		//システム情報 1F当たり1回実行 (BGParent:0.01で24ピクセル分移動)
		if(Game_WarpJudge.gamef==1 && !bornf){
			autosc=(autosc+1)%2;
			// Alternating ceil and floor gives a fractional speed on average. With autoscr 8,
			// (8+4)/8=1.5 yields steps of 2 and 1 on alternate frames. With autoscr 0, 0.5 yields
			// 1 and 0. A value of -1 means no auto-scroll.
			if(Game_StageInit.autoscr!=-1){if(autosc==0){autosv=Mathf.CeilToInt((Game_StageInit.autoscr+4)/8f);}else{autosv=Mathf.FloorToInt((Game_StageInit.autoscr+4)/8f);}}
			lakesc=(lakesc+1)%2;	//x方向のみ
			// lakesv only gates a one-pixel lake move, so it sets how often the lake moves, not
			// how far. lakescr 0 gives (0+2)/4=0.5, which is 1 then 0, so the lake moves every
			// other frame. lakescr 2 gives 1 each frame.
			if(Game_StageInit.lakescr!=-1){if(lakesc==0){lakesv=Mathf.CeilToInt((Game_StageInit.lakescr+2)/4f);}else{lakesv=Mathf.FloorToInt((Game_StageInit.lakescr+2)/4f);}}	//回避
			windc=(windc+1)%360;
		}
		//カメラ 中央座標の更新
		if(Game_WarpJudge.mychara[1]==-1){//フルスクロール
			// In this mode cenx moves against the velocity by ceil(|vx|*1.25), clamped to 92..308,
			// so the view leads the player. For example, vx=2 gives ceil(2.5)=3, and cenx drops by
			// 3.
			cenx=Mathf.Min(Mathf.Max(24*4-4,cenx-Mathf.CeilToInt(Mathf.Sign(V[0])*Mathf.Ceil(Mathf.Abs(V[0])*1.25f))),24*12+20);	
		}else if(cenx<24*8+8){
			// In this mode, motion can only pull cenx back toward 200, never push it away.
			cenx=Mathf.Min(cenx-Mathf.Min(Mathf.CeilToInt(Mathf.Sign(V[0])*Mathf.Ceil(Mathf.Abs(V[0])*1.25f)),0),24*8+8);
		}else{
			cenx=Mathf.Max(cenx-Mathf.Max(Mathf.CeilToInt(Mathf.Sign(V[0])*Mathf.Ceil(Mathf.Abs(V[0])*1.25f)),0),24*8+8);
		}
		ceny=24*5+0;
		
		//x・y軸別 BGスクロールとBGスクロールに伴う地形ブロック生成
		while(true){//------------y軸判定：暫時変更の途中 BGスクロールが主。
			edge[0]=0;
			if(bornf && Game_StageInit.autoscr!=-1 && Game_StageInit.autoscr%2==0){//開始時一回の処理 上下スクロールマップ
				if(Game_StageInit.autoscr%4==0){scry=0;break;}else{scry=Game_StageInit.fldh*24-10*24;break;}
			}else if(Game_StageInit.autoscr==-1 || Game_StageInit.autoscr%2==1){
				// Stop when centred, or when the move that is needed would pass the bottom or top
				// bound.
				if(P[1]-scry>=ceny-1 && P[1]-scry<ceny+1 || P[1]-scry>=ceny+1 && Game_StageInit.fldh*24-10*24-1<scry || P[1]-scry<ceny-1 && scry<=0){break;}
				if(P[1]-scry>=ceny+1){edge[0]-=1;scry+=1;}
				if(P[1]-scry<ceny-1){edge[0]+=1;scry-=1;}
			}else{//BGスクロール
				if(autosv<=0){break;}	//回数の分だけ実行
				if(Game_StageInit.autoscr%4==0){if(Game_StageInit.fldh*24-10*24-1<scry){break;}edge[0]-=1;scry+=1;}else{if(scry<=0){break;}edge[0]+=1;scry-=1;}
			}
			//以下の条件を満たしたときに1F毎に実行:地形ブロック生成、ブロックスクロール
			if(bornf==false){		//地上BGの移動..BGScrブロック処理１
				// edge[0]<0 means scry grew, so the new row enters at 288 pixels below the top of
				// the screen. Otherwise it enters 72 pixels above it.
				if(edge[0]<0){edge[1]=24*12;}else{edge[1]=-24*3;}
				// Spawning is checked only when scry lands exactly on a tile line. One-pixel steps
				// guarantee that every row line is reached.
				if(scry%24==0){
					for(i=0;i<Game_StageInit.fldenc;i++){//敵の情報：yの値を比較
						// Table entries of type 37 with parameter 5 are skipped while either
						// statuesf flag is set. Type 39 is skipped on the checkps stage, and types
						// 41..50 while bossf is set.
						if(Game_StageInit.flden[i,2]==37 && Game_StageInit.flden[i,3]==5 && (Game_WarpJudge.statuesf[0] || Game_WarpJudge.statuesf[1])){continue;}//フラグによる中断判定
						if(Game_StageInit.flden[i,2]==39 && Game_WarpJudge.stage==Game_WarpJudge.checkps){continue;}
						if(41<=Game_StageInit.flden[i,2]&&Game_StageInit.flden[i,2]<51 && Game_WarpJudge.bossf){continue;}
						// The entry's row must sit on the incoming edge and its column within
						// -72..456 of scrx. It must not already be alive and its respawn counter
						// must be 0 or below. The spawn point is the tile centre, col*24+12.
						if(Game_StageInit.flden[i,1]*24-scry==edge[1] && -24*3<=Game_StageInit.flden[i,0]*24-scrx && Game_StageInit.flden[i,0]*24-scrx<=24*19 && Game_StageInit.fldenf[i]==false && Game_StageInit.fldenrc[i]<=0){Game_StageInit.fldenf[i]=true;enpEB.EnemyBorn(i,Game_StageInit.flden[i,2],Game_StageInit.flden[i,0]*24+12,Game_StageInit.flden[i,1]*24+12,null,new float[2]{Game_StageInit.flden[i,3],Game_StageInit.flden[i,4]});}
					}//足場を生成、マップに配置
				}
			}
			// Each auto-scroll pass uses up one step, so the loop runs autosv times.
			if(bornf==false){if(Game_StageInit.autoscr!=-1){if(Game_StageInit.autoscr%2==0){autosv-=1;}}}	//回避: 回数の分だけ実行
		}
		// Horizontal twin of the vertical loop. The bounds are scrx 4..fldw*24-404, odd autoscr
		// values scroll on their own (autoscr%4==1 moves right), and the entering column is at 456
		// or -72.
		while(true){//------------x軸判定
			edge[0]=0;
			if(bornf && Game_StageInit.autoscr!=-1 && Game_StageInit.autoscr%2==1){//開始時一回の処理 左右スクロールマップ
				if(Game_StageInit.autoscr%4==1){scrx=4;break;}else{scrx=Game_StageInit.fldw*24-17*24+4;break;}
			}else if(Game_StageInit.autoscr==-1 || Game_StageInit.autoscr%2==0){
				if(cenx-1<=P[0]-scrx && P[0]-scrx<cenx+1 || P[0]-scrx>=cenx+1 && Game_StageInit.fldw*24-17*24+3<scrx || P[0]-scrx<cenx-1 && scrx<=4){break;}
				if(P[0]-scrx>=cenx+1){edge[0]-=1;scrx+=1;}
				if(P[0]-scrx<cenx-1){edge[0]+=1;scrx-=1;}
			}else{//自動BGスクロール
				if(autosv<=0){break;}	//回数の分だけ実行
				if(Game_StageInit.autoscr%4==1){if(Game_StageInit.fldw*24-17*24+3<scrx){break;}edge[0]-=1;scrx+=1;}else{if(scrx<=4){break;}edge[0]+=1;scrx-=1;}
			}
			//以下の条件を満たしたときに1F毎に実行:地形ブロック生成、ブロックスクロール
			if(bornf==false){		//地上BGの移動..BGScrブロック処理１
				if(edge[0]<0){edge[1]=24*19;}else{edge[1]=-24*3;}
				if(scrx%24==0){
					for(i=0;i<Game_StageInit.fldenc;i++){//敵の情報：yの値を比較
						if(Game_StageInit.flden[i,2]==37 && Game_StageInit.flden[i,3]==5 && (Game_WarpJudge.statuesf[0] || Game_WarpJudge.statuesf[1])){continue;}//フラグによる中断判定
						if(Game_StageInit.flden[i,2]==39 && Game_WarpJudge.stage==Game_WarpJudge.checkps){continue;}
						if(41<=Game_StageInit.flden[i,2]&&Game_StageInit.flden[i,2]<51 && Game_WarpJudge.bossf){continue;}
						if(Game_StageInit.flden[i,0]*24-scrx==edge[1] && -24*3<=Game_StageInit.flden[i,1]*24-scry && Game_StageInit.flden[i,1]*24-scry<=24*12 && Game_StageInit.fldenf[i]==false && Game_StageInit.fldenrc[i]<=0){Game_StageInit.fldenf[i]=true;enpEB.EnemyBorn(i,Game_StageInit.flden[i,2],Game_StageInit.flden[i,0]*24+12,Game_StageInit.flden[i,1]*24+12,null,new float[2]{Game_StageInit.flden[i,3],Game_StageInit.flden[i,4]});}
					}//足場を生成、マップに配置
				}
			}
			if(bornf==false){if(Game_StageInit.autoscr!=-1){if(Game_StageInit.autoscr%2==1){autosv-=1;}}}	//回避: 回数の分だけ実行
		}
		//追加（流し開始終了時間が違うので別判定にした) - 初期配置設定
		if(bornf){//------------1F毎ではなく、開始１回行うだけ
			for(i=0;i<Game_StageInit.fldenc;i++){//敵の情報：yの値を比較
				if(Game_StageInit.flden[i,2]==37 && Game_StageInit.flden[i,3]==5 && (Game_WarpJudge.statuesf[0] || Game_WarpJudge.statuesf[1])){continue;}//フラグによる中断判定
				if(Game_StageInit.flden[i,2]==39 && Game_WarpJudge.stage==Game_WarpJudge.checkps){continue;}
				if(41<=Game_StageInit.flden[i,2]&&Game_StageInit.flden[i,2]<51 && Game_WarpJudge.bossf){continue;}
				if(-24*3<=Game_StageInit.flden[i,1]*24-scry && Game_StageInit.flden[i,1]*24-scry<=24*12 && -24*3<=Game_StageInit.flden[i,0]*24-scrx && Game_StageInit.flden[i,0]*24-scrx<=24*19 && Game_StageInit.fldenf[i]==false && Game_StageInit.fldenrc[i]<=0){Game_StageInit.fldenf[i]=true;enpEB.EnemyBorn(i,Game_StageInit.flden[i,2],Game_StageInit.flden[i,0]*24+12,Game_StageInit.flden[i,1]*24+12,null,new float[2]{Game_StageInit.flden[i,3],Game_StageInit.flden[i,4]});}
			}//足場を生成、マップに配置
		}
		//BGScrブロック処理２ and カメラ
		if(bornf==false){	//上記引数変数は無視
			
			//溶岩:初期値より高いとき
			if(lakesv>0){
				// An even lakescr raises lakeh up to (fldh-9)*24, and an odd one lowers it down to
				// 24.
				if(Game_StageInit.lakescr%2==0){//下から上	//0.5
					if(Game_StageInit.lakeh<(Game_StageInit.fldh-9)*24){Game_StageInit.lakeh+=1;}
				}else if(Game_StageInit.lakescr%2==1){	//上から下	//-1
					if(Game_StageInit.lakeh>24){Game_StageInit.lakeh-=1;}
				}
			}
			//風力変動
			if(windc<180){//20秒毎に変動..0:無風
				windp=0;
			}else if(Game_StageInit.windn==1){//右風強
				windp=1;
			}else if(Game_StageInit.windn==2){//左風強
				windp=-1;
			}else{
				windp=0;
			}
			//風力エフェクト発生
			if(((windc+30)%360>=180 && ((windc+30)%360-180)%2==0) && Game_StageInit.windn!=0){
				enpEB.EnemyBorn(-1,77,((float)Game_StageInit.windn-1)*24*17+scrx,Random.Range(24*0+4,24*10-4)+scry,null,new float[1]{(float)Game_StageInit.windn-1});
			}
		}
		
		//統合
		//主背景
		GetComponent<BGParent>().OfsBG(new Vector3((-(scrx+24*8+8)/100f),(-(scry+24*5+0)/100f),0));//各振り分け[world]
		//以下背景
		if((4<=Game_StageInit.bbg && Game_StageInit.bbg<6) || (10<=Game_StageInit.bbg && Game_StageInit.bbg<15)){//雪
			// Half-speed parallax wrapped every 268 pixels. For example, scrx=600 gives
			// 300-268=32.
			backTR.position=new Vector3((-(scrx/2f-Mathf.Floor(scrx/2f/(24*11+4))*(24*11+4))-(24*8+8))/100f,(-(scry/2f-Mathf.Floor(scry/2f/(24*11+4))*(24*11+4))-(24*5+0))/100f,0);//Default,スクロール比,pixel->world
		}else if(15<=Game_StageInit.bbg){//陸
			backTR.position=new Vector3(-2,-1.2f,0);//直
		}else{	//密林(川)
			if(Game_StageInit.lakescr==-1){
				// Vertically this layer follows scry/2 offset by the lake height, and the Max
				// keeps it from going above -232.
				backTR.position=new Vector3((-(scrx/2f-Mathf.Floor(scrx/2f/(24*11+4))*(24*11+4))-(24*8+8))/100f,(-Mathf.Max(scry/2f-Mathf.Max(0,Game_StageInit.lakeh),-(24*9+16))-(24*5+0))/100f,0);//Default,スクロール比(タイル状),pixel->world
			}else{
				backTR.position=new Vector3((-(scrx/2f-Mathf.Floor(scrx/2f/(24*11+4))*(24*11+4))-(24*8+8))/100f,(-Mathf.Max(scry/2f-1*24,-(24*9+16))-(24*5+0))/100f,0);//Default,スクロール比(タイル状),pixel->world
			}
		}
		//以下背景-Ext
		lakeTR.position=new Vector3((-(scrx-Mathf.Floor(scrx/8)*8)-(24*8+8))/100f,(Mathf.Min(-scry+Game_StageInit.lakeh,24*10+8)-(24*5+0))/100f,0);	//アニメーションBG:地上BG見えなくする(陸:5マス毎) - 密林(マップ全体の半分を変動 座標値を走査)
	}
	//1F毎 - 溶岩背景
	public void LakeA(){//3F毎に実行(図柄変更) - 1~4と5~16で分別:開始停止
		lakec=(lakec+1)%12;	//川：12F=1周期
		if(lakec%3==0){if(Game_StageInit.lakeh<24*128){lakeSR.sprite=lakeChr[Game_StageInit.laken*4+lakec/3];if(lakeSR.size.x!=24*17){lakeSR.size=new Vector2(24*17,24*10+8);}}else{lakeSR.sprite=lakeChr[16];}}
	}
}
