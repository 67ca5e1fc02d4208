/*
 * Each routine advances one enemy or trap kind by one step. A value of 0 in the counter ent marks
 * the first call, and that call runs one-time setup. All routines share the position enx/eny, the
 * carried velocity encvx/encvy and the parameter slots ena[]. Each call zeroes the step
 * displacement envx/envy, adds the carried velocity into it and then applies it to the position.
 * Falling kinds instead hand the displacement to SHB.SpHitBG and must copy every ret_ field back
 * before reading them. Dead enemies go through DeadZako or DestroyEnemy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class Game_EnemyCtrl : MonoBehaviour
{
	/// <summary>
	/// Picks its horizontal direction once, toward the player at the first call, and keeps it at
	/// 1.25 per step. The vertical speed of 0.125 flips sign at ent 15, 45, 75 and so on. It
	/// therefore rises for 15 steps, then alternates 30 steps down and 30 steps up, swinging about
	/// 3.75 units around a line near its start height.
	/// </summary>
	void F_Yellow()
	{
		if (ent==0)
		{
			enlife=1;
			encvx=Mathf.Sign(myMC.GetPos().x-enx)*1.25f;//自機のいる方向へ1F毎に1.25ピクセル移動
			encvy=0.125f;
		}
		envx=0; envy=0;
		if (endie==false)
		{
			// anit[0] runs 0..11, so anic alternates between frames 0 and 1 every 6 steps. The
			// sprite is mirrored while moving left.
			anit[0]=(anit[0]+1)%12;
			anic=anit[0]/6;
			enSR.sprite=Chr[anic];
			enSR.flipX=(encvx<0);
			enSR.flipY=false;
		}
		if (endie==false)
		{
			//30F毎に上下を反転
			if (ent%30==15)
			{
				encvy=-encvy;
			}
			envx+=encvx; envy+=encvy;
			enx+=envx; eny+=envy;
		}
		else
		{
			DeadZako();
		}
	}
	
	/// <summary>
	/// Has the same two-frame animation as F_Yellow but takes two hits. It homes in on the player
	/// only while the player is on the side it already faces, so it never turns around. Otherwise
	/// it flies straight with a 15-step up/down wobble.
	/// </summary>
	void F_Red()
	{
		float rag=0;
		if (ent==0)
		{
			enlife=2;
			encvx=Mathf.Sign(myMC.GetPos().x-enx)*1.25f;//自機のいる方向へ1F毎に1.25ピクセル移動
			encvy=0.125f;
		}
		envx=0; envy=0;
		if (endie==false)
		{
			anit[0]=(anit[0]+1)%12;
			anic=anit[0]/6;
			enSR.sprite=Chr[anic];
			enSR.flipX=(encvx<0);
			enSR.flipY=false;
		}
		if (endie==false)
		{
			//自分が向いている方向に自機がいるとき自機の方向に向けて進む
			if (Mathf.Sign(myMC.GetPos().x-enx)==Mathf.Sign(encvx))
			{
				//7.5度刻みで計算
				rag=Mathf.Round(Mathf.Atan2(myMC.GetPos().y-(eny-4),myMC.GetPos().x-enx)/Mathf.PI*24)*Mathf.PI/24;
				
				// The 1/128 floor keeps encvx away from zero when the player is almost straight
				// above or below. This matters because Mathf.Sign(0) returns 1, which would turn a
				// left-facing enemy to the right. For example, rag = PI/2 gives encvx = ±1.25/128
				// instead of 0.
				encvx=Mathf.Sign(encvx)*Mathf.Max(Mathf.Abs(Mathf.Cos(rag)),(1f/128f))*1.25f;
				encvy=Mathf.Sin(rag)*1.25f;
			}
			else
			{
				//向いている方向に進む速度
				encvx=Mathf.Sign(encvx)*1.25f;
				//15F毎に上下を切り替え
				if (ent%30<15)
				{
					encvy=(1f/8);
				}
				else
				{
					encvy=-(1f/8);
				}
			}
			envx+=encvx; envy+=encvy;
			enx+=envx; eny+=envy;
		}
		else
		{
			DeadZako();
		}
	}
	
	/// <summary>
	/// Starts at 1/16 toward the player and gains 1/16 per step in that direction. From 1/16 it
	/// needs 191 more steps to reach the 12-unit cap. The vertical wobble matches F_Yellow.
	/// </summary>
	void F_Purple()
	{
		if (ent==0)
		{
			enlife=2;
			encvx=Mathf.Sign(myMC.GetPos().x-enx)*(1f/16);//スタート時に決めた方向に1F毎に0.0625ピクセル加速
			encvy=0.125f;
		}
		envx=0; envy=0;
		if (endie==false)
		{
			anit[0]=(anit[0]+1)%12;
			anic=anit[0]/6;
			enSR.sprite=Chr[anic];
			enSR.flipX=(encvx<0);
			enSR.flipY=false;
			
		}
		if (endie==false)
		{
			//移動方向にそって加速、最大は横方向に12ピクセル/F
			encvx=Mathf.Min(Mathf.Max(encvx+Mathf.Sign(encvx)*(1f/16),-(1f/2)*24),(1f/2)*24);
			//30F毎に上下を反転
			if (ent%30==15)
			{
				encvy=-encvy;
			}
			envx+=encvx; envy+=encvy;
			enx+=envx; eny+=envy;
		}
		else
		{
			DeadZako();
		}
	}
	
	/// <summary>
	/// A stationary turret that aims at the player every step. It stops aiming, firing and moving
	/// once dead, and it does not call DeadZako.
	/// </summary>
	void Chinp()
	{
		int rag=0;
		int rag2=0;
		if (ent==0)
		{
			enlife=1;
			// The fire timer starts at 0, so the first live step drops it to -1 and fires
			// immediately.
			ena[2]=0;
			enSR.sprite=Chr[0];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0; envy=0;
		if (endie==false)
		{
			// Atan2/PI*24 rounds to -24..24 in steps of 7.5 degrees. Adding 48 to negatives maps
			// the range onto 0..47, with both ends of ±180 degrees landing on 24. rag2 does the
			// same with 16 sectors of 22.5 degrees, giving 0..15.
			rag=Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-eny,myMC.GetPos().x-enx)/Mathf.PI*24);
			if (rag<0)
			{
				rag+=48;
			}
			rag2=Mathf.RoundToInt(Mathf.Atan2(myMC.GetPos().y-eny,myMC.GetPos().x-enx)/Mathf.PI*8);
			if (rag2<0)
			{
				rag2+=16;
			}
		}
		//0°で描写が0°のとき
		if (endie==false)
		{
			// Frames 0..4 draw directions from 0 to 90 degrees, and the flips mirror them into the
			// other quadrants. For example, rag2 = 6 (135 degrees) reuses frame 2 (45 degrees)
			// flipped horizontally, and rag2 = 12 (270 degrees) reuses frame 4 flipped vertically.
			switch(rag2)
			{
				case 0:
				anic=0;
				enSR.flipX=false;
				enSR.flipY=false;
				break;
				
				case 1:
				anic=1;
				enSR.flipX=false;
				enSR.flipY=false;
				break;
				
				case 2:
				anic=2;
				enSR.flipX=false;
				enSR.flipY=false;
				break;
				
				case 3:
				anic=3;
				enSR.flipX=false;
				enSR.flipY=false;
				break;
				
				case 4:
				anic=4;
				enSR.flipX=false;
				enSR.flipY=false;
				break;
				
				case 5:
				anic=3;
				enSR.flipX=true;
				enSR.flipY=false;
				break;
				
				case 6:
				anic=2;
				enSR.flipX=true;
				enSR.flipY=false;
				break;
				
				case 7:
				anic=1;
				enSR.flipX=true;
				enSR.flipY=false;
				break;
				
				case 8:
				anic=0;
				enSR.flipX=true;
				enSR.flipY=false;
				break;
				
				case 9:
				anic=1;
				enSR.flipX=true;
				enSR.flipY=true;
				break;
				
				case 10:
				anic=2;
				enSR.flipX=true;
				enSR.flipY=true;
				break;
				
				case 11:
				anic=3;
				enSR.flipX=true;
				enSR.flipY=true;
				break;
				
				case 12:
				anic=4;
				enSR.flipX=false;
				enSR.flipY=true;
				break;
				
				case 13:
				anic=3;
				enSR.flipX=false;
				enSR.flipY=true;
				break;
				
				case 14:
				anic=2;
				enSR.flipX=false;
				enSR.flipY=true;
				break;
				
				case 15:
				anic=1;
				enSR.flipX=false;
				enSR.flipY=true;
				break;
			
			}
		}
		else
		{
			anic=5;
			enSR.flipX=false;
			enSR.flipY=false;
		}
		
		enSR.sprite=Chr[anic];
		if (endie==false)
		{
			ena[2]--;//180F毎に出る
			if (ena[2]<=0)
			{
				soundM.sePlay(28,Title_ButtonCtrl.sevol*(3f/8f));
				// Spawns kind 63 at the turret with the 48-step aim index rag in the second slot,
				// then rearms for 180 steps.
				enpEB.EnemyBorn(-1,63,enx,eny,null,new float[]{0,rag,3});
			
				ena[2]=180;
			}
		
			envx+=encvx; envy+=encvy;
			enx+=envx; eny+=envy;
		}
	}
	
	/// <summary>
	/// Setup puts the crusher in phase 0 with a 20-step timer and no speed, so it first rises.
	/// ena[0] sets the travel distance, which is ena[0]*8 both ways. Rising takes ena[0]*8 steps at
	/// 1 per step, and dropping takes ena[0]*2 steps at 4 per step. Each phase then rests 30 steps
	/// while the timer counts from 30 to 0. For example, with ena[0] = 3 it rises 24 over 24 steps,
	/// waits, and drops 24 in 6 steps.
	/// </summary>
	void Press()
	{
		if (ent==0)
		{
			ena[1]=0;
			ena[2]=20;
			encvx=0; encvy=0;
			enSR.sprite=Chr[0];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0; envy=0;
		if (endie==false)
		{
			ena[2]-=1;
			switch((int)ena[1])
			{
				case 0:
				if (ena[2]==30)
				{
					// The timer reaching 30 in phase 0 is the moment the drop ends, so the impact
					// sound plays and motion stops there.
					soundM.sePlay(32,Title_ButtonCtrl.sevol*(3f/8f));
					encvy=0;
				}
				if (ena[2]<=0)//止まったのち、ena[0]*8F程度かけて戻る
				{
					ena[1]=1;
					ena[2]=ena[0]*8+30;
					encvy=1;
				}
				break;
				
				case 1:
				if (ena[2]==30)
				{
					encvy=0;
				}
				// The timer keeps counting below zero while no player is within 72 horizontally,
				// so the drop starts on the first step a player comes near.
				if (ena[2]<=0 && Mathf.Abs(myMC.GetPos().x-enx)<24*3f)//止まったのち自機が近くにいれば下降する
				{
					ena[1]=0;
					ena[2]=ena[0]*2+30;
					encvy=-4;
				}
				break;
			}
			
			envx+=encvx; envy+=encvy;
			enx+=envx; eny+=envy;
		}
		else
		{
			DeadZako();
		}
	}
	
	/// <summary>
	/// Runs a 180-step cycle on the countdown ena[2]. The first call drops it from 0 to -1, which
	/// resets it to 180, so the first burst starts on the next step.
	/// </summary>
	void Gas_Cannon()
	{
		if (ent==0)
		{
			ena[2]=0;
			enSR.sprite=Chr[0];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0; envy=0;
		if (endie==false)
		{
			ena[2]-=1;
			
			//10ずつずらして音を小さくする
			if (ena[2]==180-1)
			{
				soundM.sePlay(34,Title_ButtonCtrl.sevol*(3f/8f));
			}
			if (ena[2]==180-11)
			{
				soundM.sePlay(34,Title_ButtonCtrl.sevol*(0.28125f));
			}
			if (ena[2]==180-21)
			{
				soundM.sePlay(34,Title_ButtonCtrl.sevol*(3f/16f));
			}
			if (ena[2]==180-31)
			{
				soundM.sePlay(34,Title_ButtonCtrl.sevol*(3f/32f));
			}
			// ena[2] counts 179, 174 and so on down to 94, which spawns 18 kind-64 shots over the
			// first 90 steps. Nothing is spawned in the remaining 90. ena[0] and ena[1] are passed
			// through scaled by 12 and 1/8.
			if (180>=ena[2] && ena[2]>90 && ena[2]%5==4)
			{
				enpEB.EnemyBorn(-1,64,enx,eny,null,new float[]{1,ena[0] * (12),ena[1]/8});
			}
			if (ena[2]<=0)//90F出現して90F休み
			{
				ena[2]=180;
			}
			
			envx+=encvx; envy+=encvy;
			enx+=envx; eny+=envy;
		}
		else
		{
			DeadZako();
		}
	}
	
	/// <summary>
	/// ena[1] selects the mode: -1 rides on the parent enp, 0 and 1 fall with terrain collision,
	/// and 2 falls freely. A mode -1 object without a parent is removed before any other work.
	/// </summary>
	void B_Small()
	{
		if (ena[1]==-1 && enp==null)
		{
			DestroyEnemy(false);
			return;
		}
		
		if (ent==0)
		{
			switch((int)ena[1])
			{
				case -1:
				encvx=0;
				break;
				
				case 0:
				encvx=Mathf.Sign(myMC.GetPos().x-enx)*2;
				break;
				
				case 1:
				// Random.Range(0,2) returns 0 or 1, so a mode 1 object is thrown at speed 2 or 3
				// in the direction of ena[0]'s sign.
				encvx=Mathf.Sign(ena[0])*(Random.Range(0,2)+2f);
				break;
			
			}
			
			encvy=0;
		}
		envx=0; envy=0;
		if (endie==false)
		{
			if (ena[1]==-1)
			{
				anic=4;
				enSR.sprite=Chr[anic];
				enSR.flipX=false;
				enSR.flipY=false;
			}
			else
			if (ena[1]<2)
			{
				// Both branches step through the same 12-pose spin made from frames 0..3 and
				// flips. When w is 22 each pose lasts 2 steps over a 24-step cycle; otherwise each
				// lasts 5 steps over a 60-step cycle.
				if (w==22)
				{
					anit[0]=(anit[0]+1)%24;
					
					switch(anit[0]/2)
					{
						case 0:
						anic=0;
						enSR.flipX=false;
						enSR.flipY=false;
						break;
						
						case 1:
						anic=1;
						enSR.flipX=false;
						enSR.flipY=false;
						break;
						
						case 2:
						anic=2;
						enSR.flipX=false;
						enSR.flipY=false;
						break;
						
						case 3:
						anic=3;
						enSR.flipX=false;
						enSR.flipY=false;
						break;
						
						case 4:
						anic=2;
						enSR.flipX=false;
						enSR.flipY=true;
						break;
						
						case 5:
						anic=1;
						enSR.flipX=false;
						enSR.flipY=true;
						break;
						
						case 6:
						anic=0;
						enSR.flipX=false;
						enSR.flipY=true;
						break;
						
						case 7:
						anic=1;
						enSR.flipX=true;
						enSR.flipY=true;
						break;
						
						case 8:
						anic=2;
						enSR.flipX=true;
						enSR.flipY=true;
						break;
						
						case 9:
						anic=3;
						enSR.flipX=true;
						enSR.flipY=false;
						break;
						
						case 10:
						anic=2;
						enSR.flipX=true;
						enSR.flipY=false;
						break;
						
						case 11:
						anic=1;
						enSR.flipX=true;
						enSR.flipY=false;
						break;
					}
						
				}
				else
				{
					anit[0]=(anit[0]+1)%60;
					
					switch(anit[0]/5)
					{
						case 0:
						anic=0;
						enSR.flipX=false;
						enSR.flipY=false;
						break;
						
						case 1:
						anic=1;
						enSR.flipX=false;
						enSR.flipY=false;
						break;
						
						case 2:
						anic=2;
						enSR.flipX=false;
						enSR.flipY=false;
						break;
						
						case 3:
						anic=3;
						enSR.flipX=false;
						enSR.flipY=false;
						break;
						
						case 4:
						anic=2;
						enSR.flipX=false;
						enSR.flipY=true;
						break;
						
						case 5:
						anic=1;
						enSR.flipX=false;
						enSR.flipY=true;
						break;
						
						case 6:
						anic=0;
						enSR.flipX=false;
						enSR.flipY=true;
						break;
						
						case 7:
						anic=1;
						enSR.flipX=true;
						enSR.flipY=true;
						break;
						
						case 8:
						anic=2;
						enSR.flipX=true;
						enSR.flipY=true;
						break;
						
						case 9:
						anic=3;
						enSR.flipX=true;
						enSR.flipY=false;
						break;
						
						case 10:
						anic=2;
						enSR.flipX=true;
						enSR.flipY=false;
						break;
						
						case 11:
						anic=1;
						enSR.flipX=true;
						enSR.flipY=false;
						break;
					}
				}
				enSR.sprite=Chr[anic];
				// XOR with leftward motion mirrors every pose, so a left-moving object spins the
				// opposite way.
				enSR.flipX=enSR.flipX^(encvx<0);
			}
		}
		if (endie==false)
		{
			//重力により下降
			switch((int)ena[1])
			{
				case -1:
				//親にくっついている
				if (enp.GetComponent<Game_EnemyCtrl>().GetAct(1)!=2 || enp.GetComponent<Game_EnemyCtrl>().GetAct(2)<=44)
				{
					DestroyEnemy(false);
					break;
				}
				Vector2 pera=enp.GetComponent<Game_EnemyCtrl>().GetPos();
				enx=pera.x;eny=pera.y;
				break;

				case 0:
				//発生時
				encvy-=(4.5f/16);//重力分縦に移動
				//最大
				if (encvy<-5.0625f)
				{
					encvy=-5.0625f;
				}
				// The argument is true exactly when encvy was 0 before this step's gravity.
				OffsetLift((encvy==-(4.5f/16)));
				envx+=encvx; envy+=encvy;
				SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
				enx=SHB.ret_x; eny=SHB.ret_y; encvx=SHB.ret_cvx; encvy=SHB.ret_cvy; enlift=SHB.ret_lift; enbv=SHB.ret_bv;
				break;

				case 1:
				//ちょっとして
				encvy-=(4.5f/16);//重力分縦に移動
				//最大
				if (encvy<-5.0625f)
				{
					encvy=-5.0625f;
				}
				// For its first 10 steps a thrown object moves without collision. After that it
				// collides using the id enn+100 rather than enn.
				if (ent<10)
				{
					envx+=encvx; envy+=encvy;
					enx+=envx; eny+=envy;
				}
				else
				{
					OffsetLift((encvy==-(4.5f/16)));
					envx+=encvx; envy+=encvy;
					SHB.SpHitBG(enn+100,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
					enx=SHB.ret_x; eny=SHB.ret_y; encvx=SHB.ret_cvx; encvy=SHB.ret_cvy; enlift=SHB.ret_lift; enbv=SHB.ret_bv;
				}
				// An encvx of exactly 100 coming back from SpHitBG switches the object to mode 2.
				// Velocity is zeroed, and from then on it falls without collision.
				if (encvx==100f)
				{
					ena[1]=2;
					encvx=0;
					encvy=0;
				}
				break;

				case 2:
				//壁貫通終わり
				encvy-=(4.5f/16);//重力分縦に移動
				//最大
				if (encvy<-5.0625f)
				{
					encvy=-5.0625f;
				}
				//特に走る必要もなし
				envx+=encvx; envy+=encvy;
				enx+=envx; eny+=envy;
				break;

			}
		}
		else
		{
			DeadZako();
		}
	}
	
	/// <summary>
	/// Stays invisible in mode 0 until its x is within 48 of Game_FieldScrl.scrx. It then turns on
	/// its collider and sprite and starts drifting at (0.5, 3/32). ena[2] is not set at setup.
	/// </summary>
	void B_Large()
	{
		if (ent==0)
		{
			ena[1]=0;
			encvx=0;
			encvy=0;
			enSR.enabled=false;
		}
		envx=0; envy=0;
		if (endie==false)
		{
			
			// Runs the same 12-pose spin as B_Small at 20 steps per pose, for a 240-step cycle.
			anit[0]=(anit[0]+1)%240;
					
			switch(anit[0]/20)
			{
				case 0:
				anic=0;
				enSR.flipX=false;
				enSR.flipY=false;
				break;
				
				case 1:
				anic=1;
				enSR.flipX=false;
				enSR.flipY=false;
				break;
				
				case 2:
				anic=2;
				enSR.flipX=false;
				enSR.flipY=false;
				break;
				
				case 3:
				anic=3;
				enSR.flipX=false;
				enSR.flipY=false;
				break;
				
				case 4:
				anic=2;
				enSR.flipX=false;
				enSR.flipY=true;
				break;
				
				case 5:
				anic=1;
				enSR.flipX=false;
				enSR.flipY=true;
				break;
				
				case 6:
				anic=0;
				enSR.flipX=false;
				enSR.flipY=true;
				break;
				
				case 7:
				anic=1;
				enSR.flipX=true;
				enSR.flipY=true;
				break;
				
				case 8:
				anic=2;
				enSR.flipX=true;
				enSR.flipY=true;
				break;
				
				case 9:
				anic=3;
				enSR.flipX=true;
				enSR.flipY=false;
				break;
				
				case 10:
				anic=2;
				enSR.flipX=true;
				enSR.flipY=false;
				break;
				
				case 11:
				anic=1;
				enSR.flipX=true;
				enSR.flipY=false;
				break;
			}
					
			enSR.sprite=Chr[anic];
		}
		if (endie==false)
		{
			//重力により下降
			switch((int)ena[1])
			{
				case 0:
				//画面左端に近づくまで待機
				if (enx-Game_FieldScrl.scrx<=24*2)
				{
					ena[1]=1;
					encvx=(1f/2);
					encvy=(3f/32);
					enBC.enabled=true;
					enSR.enabled=true;
				}
				envx+=encvx; envy+=encvy;
				enx+=envx; eny+=envy;
				break;
				
				case 1:
				//発射
				ena[2]-=1;
				
				// This reads the ground flag left by the most recent SpHitBG call on SHB. While
				// airborne, a positive timer gives a slow sink of 1/32. The step where the timer
				// hits 0 starts the fall at 3/16, and below 0 gravity adds 3/16 per step up to
				// 3.375.
				if (SHB.ret_vhrec[0]==false)
				{
					if (ena[2]>0)
					{
						encvy=-(1f/32);
					}
					else
					if (ena[2]==0)
					{
						encvy=-(3f/16);
					}
					else
					{
						encvy-=(3f/16);//重力分縦に移動
						//最大
						if (encvy<-6*(9f/16))
						{
							encvy=-6*(9f/16);
						}
					}
				}
				else//地面に着弾
				{	
					encvy-=(3f/16);
					//最大
					if (encvy<-6*(9f/16))
					{
						encvy=-6*(9f/16);
					}
				}

				OffsetLift((encvy==-(3f/16)));
				envx+=encvx; envy+=encvy;
				SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
				enx=SHB.ret_x; eny=SHB.ret_y; encvx=SHB.ret_cvx; encvy=SHB.ret_cvy; enlift=SHB.ret_lift; enbv=SHB.ret_bv;
				
				// Each ground contact refills the timer to 104. After it leaves the ground, it
				// therefore sinks slowly for 103 steps before falling again.
				if (SHB.ret_vhrec[0])//地面に着弾
				{
					ena[2]=8*13;
				}
				break;
			}
		}
		else
		{
			DeadZako();
		}
	}
	
	void Icicle()
	{
		int ran;int ran2=0;
		if (ent==0)
		{
			enlife=1;
			ena[1]=0;
			encvx=0;
			encvy=0;
			enSR.sprite=Chr[0];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0; envy=0;
		if (endie==false)
		{
			switch((int)ena[1])
			{
				case 0:
				//自機が近づくと落下開始
				if (Mathf.Abs(myMC.GetPos().x-enx)<24*2 || ena[0]==1)
				{
					ena[1]=1;
					encvy=-(9f/64);
				}
				envx+=encvx; envy+=encvy;
				enx+=envx; eny+=envy;
				break;

				case 1:
				//落下
				encvy-=(4.5f/16);//重力分縦に移動
				//最大
				if (encvy<-5.0625f)
				{
					encvy=-5.0625f;
				}
				
				OffsetLift((encvy==-(4.5f/16)));
				envx+=encvx; envy+=encvy;
				SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,bghx,bghy);
				enx=SHB.ret_x; eny=SHB.ret_y; encvx=SHB.ret_cvx; encvy=SHB.ret_cvy; enlift=SHB.ret_lift; enbv=SHB.ret_bv;
				// encvy coming back as 0 from SpHitBG ends the fall. The icicle plays a sound,
				// spawns four kind-76 pieces indexed 0..3, and removes itself without the death
				// path.
				if (encvy==0)
				{
					soundM.sePlay(37,Title_ButtonCtrl.sevol*(0.28125f));
					// && binds tighter than ||, so the alternate variant 4 applies to stages 31
					// through 40 and to stage 55.
					if (31<=Game_WarpJudge.stage && Game_WarpJudge.stage<41 || Game_WarpJudge.stage==55)
					{
						ran2=4;//色違い
					}
					else
					{
						ran2=5;//通常
					}
					for (ran=0;ran<4;ran++)
					{
						enpEB.EnemyBorn(-1,76,enx+px,eny+py,null,new float[]{ran,ran2});
		
					}
					//終了
					DestroyEnemy(false);
				}
				break;

			}
		}
		else
		{
			// A killed icicle is removed at once instead of going through DeadZako.
			DestroyEnemy(true);
			return;
		}
	}
	
	/// <summary>
	/// Position is computed directly each step from ena[0] (taken mod 25) and the axis in
	/// ena[1]/ena[2], rather than integrated from velocity.
	/// </summary>
	void Lift()
	{
		int ran;
		//ena[0]は移動パターン,ena[1]とena[2]は軸
		Vector2 pera=new Vector2(enx,eny);
		
		if (ent==0)
		{
			ena[1]=enx;
			ena[2]=eny;
			// Circular patterns are placed on their circle of radius 72 at the angle they have
			// when ran is 0. For example, pattern 15 uses -(0+90) degrees, which is 270 degrees,
			// the same as 18/12 PI.
			switch((int)(ena[0] % 25) )
			{
				case 8:
				case 14:
				enx=ena[1]+Mathf.Cos((0.0f/12)*Mathf.PI)*72;
				eny=ena[2]+Mathf.Sin((0.0f/12)*Mathf.PI)*72;
				break;

				case 9:
				case 19:
				enx=ena[1]+Mathf.Cos((6f/12)*Mathf.PI)*72;
				eny=ena[2]+Mathf.Sin((6f/12)*Mathf.PI)*72;
				break;

				case 10:
				case 18:
				enx=ena[1]+Mathf.Cos((8f/12)*Mathf.PI)*72;
				eny=ena[2]+Mathf.Sin((8f/12)*Mathf.PI)*72;
				break;

				case 11:
				case 17:
				enx=ena[1]+Mathf.Cos((12f/12)*Mathf.PI)*72;
				eny=ena[2]+Mathf.Sin((12f/12)*Mathf.PI)*72;
				break;

				case 12:
				case 16:
				enx=ena[1]+Mathf.Cos((16f/12)*Mathf.PI)*72;
				eny=ena[2]+Mathf.Sin((16f/12)*Mathf.PI)*72;
				break;

				case 13:
				case 15:
				enx=ena[1]+Mathf.Cos((18f/12)*Mathf.PI)*72;
				eny=ena[2]+Mathf.Sin((18f/12)*Mathf.PI)*72;
				break;

			}
			enSR.sprite=Chr[0];
			enSR.flipX=false;
			enSR.flipY=false;
		}
		envx=0; envy=0;
		
		//25以上なら2倍の速さで動かす
		ran=ent;
		// Patterns 25 and above reuse the same shape at twice the speed.
		if ( 25<=ena[0] )
		{
			ran*=2;
		}
		
		switch((int)(ena[0] % 25) )
		{
		//0~7横左右か縦上下か斜めだけどだいたい距離*2
			case 0 :/*横移動*/
			// With p = (ran+72)%288, the offset is -72+(ran+72)%144 for p below 144 and
			// 72-(ran+72)%144 otherwise. This is a triangle wave of amplitude 72 with a period of
			// 288 steps that starts at the axis. Tracing it: ran 0 gives offset 0, ran 72 gives
			// +72, and ran 216 gives -72.
			if ( (ran+72)%(72*4) < 72*2 )
			{
			//movelimit 1Fずつ左右どちらかに進む
				pera=new Vector2(ena[1]-72+(ran+72)%(72*2),ena[2]);
			}
			else
			{
				pera=new Vector2(ena[1]+72-((ran+72)%(72*2)),ena[2]);
			}
			
			break;
			
			case 1:
			//斜め
			if ( (ran+72)%(72*4) < 72*2 )
			{
			//movelimit 1Fずつ左右どちらかに進む
				pera=new Vector2(ena[1]-72+(ran+72)%(72*2),ena[2]-72+(ran+72)%(72*2));
			}
			else
			{
				pera=new Vector2(ena[1]+72-((ran+72)%(72*2)),ena[2]+72-((ran+72)%(72*2)));
			}
			break;
			
			case 2:
			//縦移動
			if ( (ran+72)%(72*4) < 72*2 )
			{
			//movelimit 1Fずつ左右どちらかに進む
				pera=new Vector2(ena[1],ena[2]-72+(ran+72)%(72*2));
			}
			else
			{
				pera=new Vector2(ena[1],ena[2]+72-((ran+72)%(72*2)));
			}
			break;
			
			case 3:
			//斜め
			if ( (ran+72)%(72*4) < 72*2 )
			{
			//movelimit 1Fずつ左右どちらかに進む
				pera=new Vector2(ena[1]+72-((ran+72)%(72*2)),ena[2]-72+(ran+72)%(72*2));
			}
			else
			{
				pera=new Vector2(ena[1]-72+(ran+72)%(72*2),ena[2]+72-((ran+72)%(72*2)));
			}
			break;

			case 4:
			//横移動
			if ( (ran+72)%(72*4) < 72*2 )
			{
			//movelimit 1Fずつ左右どちらかに進む
				pera=new Vector2(ena[1]+72-((ran+72)%(72*2)),ena[2]);
			}
			else
			{
				pera=new Vector2(ena[1]-72+(ran+72)%(72*2),ena[2]);
			}
			
			break;
			
			case 5:
			//斜め
			if ( (ran+72)%(72*4) < 72*2 )
			{
			//movelimit 1Fずつ左右どちらかに進む
				pera=new Vector2(ena[1]+72-((ran+72)%(72*2)),ena[2]+72-((ran+72)%(72*2)));
			}
			else
			{
				pera=new Vector2(ena[1]-72+(ran+72)%(72*2),ena[2]-72+(ran+72)%(72*2));
			}
			break;
			
			case 6:
			if ( (ran+72)%(72*4) < 72*2 )
			{
			//movelimit 1Fずつ左右どちらかに進む
				pera=new Vector2(ena[1],ena[2]+72-((ran+72)%(72*2)));
			}
			else
			{
				pera=new Vector2(ena[1],ena[2]-72+(ran+72)%(72*2));
			}
			break;
			
			case 7:
			//斜め
			if ( (ran+72)%(72*4) < 72*2 )
			{
			//movelimit 1Fずつ左右どちらかに進む
				pera=new Vector2(ena[1]-72+(ran+72)%(72*2),ena[2]+72-((ran+72)%(72*2)));
			}
			else
			{
				pera=new Vector2(ena[1]+72-((ran+72)%(72*2)),ena[2]-72+(ran+72)%(72*2));
			}
			break;

		//8~19くるくる回す
		//8~13...反時計回り
		//14~19...時計回り
			case 8:
			// Angles are in degrees, so the lift turns 1 degree per step and completes a circle in
			// 360 steps. That is about 1.26 units of travel per step.
			pera=new Vector2(ena[1]+Mathf.Cos((ran+0)*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((ran+0)*Mathf.Deg2Rad)*72);
			break;
			case 9:
			pera=new Vector2(ena[1]+Mathf.Cos((ran+90)*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((ran+90)*Mathf.Deg2Rad)*72);
			break;
			
			case 10:
			pera=new Vector2(ena[1]+Mathf.Cos((ran+120)*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((ran+120)*Mathf.Deg2Rad)*72);
			break;
			case 11:
			pera=new Vector2(ena[1]+Mathf.Cos((ran+180)*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((ran+180)*Mathf.Deg2Rad)*72);
			break;
			case 12:
			pera=new Vector2(ena[1]+Mathf.Cos((ran+240)*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((ran+240)*Mathf.Deg2Rad)*72);
			break;
			case 13:
			pera=new Vector2(ena[1]+Mathf.Cos((ran+270)*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((ran+270)*Mathf.Deg2Rad)*72);
			break;
			
			case 14:
			pera=new Vector2(ena[1]+Mathf.Cos((-ran)*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((-ran)*Mathf.Deg2Rad)*72);
			break;
			case 15:
			pera=new Vector2(ena[1]+Mathf.Cos((-(ran+90))*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((-(ran+90))*Mathf.Deg2Rad)*72);
			break;
			
			case 16:
			pera=new Vector2(ena[1]+Mathf.Cos((-(ran+120))*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((-(ran+120))*Mathf.Deg2Rad)*72);
			break;
			case 17:
			pera=new Vector2(ena[1]+Mathf.Cos((-(ran+180))*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((-(ran+180))*Mathf.Deg2Rad)*72);
			break;
			case 18:
			pera=new Vector2(ena[1]+Mathf.Cos((-(ran+240))*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((-(ran+240))*Mathf.Deg2Rad)*72);
			break;
			case 19:
			pera=new Vector2(ena[1]+Mathf.Cos((-(ran+270))*Mathf.Deg2Rad)*72,ena[2]+Mathf.Sin((-(ran+270))*Mathf.Deg2Rad)*72);
			break;
			
		//20~23スクロール
		//20~21横縦スクロール
		//22~23上昇下降
			case 20:
			
			// Patterns 20 and 21 drift from the current position rather than the axis, with no
			// limit.
			if (ena[0]<25)
			{
				pera=new Vector2(enx+(1f/2),eny);
			}
			else
			{
				pera=new Vector2(enx+1,eny);
			}
			break;
			
			case 21:
			if (ena[0]<25)
			{
				pera=new Vector2(enx,eny+(1f/2));
			}
			else
			{
				pera=new Vector2(enx,eny+1);
			}
			break;
			
			case 22:
			// Short-circuit && means the second player's object is looked up only when mychara[1]
			// is not -1. The height is clamped between 48 and 168.
			if (/*1Pか2Pがのっているとき1.5ピクセルずつ下降*/ myMC.GetLift()==this.gameObject || Game_WarpJudge.mychara[1]!=-1 && GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>().GetLift()==this.gameObject)
			{
				pera=new Vector2(enx,Mathf.Max(eny-(3f/2),24*2));
			}
			else
			//誰ものっていないとき0.5ピクセルずつ上昇
			{
				pera=new Vector2(enx,Mathf.Min(eny+(1f/2),24*7));
			}
			break;
			
			case 23:
			if (/*1Pか2Pがのっているとき1.5ピクセルずつ上昇*/ myMC.GetLift()==this.gameObject||Game_WarpJudge.mychara[1]!=-1 && GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>().GetLift()==this.gameObject)
			{
				pera=new Vector2(enx,Mathf.Min(eny+(3f/2),24*7));
			}
			else
			//誰ものっていないとき0.5ピクセルずつ下降
			{
				pera=new Vector2(enx,Mathf.Max(eny-(1f/2),24*2));
			}
			break;
			
		//24静止
			case 24:
			break;
		}
		
		// The carried velocity is set to this step's actual displacement, and the position jumps
		// straight to the target.
		encvx=pera.x-enx;
		encvy=pera.y-eny;
		
		envx+=encvx;envy+=encvy;
		enx=pera.x;
		eny=pera.y;
	}
	
	/// <summary>
	/// A rideable mover. It waits in mode 0 until the first player stands on it, and until the
	/// second player does too when one is present. It then travels right at 1.2 until enx reaches
	/// (fldw-8)*24-12, where it stops in mode 2.
	/// </summary>
	void Snake()
	{
		if (ent==0)
		{
			ena[1]=0;
			encvx=0;
			encvy=0;
		}
		envx=0; envy=0;
		
		anit[0]--;
		
		if (anit[0]<0)
		{
			// Range(180,300) gives a countdown of 180..299. The last 3 values, 2, 1 and 0, show
			// frame 1 for a blink.
			anit[0]=Random.Range(180,300);
		}
		
		if (anit[0]<3)
		{
			anic=1;
		}
		else
		{
			anic=0;
		}
		
		enSR.sprite=Chr[anic];
		enSR.flipX=ena[1]==0;
		enSR.flipY=false;
		
		switch ((int)ena[1])
		{
			case 0:
			if (/*PL判定*/ myMC.GetLift()==this.gameObject && (Game_WarpJudge.mychara[1]==-1 || GameObject.Find("My_2P(Clone)").GetComponent<Game_MyCtrl>().GetLift()==this.gameObject))
			{
				ena[1]=1;
				encvx=1.2f;
			}
			break;
			
			case 1:
			if ((Game_StageInit.fldw-8)*24-24/2 <=enx)
			{
				ena[1]=2;
				encvx=0;
			}
			break;
		}
		
		if (ena[1]!=0)
		{
			// Steering works in modes 1 and 2. The bounds are tested before moving, so eny can
			// pass 0 or the lower limit (fldh-2)*24-9 by less than 1.5.
			if(Game_GetButton.btn[0,0,1])//上
			{
				if (eny<=0)
				{
					encvy=0;
				}
				else
				{
					encvy=-1.5f;
				}
			}
			else
			if(Game_GetButton.btn[0,0,0])//下
			{
				if ((Game_StageInit.fldh-2)*24-24*3/8 <=eny)
				{
					encvy=0;
				}
				else
				{
					encvy=1.5f;
				}	
			}
			else
			{
				encvy=0;
			}
		}
		
		envx+=encvx; envy+=encvy;
		enx+=envx; eny+=envy;
	}
}
