/*
 * Accessor half of the enemy controller. Other scripts use these paired setters and getters to
 * read and write the enemy's identity, position, velocities, timer, action values, life,
 * invulnerability counters and linked objects. The rest of the class works from the same fields.
 * DestroyEnemy removes the enemy and updates the stage spawn tables so that Game_FieldScrl.BGScr
 * can spawn that table entry again.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {
	//停滞・動作
	private int[] enhitt=new int[2];	//攻撃されたときの判定
	//私情
	private float[] ena=new float[5];	//アクション
	/// <summary>
	/// Indexed by pt in SetMutekiA/GetMutekiA. It has 32 slots, so any pt outside 0..31 throws.
	/// </summary>
	private int[] enmuta=new int[32];	//フレンドリーファイア, ダメージ間隔
	private int[] anit=new int[1];	//アニメーションタイプ
	//ブロック連動(地上BG)
	private float[] bghx=new float[9];	//BG座標のx
	private float[] bghy=new float[9];	//BG座標のy
	public void SetID(int val){enid=val;}
	public void SetNum(int val){enn=val;}
	public void SetHitType(int pt,int val){enhitt[pt]=val;}
	public void SetHitB(bool val){enhitb=val;}
	public void SetPos(Vector2 val){enx=val.x;eny=val.y;}
	public void SetVec(Vector2 val){envx=val.x;envy=val.y;}
	public void SetCVec(Vector2 val){encvx=val.x;encvy=val.y;}
	public void SetDie(bool val){endie=val;}
	public void SetTimer(int val){ent=val;}
	public void SetAct(int pt,float val){ena[pt]=val;}
	public void SetGuard(bool val){eng=val;}
	public void SetLife(int val){enlife=val;}
	public void SetDamage(int val){endam=val;}
	public void SetMuteki(int val){enmutd=val;}
	public void SetMutekiG(int val){enmutg=val;}
	public void SetMutekiA(int pt,int val){enmuta[pt]=val;}
	public void SetLift(GameObject val){enlift=val;}
	public void SetParent(GameObject val){enp=val;}
	public int GetID(){return enid;}
	public int GetNum(){return enn;}
	public int GetHitType(int pt){return enhitt[pt];}
	public bool GetHitB(){return enhitb;}
	public Vector2 GetPos(){return new Vector2(enx,eny);}
	public Vector2 GetVec(){return new Vector2(envx,envy);}
	public Vector2 GetCVec(){return new Vector2(encvx,encvy);}
	public bool GetDie(){return endie;}
	public int GetTimer(){return ent;}
	public float GetAct(int pt){return ena[pt];}
	public bool GetGuard(){return eng;}
	public int GetLife(){return enlife;}
	public int GetDamage(){return endam;}
	public int GetMuteki(){return enmutd;}
	public int GetMutekiG(){return enmutg;}
	public int GetMutekiA(int pt){return enmuta[pt];}
	public GameObject GetLift(){return enlift;}
	public GameObject GetParent(){return enp;}
	/// <summary>
	/// Maps pt 0..3 to px, py, w and h. Any other index returns 0 instead of throwing.
	/// </summary>
	public float GetColP(int pt){
		switch(pt){
			case 0:return px;
			case 1:return py;
			case 2:return w;
			case 3:return h;
			default:return 0;
		}
	}//コライダー:1ピクセル単位 
	public Game_SpHitBG GetSHB(){return SHB;}
	/// <summary>
	/// The midpoint of the first two stored background y values.
	/// </summary>
	public float GetLiftHeight(){return (bghy[0]+bghy[1])/2;}
	//死
	public void DestroyEnemy(bool beatf){
		if(Game_WarpJudge.bossob==gameObject){Game_WarpJudge.bossob=null;}
		if(enid!=-1){
			Game_StageInit.fldenf[enid]=false;
			if(beatf){Game_StageInit.fldenrc[enid]=600;}
		}
		// Destroy only takes effect at the end of the frame, so destroyf marks the object as dead
		// for code that still runs this frame.
		destroyf=true;
		Destroy(gameObject);
	}
}
