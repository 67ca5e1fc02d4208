/*
 * Turns raw input into btn[player, state, button] once per frame. State 0 means held, 1 means
 * pressed this frame and 2 means released this frame. On iPhone or Android each touch is projected
 * into world space and tested against nine layer masks for on-screen buttons, which only ever sets
 * player 1's row. Elsewhere, both players read keyboard keys and gamepad axes and buttons from
 * Title_ButtonCtrl's configuration tables. itsbtno keeps each button's previous held state so that
 * edges can be found.
 */
using UnityEngine;

public class Game_GetButton : MonoBehaviour {	//System
	//共通 – 操作記録-Ver.1.05
	public static bool[,,] btn=new bool[2,3,9];	//操作2P

	//プラットフォーム判定変数
	private bool itsf=false;
	//スマートフォン
	private bool[,] itsbtnf=new bool[2,9];
	private bool[,] itsbtno=new bool[2,9];
	private int itc;	//タッチされている総数
	private float itx;	//タッチ箇所x
	private float ity;	//タッチ箇所y
	//PC
	private KeyCodeSetter configKCS= new KeyCodeSetter();
	public LayerMask[] ckLM;
	private Vector2 tp;
	private Collider2D col;
	private SoundManager soundM;
	void Start () {
		if(Application.platform==RuntimePlatform.IPhonePlayer || Application.platform==RuntimePlatform.Android){itsf=true;}
		soundM=GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}
	void Update () {
		//プラットフォーム依存
		if(itsf){	//スマートフォン/p1=左側で操作
			int i,j;
			//スマートフォン-初期化
			for(i=0;i<2;i++){for(j=0;j<9;j++){itsbtnf[i,j]=false;}}
			//複数箇所をタッチ・感知
			itc=Input.touchCount;
			for(i=0;i<itc;i++){
				itx=Input.touches[i].position.x;
				ity=Input.touches[i].position.y;
				// This needs Camera.main. A touch that lands on several masks sets every matching
				// button.
				tp=(Vector2)Camera.main.ScreenToWorldPoint(new Vector3(itx,ity,0f));
				col=Physics2D.OverlapPoint(tp,ckLM[0]);if(col!=null){itsbtnf[0,0]=true;}//クリックが感知可能か判定	//上矢印
				col=Physics2D.OverlapPoint(tp,ckLM[1]);if(col!=null){itsbtnf[0,1]=true;}//クリックが感知可能か判定	//下矢印
				col=Physics2D.OverlapPoint(tp,ckLM[2]);if(col!=null){itsbtnf[0,2]=true;}//クリックが感知可能か判定	//左矢印
				col=Physics2D.OverlapPoint(tp,ckLM[3]);if(col!=null){itsbtnf[0,3]=true;}//クリックが感知可能か判定	//右矢印
				col=Physics2D.OverlapPoint(tp,ckLM[4]);if(col!=null){itsbtnf[0,4]=true;}//クリックが感知可能か判定	//Zボタン
				col=Physics2D.OverlapPoint(tp,ckLM[5]);if(col!=null){itsbtnf[0,5]=true;}	//Xボタン
				col=Physics2D.OverlapPoint(tp,ckLM[6]);if(col!=null){itsbtnf[0,6]=true;}	//アイテム交換ボタン
				col=Physics2D.OverlapPoint(tp,ckLM[7]);if(col!=null){itsbtnf[0,7]=true;}	//VirtualPad
				col=Physics2D.OverlapPoint(tp,ckLM[8]);if(col!=null){itsbtnf[0,8]=true;}	//VirtualPad
			}
		}else{	//PC/p1-pcbtn=0
			int i,j;
			for(i=0;i<2;i++){
				// padconf[i,0]/20+1 selects the numbered axis, e.g. 45 gives "Y_3P". Any positive
				// raw value counts as up.
				itsbtnf[i,0]=(Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i,0]))||(Input.GetAxisRaw("Y_"+(Title_ButtonCtrl.padconf[i,0]/20+1).ToString()+"P")>0));	//上キー
				itsbtnf[i,1]=(Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i,1]))||(Input.GetAxisRaw("Y_"+(Title_ButtonCtrl.padconf[i,0]/20+1).ToString()+"P")<0));	//下キー
				itsbtnf[i,2]=(Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i,2]))||(Input.GetAxisRaw("X_"+(Title_ButtonCtrl.padconf[i,0]/20+1).ToString()+"P")<0));	//左キー
				itsbtnf[i,3]=(Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i,3]))||(Input.GetAxisRaw("X_"+(Title_ButtonCtrl.padconf[i,0]/20+1).ToString()+"P")>0));	//右キー
				// Buttons 4..8 pair keyconf[i,4..8] with padconf[i,0..4].
				for(j=0;j<5;j++){itsbtnf[i,j+4]=(Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[i,j+4]))||Input.GetKey(configKCS.PNumToKey(Title_ButtonCtrl.padconf[i,j])));}//ブロックキー
			}
		}
		int n,m;
		for(n=0;n<2;n++){for(m=0;m<9;m++){
				// A button held in two frames in a row reads held on the second frame with pressed
				// false. The first false frame after that reads released.
				if(itsbtnf[n,m]){//btn=[プレイヤー1P/2P,押下中/押した瞬間/離した瞬間,各ボタン-9]
					btn[n,0,m]=true;
					btn[n,1,m]=!itsbtno[n,m];
					btn[n,2,m]=false;
					itsbtno[n,m]=true;
				}else{
					btn[n,0,m]=false;
					btn[n,1,m]=false;
					btn[n,2,m]=itsbtno[n,m];
					itsbtno[n,m]=false;
				}
		}}
	}
}
