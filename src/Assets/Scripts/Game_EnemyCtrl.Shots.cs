/*
 * Per-frame update routines for projectile-like entities: the player's shot variants, enemy
 * bullets and boss attachments. Each routine runs its setup only when ent is 0, filling enlife and
 * the carried velocity encvx/encvy from the ena parameters. Every frame it then clears envx/envy,
 * picks a sprite from Chr (usually cycling anit[0]), adds the carried velocity into envx/envy, and
 * either passes it through SHB.SmashBlock/SHB.SpHitBG and copies the ret_ fields back or adds it
 * to enx/eny directly. Removal always goes through DestroyEnemy(false) followed by return, and
 * encvx equal to 100 is checked as a removal request.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {
	
	//味方弾1:通常弾

	void My_Shot_1() {
		// a and b are only used by the homing kinds (ena[2] of 2 or more).
		float a=0, b=0;
		
		// Runs only while ent is 0, so later frames keep whatever velocity the collision step
		// returned.
		if(ent==0) {	//初期化
			if(ena[2]<2.0f) {	//画像判別用
				enlife = 2;
			}else{
				enlife = 3;
			}
			// The cast truncates ena[2]; a value outside 0..4 leaves encvx/encvy unchanged. ena[1]
			// scales only x, so ena[1]=-1 with kind 2 gives (-5.39, 1.07), whose length is about
			// 5.5, matching the straight kinds.
			switch((int)ena[2]) {
				case 0:
					encvx = 5.5f*ena[1]; encvy = 0; break;
				case 1:
					encvx = 4.5f*ena[1]; encvy = 0; break;
				case 2:
					encvx = 5.39f*ena[1]; encvy = 1.07f; break;
				case 3:
					encvx = 5.5f*ena[1]; encvy = 0; break;
				case 4:
					encvx = 5.39f*ena[1]; encvy = -1.07f; break;
			}
			if(ena[2]>=2.0f) {
				// Kinds 2, 3 and 4 pass indices 0, 1 and 2. Only these kinds set enp here, so kind
				// 0 relies on enp being set elsewhere.
				enp = enpEB.SearchTarget((int)ena[2]-2, gameObject);
			}
			enSR.flipX = false; enSR.flipY = false;	//xy反転
		}	//ent==0
		
		// envx/envy is rebuilt from zero every frame as this frame's displacement; encvx/encvy
		// carries over between frames.
		envx = 0; envy = 0;
		
		//画像
		anit[0] = (anit[0]+1)%8;	//アニメーション
		if(ena[2]<2.0f){
			// anit[0] cycles 0..7, so anit[0]/4%2 is 0 for four frames and then 1 for four. Homing
			// kinds use frames 2-3 instead of 0-1.
			anic = anit[0]/4%2;
		}else{
			anic = anit[0]/4%2+2;
		}
		enSR.sprite = Chr[anic];
		
		//移動
		if(ena[2]==0) {
  		// Kind 0 tracks a Game_MyCtrl object; losing it removes the shot with the same spawn as a
  		// normal hit.
  		if(enp == null) {
  			enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 1.0f);
  			DestroyEnemy(false);
  			return;
  		}
			Vector2	pos = enp.GetComponent<Game_MyCtrl>().GetPos();
			// Steering adds 0.125 per frame in x (clamped to ±5.5) and 0.0625 in y (clamped to
			// ±0.5) toward the target. Reversing from +5.5 to -5.5 takes 88 frames. Mathf.Sign(0)
			// is 1, so an exactly aligned target still pushes in the positive direction.
			encvx = Mathf.Min(Mathf.Max(-5.5f, encvx + Mathf.Sign(pos.x-enx)*0.125f), 5.5f);
			encvy = Mathf.Min(Mathf.Max(-0.5f, encvy + Mathf.Sign(pos.y-eny)*0.0625f), 0.5f);
		}else if(ena[2]==1) {
			// An encvy of 0 (the first frame, or after landing) gives full 4.5 ground speed; while
			// airborne the horizontal speed drops to 0.25, keeping the sign of encvx.
			if(encvy==0) encvx = Mathf.Sign(encvx)*4.5f;
			else encvx = Mathf.Sign(encvx)*0.25f;
			// Gravity is 0.1875 per frame, capped at a fall speed of 4.5.
			encvy -= 0.1875f;
			if(encvy<-4.5f) encvy = -4.5f;
		}else{
			if(enp != null){
				a = Mathf.Atan2(encvy,encvx);
				// b is the angle from the current heading to the target, wrapped into [-π, π) by
				// the two loops below.
				b = Mathf.Atan2(enp.GetComponent<Game_EnemyCtrl>().GetPos().y - eny, enp.GetComponent<Game_EnemyCtrl>().GetPos().x - enx) - a;
				for(;b<-Mathf.PI;b+=Mathf.PI*2) {};
				for(;Mathf.PI<=b;b-=Mathf.PI*2) {};
				// The heading turns a fixed 30° toward the target at speed 5.5, even when the
				// target is less than 30° off. Example: heading 0 with the target at 90° gives a
				// new heading of 30°.
				encvx = Mathf.Cos(a+Mathf.Sign(b)*30*Mathf.Deg2Rad)*5.5f;
				encvy = Mathf.Sin(a+Mathf.Sign(b)*30*Mathf.Deg2Rad)*5.5f;
			}
		}
		// encvy equals exactly -0.1875 only on the frame after it was 0, meaning the shot started
		// this frame at rest.
		if(ena[2]==1) OffsetLift(encvy==-0.1875f);	//敵個体by移動床
		envx += encvx; envy += encvy;
		
		
		//当たり判定	
		//背景
		SHB.SmashBlock(enn,enx,eny,envx,envy, 0,0,16,16, 1);
		// When SmashBlock sets ret_smashf, the terrain correction is skipped; the shot moves the
		// full step and is removed just below.
		if(!SHB.ret_smashf) {
			if(ena[2]==1) {	//敵キャラクターダミー(ブロック)生成
				// Kind 1 identifies itself to SpHitBG as enn+100 instead of enn.
				SHB.SpHitBG(enn+100,enx,eny,envx,envy,encvx,encvy, enlift,enbv, px,py,w,h, bghx,bghy);
			}else{
				SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy, enlift,enbv, px,py,w,h, bghx,bghy);
			}
			// The ret_ fields are copied right after the call, before any other SHB call can
			// overwrite them.
			enx = SHB.ret_x; eny = SHB.ret_y;
			encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
			enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
			enbv = SHB.ret_bv;
		}else{
			enx += envx; eny += envy;
		}
		
		//消滅判定
		if(SHB.ret_smashf || encvx==100.0f) {
			// The removal spawn is placed at enx+px, eny+py, the same offset used by every removal
			// spawn in these routines.
			enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 1.0f);
			DestroyEnemy(false);
			return;
		}
		
	}//My_Shot_1()	//味方弾1:通常弾
	
	//静風弾
	void My_Wind() {
		
		if(ent==0) {	//初期化
			// ena[1] picks one of eight directions 45° apart at speed 7 (4.95 is 7·cos45°). Values
			// outside -4..3 leave the velocity unset.
			enlife = 1;
			switch((int)ena[1]){
				case -4:	encvx=  -7; encvy=   0; break;
				case -3:	encvx=-4.95f; encvy=-4.95f; break;
				case -2:	encvx=   0; encvy=  -7; break;
				case -1:	encvx= 4.95f; encvy=-4.95f; break;
				case  0:	encvx=   7; encvy=   0; break;
				case  1:	encvx= 4.95f; encvy= 4.95f; break;
				case  2:	encvx=   0; encvy=   7; break;
				case  3:	encvx=-4.95f; encvy= 4.95f; break;
			}
		}
		
		envx = 0; envy = 0;
		
		//画像
		anit[0] = (anit[0]+1)%8;	//アニメーション
		// Horizontal directions use frames 4-5, vertical ones 0-1 and diagonals 2-3; anit[0]/2%2
		// alternates every two frames.
		switch((int)ena[1]){
			case -4:
			case	0:	anic = anit[0]/2%2+4; break;
			case -2:
			case	2:	anic = anit[0]/2%2; break;
			default:	anic = anit[0]/2%2+2; break;
		}
		enSR.sprite = Chr[anic];
		// For anit[0] 4..7 both axes flip. Directions 3, -2, -3 and -4 then invert flipX, and all
		// negative directions invert flipY. Example: ena[1]=-3 at anit[0]=0 gives flipX and flipY
		// both true.
		enSR.flipX = anit[0]/4==1; enSR.flipY = anit[0]/4==1;	//xy反転
		if(3<=ena[1] || ena[1]<-1) enSR.flipX = !enSR.flipX;
		if(ena[1]<0) enSR.flipY = !enSR.flipY;
		
		//移動
		envx += encvx; envy += encvy;
		
		//当たり判定
		//背景
		SHB.SmashBlock(enn,enx,eny,envx,envy, 0,0,8,8, 2);
		// Uses an 8x8 box with mode 2 for SmashBlock, against 16x16 for the other shots.
		if(!SHB.ret_smashf) {
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy, enlift,enbv, px,py,w,h, bghx,bghy);
			enx = SHB.ret_x; eny = SHB.ret_y;
			encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
			enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
			enbv = SHB.ret_bv;
		}else{
			enx += envx; eny += envy;
		}
		
	  if(SHB.ret_smashf || encvx==100.0f) {
			// Same removal spawn as the other shots, but with 2.0f as its last argument.
			enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 2.0f);
			DestroyEnemy(false);
			return;
		}
		
	}//My_Wind()	//味方弾2:静風弾

	//味方弾3:通常弾2

	void My_Shot_2() {
		
		if(ent==0) {	//初期化
			// Only kind 0 gets 2 life here; My_Shot_1 instead splits at ena[2] below 2.
			if(ena[2]==0) {	//画像判別用
				enlife = 2;
			}else{
				enlife = 3;
			}
			// ena[3] adds to the horizontal launch speed on top of 2*ena[1].
			encvx = 2*ena[1] + ena[3];
			switch((int)ena[2]) {
				// Snaps encvy to k·0.1875 - 0.09375. Example: default base with ena[4]=0 gives
				// round(21)=21 and encvy 3.84375; ena[4]=0.1 rounds 21.53 to 22 and gives 4.03125.
				// Because gravity steps are 0.1875, subtraction alone never lands exactly on 0, so
				// a zero encvy can only come from SHB.ret_cvy.
				case 2: encvy = Mathf.Round((2.34375f+ena[4]+0.09375f)/0.1875f)*0.1875f-0.09375f; break;
				case 3: encvy = Mathf.Round((5.34375f+ena[4]+0.09375f)/0.1875f)*0.1875f-0.09375f; break;
				default: encvy = Mathf.Round((3.84375f+ena[4]+0.09375f)/0.1875f)*0.1875f-0.09375f; break;
			}
			// ena[3] and ena[4] are consumed once and cleared, so they do not affect later frames.
			ena[3] = 0; ena[4] = 0;
			enSR.flipX = false; enSR.flipY = false;	//xy反転
		}
		
		envx = 0; envy = 0;
		
		//画像
		anit[0] = (anit[0]+1)%8;	//アニメーション
		if(ena[2]==0){
			anic = anit[0]/4%2;
		}else{
			anic = anit[0]/4%2+2;
		}
		enSR.sprite = Chr[anic];
		
		//移動
		if(encvy==0) encvx = 0;
		encvy -= 0.1875f;
		if(encvy<-4.5f) encvy = -4.5f;
		OffsetLift(encvy==-0.1875f);	//敵個体by移動床
		envx += encvx; envy += encvy;
		
		//当たり判定
		//背景
		SHB.SmashBlock(enn,enx,eny,envx,envy, 0,0,16,16, 2);
		if(!SHB.ret_smashf) {
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy, enlift,enbv, px,py,w,h, bghx,bghy);
			enx = SHB.ret_x; eny = SHB.ret_y;
			encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
			enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
			enbv = SHB.ret_bv;
		}else{
			enx += envx; eny += envy;
		}
		
		
		//消滅判定
		if(SHB.ret_smashf || (ena[2]!=0 && encvy==0) || encvx==100.0f || ent>=120) {
			// Any of the four removal causes plays sound 50, scaled by the global volume
			// Title_ButtonCtrl.sevol. ent reaching 120 also forces removal.
			soundM.sePlay(50, 0.375f*Title_ButtonCtrl.sevol);
			if(ena[2] == 0){
				// Kind 0 spawns one entity of kind 60; other kinds spawn six, with fifth arguments
				// 4, 12, 20, 28, 36 and 44 and a sixth argument of 3.
				enpEB.EnemyBorn(-1, 60, enx+px,eny+py, null, ena[0],0,0);
  		}else{
  			for(int i=0; i<6; i++){
					enpEB.EnemyBorn(-1, 60, enx+px,eny+py, null, ena[0],i*8+4,3);
  			}
			}
			DestroyEnemy(false);
			return;
		}
		
	}//My_Shot_2()	//味方弾3:通常弾2	

	//味方弾4:激突弾

	void My_Clash() {
		
		if(ent==0) {	//初期化
			if(ena[2]==0) {	//画像判別用
				enlife = 2;
			}else{
				enlife = 3;
			}
			// ena[1] is an angle in steps of π/24 (7.5°) and ena[2] is the speed. Example:
			// ena[1]=12 gives angle π/2, so encvx is about 0 and encvy equals ena[2].
			encvx = Mathf.Cos(ena[1]/24*Mathf.PI)*ena[2];
			encvy = Mathf.Sin(ena[1]/24*Mathf.PI)*ena[2];
		}
		
		envx = 0; envy = 0;
		
		//画像
		if(ent==12){	//アニメーションエンディング
			DestroyEnemy(false);
			return;
		}//ent==12
		enSR.sprite = Chr[ent/3];
		
		//移動
		envx += encvx; envy += encvy;
		
		//当たり判定
		SHB.SmashBlock(enn,enx,eny,envx,envy, 0,0,36,36, 2);
		// SmashBlock runs with a 36x36 box but its result is not read. There is no SpHitBG call,
		// so terrain never stops this entity.
		enx += envx; eny += envy;
		
	}//My_Clash()	//味方弾4:激突弾	

	//味方弾5:通常弾3

	void My_Shot_3() {
		
		if(ent==0) {	//初期化
			if(ena[2]==0) {	//画像判別用
				enlife = 2;
			}else{
				enlife = 3;
			}
			// Kinds 2 and 3 fly diagonally at 3.5 in each axis, upward or downward; kinds 0 and 1
			// fly flat.
			switch((int)ena[2]) {
				case 0:
					encvx = 5.125f*ena[1]; encvy = 0; break;
				case 1:
					encvx = 5*ena[1]; encvy = 0; break;
				case 2:
					encvx = 3.5f*ena[1]; encvy = 3.5f; break;
				case 3:
					encvx = 3.5f*ena[1]; encvy = -3.5f; break;
			}
			enSR.flipX = false; enSR.flipY = false;	//xy反転
		}
		
		envx = 0; envy = 0;
		
		//画像
		anit[0] = (anit[0]+1)%8;	//アニメーション
		if(ena[2]==0){
			anic = anit[0]/4%2;
		}else{
			anic = anit[0]/4%2+2;
		}
		enSR.sprite = Chr[anic];
		
		//移動
		envx += encvx; envy += encvy;
		
		//当たり判定
		//背景
		SHB.SmashBlock(enn,enx,eny,envx,envy, 0,0,16,16, 3);
		if(!SHB.ret_smashf) {
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy, enlift,enbv, px,py,w,h, bghx,bghy);
			enx = SHB.ret_x; eny = SHB.ret_y;
			encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
			enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
			enbv = SHB.ret_bv;
		}else{
			enx += envx; eny += envy;
		}
		
		//消滅判定
		if(SHB.ret_smashf || encvx==100.0f || (ena[2]==0 && ent>=20) || ent>=300) {
			// Kind 0 also expires once ent reaches 20; every kind expires at 300.
			enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 3.0f);
			DestroyEnemy(false);
			return;
		}
		
	}//My_Shot_3()	//味方弾5:通常弾3	

	//味方弾6:爆裂弾

	void My_Shot_4() {
		
		if(ent==0) {	//初期化
			enlife = 8;
			// Flies flat at speed 7, with ena[1] as the direction multiplier.
			encvx = 7*ena[1];
			encvy = 0;
			enSR.flipX = false; enSR.flipY = false;	//xy反転
		}
		
		envx = 0; envy = 0;
		
		//画像
		anit[0] = (anit[0]+1)%8;	//アニメーション
		anic = anit[0]/4%2;
		enSR.sprite = Chr[anic];
		
		//移動
		envx += encvx; envy += encvy;
		
		//当たり判定
		//背景
		SHB.SmashBlock(enn,enx,eny,envx,envy, 0,0,16,16, (int)ena[2]);
		if(!SHB.ret_smashf) {
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy, enlift,enbv, px,py,w,h, bghx,bghy);
			enx = SHB.ret_x; eny = SHB.ret_y;
			encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
			enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
			enbv = SHB.ret_bv;
		}else{
			enx += envx; eny += envy;
		}
		
		//消滅判定
		if(SHB.ret_smashf || encvx==100.0f) {
			// ena[2] feeds both the SmashBlock mode above and the last spawn argument here.
			enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, ena[2]);
			DestroyEnemy(false);
			return;
		}
		
	}//My_Shot_4()	//味方弾6:爆裂弾

	//輪廻:赤(自機狙い無し)

	void W_Red_Shot() {
		
		if(ent==0) {	//初期化
			enlife = 1;
			// Angle ena[0]·π/24 and speed ena[1], the same angle convention as My_Clash.
			encvx = Mathf.Cos(ena[0]/24*Mathf.PI) * ena[1];
			encvy = Mathf.Sin(ena[0]/24*Mathf.PI) * ena[1];
			enSR.flipX = false; enSR.flipY = false;	//xy反転
		}
		
		envx = 0; envy = 0;
		
		//画像
		if(!endie){	//やられ確認
			anit[0] = (anit[0]+1)%8;	//アニメーション
			anic = anit[0]/4;
			enSR.sprite = Chr[anic];
		}
		
		//移動
		if(!endie){	//やられ確認
			// While encvx is 100 the move is skipped, and the check below removes it the same
			// frame.
			if(encvx!=100){
				envx += encvx; envy += encvy;
				
				//当たり判定
				//背景
				if(Game_WarpJudge.stage==45 && Game_WarpJudge.area==2 || 
						Game_WarpJudge.stage==72 && Game_WarpJudge.area==8) {	//地底50メートルタワー or ＥＸボス:journey conductor
					// In these two stage/area combinations the bullet ignores terrain and moves
					// straight.
					enx += envx; eny += envy;
				}else{
					SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
					enx = SHB.ret_x; eny = SHB.ret_y;
					encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
					enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
					enbv = SHB.ret_bv;
				}
  		}
  		
			//消滅判定
			if(encvx==100){		//消滅リクエスト(移動で100、ワープウインドウで100、当り判定をしないので表示外は100より大きい値とする。)
				// A removal request spawns kind 74; endie removes silently.
				enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 4.0f);
				DestroyEnemy(false);
				return;
			}
		}else{	//お疲れ様
			DestroyEnemy(false);
			return;
		}
	}//W_Red_Shot()	//輪廻:赤(自機狙い無し)

	//美土塔:赤弾(自機狙い無し)

	void D_Red_Shot() {
		
		if(ent==0) {	//初期化
			enlife = 1;
			encvx = Mathf.Cos(ena[0]/24*Mathf.PI) * ena[1];
  		encvy = Mathf.Sin(ena[0]/24*Mathf.PI) * ena[1];
  		enSR.flipX = false; enSR.flipY = false;	//xy反転
		}
		
		envx = 0; envy = 0;
		
		//画像
		if(!endie){	//やられ確認
			anit[0] = (anit[0]+1)%8;	//アニメーション
			anic = anit[0]/4;
			enSR.sprite = Chr[anic];
		}
		
		//移動
		if(!endie){	//やられ確認
			if(encvx!=100){
				envx += encvx; envy += encvy;
				
				//当たり判定
				if(ent<10) {	//発生できる障害物
					// For the first 10 frames terrain is ignored, so the bullet can leave the
					// spawner's obstacle.
					enx += envx; eny += envy;
				}else{
					SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
					enx = SHB.ret_x; eny = SHB.ret_y;
					encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
					enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
					enbv = SHB.ret_bv;
				}
  		}
  		
			//消滅判定
			if(encvx==100 || ent>=30) {	//消滅リクエスト(移動で100、ワープウインドウで100)		
				// Expiry at ent 30 removes silently; only the encvx==100 request adds the spawn.
				if(encvx==100){
					enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 4.0f);
				}
				DestroyEnemy(false);
				return;
			}
		}else{	//お疲れ様
			DestroyEnemy(false);
			return;
		}
		
	}//D_Red_Shot()	//美土塔:赤弾(自機狙い無し)

	//Ｆｅｂ－Ｅｙｅ:ピンク弾

	void G_Pink_Shot() {
		
		if(ent==0) {	//初期化
			enlife = 1;
			// ena[0] is used directly as the horizontal speed.
			encvx = ena[0];
			// Example: ena[1]=3 gives an upward speed of 0.4375. For integer ena[1], steps of
			// 0.125 never reach exactly 0, so a zero encvy comes from the collision step.
			encvy = (ena[1]+0.5f) * 0.125f;	//画面上0.25bl、画面下1.25bl
			enSR.flipX = false; enSR.flipY = false;	//xy反転
		}
		
		envx = 0; envy = 0;
		
		//画像
		if(!endie){	//やられ確認
			anit[0] = (anit[0]+1)%8;	//アニメーション
			anic = anit[0]/4;
			enSR.sprite = Chr[anic];
		}
		
		//移動
		if(!endie){	//やられ確認
			// Gravity of 0.125 per frame, capped at a fall speed of 2.25. A zero encvy or a
			// removal request skips movement and removes the bullet below.
			if(encvy!=0 && encvx!=100){
				encvy -= 0.125f;
				if(encvy<-2.25f) encvy = -2.25f;	//画面下0.75bl
				envx += encvx; envy += encvy;
				
				//当たり判定
				//背景
  			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
				enx = SHB.ret_x; eny = SHB.ret_y;
				encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
				enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
				enbv = SHB.ret_bv;
  		}
  		
			//消滅判定
			if(encvy==0 || encvx==100){	//消滅リクエスト(移動で100)			
				enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 4.0f);
				DestroyEnemy(false);
				return;
			}
		}else{	//お疲れ様
			DestroyEnemy(false);
			return;
		}
		
	}//G_Pink_Shot()	//Ｆｅｂ－Ｅｙｅ:ピンク弾	

	
	//ボス:ブーメラン

	void Boss_0_Boomerang() {
		
		float a=0;
		
		// Modes -1 and 1 read enp, so a missing enp is caught here before those branches
		// dereference it; mode 0 does not need it.
		if(enp==null && ena[1]!=0) {	//親が死んだらお疲れ様(親兼取開放用)
			DestroyEnemy(false);
			return;
		}
		
		if(ent==0) {	//初期化
			enlife = 1;
			switch((int)ena[1]){
				case -1:	//帰る
					encvx = 0;
					encvy = 0;
					break;
				case 0:	//通常
					encvx = Mathf.Cos(ena[2]/24*Mathf.PI)*ena[3];	//ターゲットアイコン角度
					encvy = Mathf.Sin(ena[2]/24*Mathf.PI)*ena[3];
					break;
				case 1:	//一回目の停止
					encvx = 0;
					encvy = 0;
					break;
			}
		}
		
		envx = 0; envy = 0;
		
		//画像
		if(!endie){	//死亡確認
			// Mode -1 copies the holder's flipX so it mirrors together with enp.
			if(ena[1]==-1){	//帰還中
				anic = 1;	//目を閉じる
				enSR.sprite = Chr[anic];	//死亡確認
				enSR.flipX = enp.GetComponent<SpriteRenderer>().flipX;	//反射による振条件を親に伝播
				enSR.flipY = false;
			}else if(ena[1]<2){	//目を開けている最中
				anit[0] = (anit[0]+1)%8;	//アニメーション
				anic = 0;
				// anit[0]/2 steps through four flip pairs, changing every two frames.
				switch(anit[0]/2){	//方向
					case 0:	enSR.flipX = false;	enSR.flipY = false; break;	//右
					case 1:	enSR.flipX = true;	enSR.flipY = false; break;	//左
					case 2:	enSR.flipX = true;	enSR.flipY = true; break;	//左下
					case 3:	enSR.flipX = false;	enSR.flipY = true; break;	//右下
				}
				enSR.sprite = Chr[anic];
				// XOR with leftward motion: a flipX of true while moving left becomes false.
				enSR.flipX = enSR.flipX ^ encvx<0;
			}
		}
		
		//移動
		if(!endie){	//やられ確認
			switch((int)ena[1]){
				case -1:	//帰還中、親の位置を設定
					// Mode -1 stays only while enp's GetAct(1) is 2 and GetAct(2) exceeds 44, and
					// snaps onto enp's position each frame.
					if(enp.GetComponent<Game_EnemyCtrl>().GetAct(1)!=2 || !(enp.GetComponent<Game_EnemyCtrl>().GetAct(2)>44)) {
						DestroyEnemy(false);
						return;
					}
					Vector2	encp = enp.GetComponent<Game_EnemyCtrl>().GetPos();
					enx = encp.x; eny = encp.y;
					break;
				case 0:	//通常
					// Mode 0 switches to mode 1 after 40 frames, or once enx - scrx leaves the
					// range 0..399.
					if(40<ent || enx-Game_FieldScrl.scrx<0 || 400<=enx-Game_FieldScrl.scrx) {	//画面から外れたら一回目の停止へ。
						ena[1] = 1;
						encvx = 0;
						encvy = 0;
					}
					break;
				case 1:	//一回目の停止から強制回収
					// Mode 1 re-aims at enp every frame at speed 3.
					a = Mathf.Atan2(enp.GetComponent<Game_EnemyCtrl>().GetPos().y - eny, enp.GetComponent<Game_EnemyCtrl>().GetPos().x - enx);
					encvx = Mathf.Cos(a)*3;
					encvy = Mathf.Sin(a)*3;
					break;
			}
  		envx += encvx; envy += encvy;
  		
  		//位置加算
			enx += envx; eny += envy;
		}else{	//お疲れ様
			DestroyEnemy(false);
			return;
		}
		
	}//Boss_0_Boomerang()	//ボス:ブーメラン	

	//ボス1:レーザー

	void Boss_1_Laser() {
		
		int a=0;
		
		if(ent==0) {	//初期化
			enlife = 1;
			encvx = Mathf.Cos(ena[0]/24*Mathf.PI) * ena[1];
  		encvy = Mathf.Sin(ena[0]/24*Mathf.PI) * ena[1];
  		enSR.flipX = false; enSR.flipY = false;	//xy反転
		}
		
		envx = 0; envy = 0;
		
		//画像
		if(!endie){	//やられ確認
			// atan2/π·4 rounded gives an octant from -4 to 4; adding 8 to negatives maps it to
			// 0..7, with both ±4 becoming 4. Example: a heading of 135° gives 3, which selects
			// sprite 1 with flipX.
			a = Mathf.RoundToInt(Mathf.Atan2(encvy,encvx)/Mathf.PI*4);	//ラジアン角を0～7分割に丸める
			if(a<0) a += 8;
		}
		
		if(!endie){	//やられ確認
			// Three sprites cover eight directions by flipping: 0 is horizontal, 1 is diagonal and
			// 2 is vertical.
			switch(a){	//位置と速度以上の画像、反転パターン生成
				case 0:	anic = 0;	enSR.flipX = false;	enSR.flipY = false; break;
				case 1:	anic = 1;	enSR.flipX = false;	enSR.flipY = false; break;
				case 2:	anic = 2;	enSR.flipX = false;	enSR.flipY = false; break;
				case 3:	anic = 1;	enSR.flipX = true;	enSR.flipY = false; break;
				case 4:	anic = 0;	enSR.flipX = true;	enSR.flipY = false; break;
				case 5:	anic = 1;	enSR.flipX = true;	enSR.flipY = true; break;
				case 6:	anic = 2;	enSR.flipX = false;	enSR.flipY = true; break;
				case 7:	anic = 1;	enSR.flipX = false;	enSR.flipY = true; break;
			}
			enSR.sprite = Chr[anic];
		}
		
		//移動
		if(!endie){	//やられ確認
			if(encvx!=100){	//そもそも生きてる時だけ
				envx += encvx; envy += encvy;
				
				//当たり判定
				//背景
  			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
				enx = SHB.ret_x; eny = SHB.ret_y;
				encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
				enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
				enbv = SHB.ret_bv;
  		}
  		
			//消滅判定
			if(encvx==100 || ent>=300) {	//消滅リクエスト(移動で100、ワープウインドウで100)			
				enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 4.0f);
				DestroyEnemy(false);
				return;
			}
		}else{	//お疲れ様
			DestroyEnemy(false);
			return;
		}
		
	}//Boss_1_Laser()	//ボス1:レーザー	

	//ボス:ターゲット

	void Boss_3_Shot() {
		
		float	a=0, b=0, c=0;
		
		if(ent==0) {	//初期化
			// Always targets myMC's object, overwriting any enp set at spawn.
			enp = myMC.gameObject;	//自機
			b = Mathf.Atan2(enp.GetComponent<Game_MyCtrl>().GetPos().y - eny, enp.GetComponent<Game_MyCtrl>().GetPos().x - enx);
			encvx = Mathf.Cos(b)*ena[0];
			encvy = Mathf.Sin(b)*ena[0];
		}
		
		envx = 0; envy = 0;
		
		//画像
		if(!endie){	//やられ確認
			anit[0] = (anit[0]+1)%8;	//アニメーション
			anic = anit[0]/4;
			enSR.sprite = Chr[anic];
		}
		
		//移動
		if(!endie){	//やられ確認
			if(enp==null) {	//親が消えた場合
				enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 1.0f);
				DestroyEnemy(false);
				return;
			}
			
			if(encvx!=100){	//そもそも生きてる時だけ
				
				a = Mathf.Atan2(encvy,encvx);
				b = Mathf.Atan2(enp.GetComponent<Game_MyCtrl>().GetPos().y - eny, enp.GetComponent<Game_MyCtrl>().GetPos().x - enx);
				c = b-a;
				for(;c<-Mathf.PI;c+=Mathf.PI*2) {};
				for(;Mathf.PI<=c;c-=Mathf.PI*2) {};
				// Turns a fixed 20° per frame toward the target while keeping speed ena[0], like
				// the 30° homing in My_Shot_1.
				encvx = Mathf.Cos(a+Mathf.Sign(c)*20*Mathf.Deg2Rad)*ena[0];
				encvy = Mathf.Sin(a+Mathf.Sign(c)*20*Mathf.Deg2Rad)*ena[0];
				
				envx += encvx; envy += encvy;
				
				//当たり判定
				//背景
  			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
				enx = SHB.ret_x; eny = SHB.ret_y;
				encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
				enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
				enbv = SHB.ret_bv;
  		}
  		
			//消滅判定
			if(encvx==100 || ent>=300) {	//消滅リクエスト(移動で100、ワープウインドウで100)			
				enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 4.0f);
				DestroyEnemy(false);
				return;
			}
			
		}else{	//お疲れ様
			DestroyEnemy(false);
			return;
		}
		
	}//Boss_3_Shot()	//ボス:ターゲット
	
	//ボス4:レーザー

	void Boss_4_Laser() {
		
		int	a = 0;
		float	b = 0;
		Vector2	pos;
		
		if(ent==0) {	//初期化
			switch((int)ena[1]){
				case 0:
					// Scans rows fldh-1 down to 0 in the column under enx (clamped to 0..fldw-1)
					// and stops at the first fldhit cell equal to 1. If no cell matches, a ends at
					// 0.
					for(a=Game_StageInit.fldh; 0<a; a--) {	//タイルの一番下
						if(Game_StageInit.fldhit[(a-1)*Game_StageInit.fldw + Mathf.FloorToInt(Mathf.Min(Mathf.Max(0f, Mathf.Floor(enx/24)), Game_StageInit.fldw-1))] == 1) break;
					}
					// The y scale is 0.005 per unit of distance from eny to row a·24, with a
					// minimum of 0.4. Example: eny=240 and a=3 give 0.84.
					transform.localScale = new Vector3(transform.localScale.x, Mathf.Max((eny-a*24)*0.005f, 0.4f), 1);
					break;
			}
			// All modes use Chr[0]; only localScale changes.
			enSR.sprite = Chr[0];	//チップ共通化
			enSR.flipX = false; enSR.flipY = false;	//xy反転
		}
		
		envx = 0; envy = 0;
		
		//移動
		if(!endie){	//やられ確認
			switch((int)ena[1]){
				// Mode -1 is removed when enp is gone or dead, or once ent reaches 61.
				case -1:
					if(enp == null) {
						DestroyEnemy(false);
						return;
					}
					if(enp.GetComponent<Game_EnemyCtrl>().GetDie()) {
						DestroyEnemy(false);
						return;
					}
					if(ent>=61) {
						DestroyEnemy(false);
						return;
					}
  				if(ent<13){
  					// Width ramps from 1/12 at ent 0 to 13/12 at ent 12, stays 1 for ent 13..48,
  					// then shrinks from 1 at ent 49 to 1/12 at ent 60.
  					b = (ent+1)/12f;
  				}else if(ent<49) {
  					b = 1;
  				}else{
  					b = (13-(ent-48))/12f;
  				}
	  			pos = enp.GetComponent<Game_EnemyCtrl>().GetPos();
	  			enx = pos.x;
	  			eny = pos.y-14;
					// Hangs 14 below enp, and its height scale follows eny - 24.
					transform.localScale = new Vector3(b*0.01f, (eny-24)*0.005f, 1);
					break;
					
				case 0:
					if(ent>=61) {
						DestroyEnemy(false);
						return;
					}
  				if(ent<13){
  					// Same timing as mode -1 but twice as wide (peak 2), with the height set at
  					// setup left untouched.
  					b = (ent+1)/6f;
  				}else if(ent<49) {
  					b = 2;
  				}else{
  					b = (13-(ent-48))/6f;
  				}
					transform.localScale = new Vector3(b*0.01f, transform.localScale.y, 1);
					break;
			}
		}else{	//お疲れ様
			DestroyEnemy(false);
			return;
		}
		
	}//Boss_4_Laser()	//ボス:レーザー
	
	//ボス4:ミサイル

	void Boss_5_Missile() {
		
		int a=0;
		Vector2	pos;
		
		// Mode -1 reads enp for position and flip, so a missing enp is caught here.
		if(enp==null && ena[1]==-1) {	//親が消えたらお疲れ様
			DestroyEnemy(false);
			return;
		}
		
		if(ent==0) {	//初期化
			enlife = 1;
			switch((int)ena[1]){
				case -1:
					encvx = 0;
					encvy = 0;
					break;
				case 0:	//通常
					encvx = Mathf.Cos(ena[2]/24*Mathf.PI) * ena[3];
				  encvy = Mathf.Sin(ena[2]/24*Mathf.PI) * ena[3];
				  break;
			}
		}
		
		envx = 0; envy = 0;
		
		//画像
		if(!endie){	//やられ確認
			a = Mathf.RoundToInt(Mathf.Atan2(encvy,encvx)/Mathf.PI*4);	//ラジアン角を0～7分割に丸める
			if(a<0) a += 8;
		}
		
		if(!endie){	//やられ確認
			anit[0] = (anit[0]+1)%8;	//アニメーション
			if(ena[1]==-1){
				// Mode -1 uses sprite 6 and mirrors enp's flipX.
				anic = 6;
				enSR.sprite = Chr[anic];
				enSR.flipX = enp.GetComponent<SpriteRenderer>().flipX;	//反射による振条件を親に伝播
				enSR.flipY = false;
			}else{
				switch(a){	//位置と速度以上の画像、反転パターン生成
					case 0:	anic = 0;	enSR.flipX = false;	enSR.flipY = false; break;
					case 1:	anic = 2;	enSR.flipX = false;	enSR.flipY = false; break;
					case 2:	anic = 4;	enSR.flipX = false;	enSR.flipY = false; break;
					case 3:	anic = 2;	enSR.flipX = true;	enSR.flipY = false; break;
					case 4:	anic = 0;	enSR.flipX = true;	enSR.flipY = false; break;
					case 5:	anic = 2;	enSR.flipX = true;	enSR.flipY = true; break;
					case 6:	anic = 4;	enSR.flipX = false;	enSR.flipY = true; break;
					case 7:	anic = 2;	enSR.flipX = false;	enSR.flipY = true; break;
				}
				// For anit[0] 4..7 the next sprite is used, so the body frames 0, 2 and 4
				// alternate with 1, 3 and 5.
				if(anit[0]>=4){	//尾部のアニメーション
					anic++;
				}
				enSR.sprite = Chr[anic];
			}
		}
		
		//移動
		if(!endie){	//やられ確認
			switch((int)ena[1]){
				case -1:
					// Mode -1 stays only while enp's GetAct(1) is 4 and GetAct(2) exceeds 44.
					if(enp.GetComponent<Game_EnemyCtrl>().GetAct(1)!=4 || !(enp.GetComponent<Game_EnemyCtrl>().GetAct(2)>44)) {
						DestroyEnemy(false);
						return;
					}
					pos = enp.GetComponent<Game_EnemyCtrl>().GetPos();
					enx = pos.x; eny = pos.y;
					break;
					
				case 0:
					// Only mode 0 moves under its own velocity and collides with terrain.
					if(encvx!=100){	//そもそも生きてる時だけ
						envx += encvx; envy += encvy;
						
						//当たり判定
						//背景
  					SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
  					enx = SHB.ret_x; eny = SHB.ret_y;
  					encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;	//補正速度も突き出し戻りする。
  					enlift = SHB.ret_lift;	//敵個体bu動く床レシーバー用
  					enbv = SHB.ret_bv;
  				}
					
					//消滅判定
					if(encvx==100) {	//消滅リクエスト(移動で100、ワープウインドウで100)			
						enpEB.EnemyBorn(-1, 74, enx+px,eny+py, null, 4.0f);
						DestroyEnemy(false);
						return;
					}
					break;
			}
		}else{	//お疲れ様
			DestroyEnemy(false);
			return;
		}
		
	}//Boss_5_Missile()	//ボス4:ミサイル

}	//class Game_EnemyCtrl
