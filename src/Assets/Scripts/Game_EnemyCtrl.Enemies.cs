/*
 * Per-frame behaviour routines for a set of small enemies, one method per kind. When ent is 0 each
 * routine seeds life, velocity and the timers kept in ena. It then clears the frame displacement
 * envx/envy, picks a sprite from Chr by anic, and, while endie is false, turns velocity
 * encvx/encvy into displacement. Walkers and jumpers send that displacement through SHB.SpHitBG
 * and copy its ret_ fields back. Floaters add it to enx/eny directly, and dead enemies hand off to
 * DeadZako. The collider box kept in px,py,w,h is both applied to enBC and passed to the terrain
 * check, so the two stay in step.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {

	#region ｾﾝﾁﾒﾝﾄﾊﾞｯﾄ
	//敵Ａﾗｲﾝｸﾞﾘｰﾝ
	void D_Green()
	{
		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			enlife=2;

			// ena[2] is the attack timer; starting at 0 means the first frame goes straight to the
			// proximity check rather than an attack.
			ena[2]=0;

			encvx=0;encvy=0;
		}

		// Displacement is rebuilt from velocity every frame, so it must start at zero here.
		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			// The sprite is chosen from ena[2] before this frame's decrement. Over the 180-frame
			// cycle: above 175 or 91..94 gives frame 0, 172..175 or 95..98 gives 1, 99..171 gives
			// 2, and 90 or below gives 3.
			if( ena[2]<=90 )
				anic=3;
			else if( 94>=ena[2] || 175<ena[2] )
				anic=0;
			else if( 98>=ena[2] || 171<ena[2] )
				anic=1;
			else
				anic=2;

			enSR.sprite=Chr[anic];
			// Mathf.Sign returns 1 for zero, so a player directly above or below leaves the sprite
			// unflipped.
			enSR.flipX=(Mathf.Sign(myMC.GetPos().x-enx)==-1);
			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//攻撃ﾀｲﾏｰを減らす
			ena[2]--;

			//攻撃処理(ｺﾘｼﾞｮﾝｻｲｽﾞ設定)
			if( ena[2]==90 )	//攻撃終了
				enBC.enabled=false;
			else if( ena[2]==179 || ena[2]==94 )	//準備終了
			{
				enBC.enabled=true;
				// All three boxes share a bottom edge at -20 (-14-12/2, -7-26/2, 0-40/2), so
				// resizing grows the box upward without moving its footing.
				px=0;py=-14;w=20;h=12;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}
			else if( ena[2]==175 || ena[2]==98 )	//たまごが割れて中身が出てくる途中
			{
				enBC.enabled=true;
				px=0;py=-7;w=20;h=26;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}
			else if( ena[2]==171 )	//たまごが割れて中身が出てくる
			{
				enBC.enabled=true;
				px=0;py=0;w=20;h=40;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}

			//攻撃処理(ｶﾞｰﾙ出現)
			if( ena[2]==170 || ena[2]==158 || ena[2]==146 )
			{
				//effect sound
				soundM.sePlay( 28, Title_ButtonCtrl.sevol*0.5f*0.75f );

				// The second parameter is 0 when the player is to the right and 24 when to the
				// left. This is the same 48-steps-per-turn angle that G_Pink computes for this
				// spawn type, so 24 is a half turn.
				enpEB.EnemyBorn(-1,63,
								enx+10*Mathf.Sign(myMC.GetPos().x-enx),
								eny+14,null,
								new float[]{0,(-Mathf.Sign(myMC.GetPos().x-enx)+1)*12,3});

			}//攻撃処理

			if( ena[2]==98 )
			{
				//effect sound
				soundM.sePlay( 35, Title_ButtonCtrl.sevol*0.5f*0.75f );
			}

			//移動(足踏み)
			if( ena[2]<=0 )
			{
				//自機が４８ﾄﾞｯﾄ以内に来たら移動開始
				if( Mathf.Abs(myMC.GetPos().y-eny)<48 )
				{
					//move sound開始
					soundM.sePlay( 35, Title_ButtonCtrl.sevol*0.5f*0.75f );

					// Restarts the cycle: the next decrement gives 179 (small box), then 175
					// (middle), 171 (tall), spawns at 170/158/146, and shrinks back at 98/94. The
					// collider is off from 90 until the timer runs out and the player is again
					// within 48 px vertically.
					ena[2]=180;
				}
			}//移動

			//縦移動
			encvy-=0.1875f;
			// Gravity of 0.1875 per frame, with the fall speed capped at 3.375.
			if( encvy<-3.375f )
				encvy=-3.375f;

			//地形ｵﾌｾｯﾄ
			OffsetLift(encvy==-0.1875f);
			envx+=encvx;
			envy+=encvy;

			// Results come back through SHB's ret_ fields rather than a return value, so they are
			// copied out immediately, before any other SHB call can overwrite them.
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,
						bghx,bghy);
			enx=SHB.ret_x;
			eny=SHB.ret_y;
			encvx=SHB.ret_cvx;
			encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;
			enbv=SHB.ret_bv;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//D_Green

	//敵Ａﾚｯﾄﾞ
	void D_Red()
	{
		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			enlife=2;

			ena[2]=0;

			encvx=0;encvy=0;
		}

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			// Same sprite sequence as D_Green, shifted to the 300-frame cycle (295/291 instead of
			// 175/171).
			if( ena[2]<=90 )
				anic=3;
			else if( 94>=ena[2] || 295<ena[2] )
				anic=0;
			else if( 98>=ena[2] || 291<ena[2] )
				anic=1;
			else
				anic=2;

			enSR.sprite=Chr[anic];
			enSR.flipX=(Mathf.Sign(myMC.GetPos().x-enx)==-1);
			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//攻撃ﾀｲﾏｰ/移動ﾀｲﾏｰを減らす
			ena[2]--;

			//攻撃処理(ｺﾘｼﾞｮﾝｻｲｽﾞ設定)
			if( ena[2]==90 )	//攻撃終了
				enBC.enabled=false;
			else if( ena[2]==299 || ena[2]==94 )	//準備終了
			{
				enBC.enabled=true;
				px=0;py=-14;w=20;h=12;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}
			else if( ena[2]==295 || ena[2]==98 )	//たまごが割れて中身が出てくる途中
			{
				enBC.enabled=true;
				px=0;py=-7;w=20;h=26;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}
			else if( ena[2]==291 )	//たまごが割れて中身が出てくる
			{
				enBC.enabled=true;
				px=0;py=0;w=20;h=40;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}

			//攻撃処理(ｶﾞｰﾙ出現)
			if( ena[2]==275 )
			{
				//effect sound
				soundM.sePlay( 34, Title_ButtonCtrl.sevol*0.5f*0.75f );
			}
			else if( ena[2]==265 )
			{
				//effect sound
				soundM.sePlay( 34, Title_ButtonCtrl.sevol*0.5f*0.75f*0.75f );
			}
			else if( ena[2]==255 )
			{
				//effect sound
				soundM.sePlay( 34, Title_ButtonCtrl.sevol*0.5f*0.5f*0.75f );
			}
			else if( ena[2]==245 )
			{
				//effect sound
				soundM.sePlay( 34, Title_ButtonCtrl.sevol*0.5f*0.25f*0.75f );
			}

			// Fires on every value ending in 4 between 274 and 124, which is 31 spawns per cycle.
			// The four sounds at 275..245 fade from full to a quarter volume.
			if( ena[2]<=275 && ena[2]>120 && ena[2]%5==4 )
			{
				enpEB.EnemyBorn(-1,64,
								enx+10*Mathf.Sign(myMC.GetPos().x-enx),
								eny+14,null,
								new float[]{1,(-Mathf.Sign(myMC.GetPos().x-enx)+1)*12,3});

			}//攻撃処理

			if( ena[2]==98 )
			{
				//effect sound
				soundM.sePlay( 35, Title_ButtonCtrl.sevol*0.5f*0.75f );
			}

			//移動(足踏み)
			if( ena[2]<=0 )
			{
				//自機が４８ﾄﾞｯﾄ以内に来たら移動開始
				if( Mathf.Abs(myMC.GetPos().y-eny)<48 )
				{
					//effect sound
					soundM.sePlay( 35, Title_ButtonCtrl.sevol*0.5f*0.75f );

					// A longer cycle than D_Green's 180, which makes room for the spawn burst.
					ena[2]=300;
				}
			}//移動

			//縦移動
			encvy-=0.1875f;
			if( encvy<-3.375f )
				encvy=-3.375f;

			//地形ｵﾌｾｯﾄ
			OffsetLift(encvy==-0.1875f);
			envx+=encvx;
			envy+=encvy;

			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,
						bghx,bghy);
			enx=SHB.ret_x;
			eny=SHB.ret_y;
			encvx=SHB.ret_cvx;
			encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;
			enbv=SHB.ret_bv;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//D_Red

	//敵Ｂﾋﾟﾝｸ
	void G_Pink()
	{
		// Direction in 48 steps per full turn, used as the spawn parameter.
		int ang;

		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			enlife=2;

			ena[2]=0;

			encvx=0;encvy=0;

			// eng is set true only while the timer is at or below 90.
			eng=false;
		}

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			// 90 or below shows frame 0, 91..94 and above 171 show frame 1, and 95..171 shows
			// frame 2.
			if( ena[2]<=90 )
				anic=0;
			else if( 94>=ena[2] || 171<ena[2] )
				anic=1;
			else
				anic=2;

			enSR.sprite=Chr[anic];
			enSR.flipX=(Mathf.Sign(myMC.GetPos().x-enx)==-1);
			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//攻撃ﾀｲﾏｰを減らす
			ena[2]--;

			//攻撃処理(ｺﾘｼﾞｮﾝｻｲｽﾞ設定)
			if( ena[2]==90 )	//攻撃終了
			{
				// The collider stays enabled here. Only its size changes, and every box keeps its
				// bottom edge at -10 (-6-4, -3-7, 0-10).
				eng=true;
				px=0;py=-6;w=20;h=8;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}
			else if( ena[2]==175 || ena[2]==94 )	//準備終了
			{
				eng=false;
				px=0;py=-3;w=20;h=14;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}
			else if( ena[2]==171 )	//たまご中身が出てくる
			{
				eng=false;
				px=0;py=0;w=20;h=20;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}

			//攻撃処理(ブロック出現)
			if( ena[2]==170 )
			{
				//effect sound
				soundM.sePlay( 28, Title_ButtonCtrl.sevol*0.5f*0.75f );

				//angle
				ang=
					(int)Mathf.Round( Mathf.Atan2(myMC.GetPos().y-(eny-4),myMC.GetPos().x-enx)/Mathf.PI*24 );
				// Atan2 divided by PI times 24 gives -24..24. Adding 48 to negatives maps it to
				// 0..47, e.g. a player straight below gives -12, which becomes 36.
				if( ang<0 ) ang+=48;

				enpEB.EnemyBorn(-1,63,
								enx,eny-4,
								null,
								new float[]{0,ang,3});

			}//攻撃処理

			if( ena[2]==94 )
			{
				//effect sound
				soundM.sePlay( 35, Title_ButtonCtrl.sevol*0.5f*0.75f );
			}

			//移動
			if( ena[2]<=0 )
			{
				//自機が72ﾄﾞｯﾄ以上離れていて
				if( Mathf.Abs(myMC.GetPos().x-enx)>48+24 ||	//(↔)
					Mathf.Abs(myMC.GetPos().y-eny)>48+24)	//(↕)
				{
					//move sound開始
					soundM.sePlay( 35, Title_ButtonCtrl.sevol*0.5f*0.75f );

					// Unlike D_Green, this starts a cycle when the player is more than 72 px away
					// on either axis. 176 makes the first decremented value 175, one of the
					// box-resize cases.
					ena[2]=176;
				}
			}//移動

			encvy-=0.1875f;
			if( encvy<-3.375f )
				encvy=-3.375f;

			//地形ｵﾌｾｯﾄ
			OffsetLift(encvy==-0.1875f);
			envx+=encvx;
			envy+=encvy;

			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,
						bghx,bghy);
			enx=SHB.ret_x;
			eny=SHB.ret_y;
			encvx=SHB.ret_cvx;
			encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;
			enbv=SHB.ret_bv;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//G_Pink

	//敵Ｂﾃｨｰﾙ
	void G_Teal()
	{
		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			enlife=2;

			//移動量
			encvx=Mathf.Sign(myMC.GetPos().x-enx)*1.75f;
			// With the flip at ent%30==15, the enemy rises 15 frames (+1.875 px) and then
			// alternates 30-frame swings, bobbing between +1.875 and -1.875 px around its start.
			encvy=0.125f;
		}

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			if( ena[2]<=90 )
				anic=0;
			else if( 94>=ena[2] || 171<ena[2] )
				anic=1;
			else
				anic=2;

			enSR.sprite=Chr[anic];
			enSR.flipX=(Mathf.Sign(myMC.GetPos().x-enx)==-1);
			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//攻撃ﾀｲﾏｰを減らす
			ena[2]--;

			//攻撃処理(ｺﾘｼﾞｮﾝｻｲｽﾞ設定)
			if( ena[2]==90 )	//攻撃終了
			{
				// Boxes here keep offset 0 and only change height (32, 38, 44).
				px=0;py=0;w=20;h=32;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}
			else if( ena[2]==175 || ena[2]==94 )	//準備終了
			{
				px=0;py=0;w=20;h=38;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}
			else if( ena[2]==171 )	//たまご中身が出てくる
			{
				px=0;py=0;w=20;h=44;
				enBC.offset=new Vector2(px,py);
				enBC.size=new Vector2(w,h);
			}

			//攻撃処理(ブロック出現)
			if( ena[2]==170 )
			{
				//effect sound
				soundM.sePlay( 28, Title_ButtonCtrl.sevol*0.5f*0.75f );

				//横並びブロック出現
				for( int i=0;i<3;i++ )
				{
					// Three spawns in one frame with parameter -0.75, 0 and 0.75 spread them
					// sideways; the third value is 24 for all.
					enpEB.EnemyBorn(-1,65,
									enx,
									eny+8,
									null,
									//横幅を狭めている
									new float[]{0,(i-1)*0.75f,24});
				}
			}//攻撃処理

			if( ena[2]==94 )
			{
				//effect sound
				soundM.sePlay( 35, Title_ButtonCtrl.sevol*0.5f*0.75f );
			}

			//一定時間経過したら方向転換
			if( ent>0 && ent%60==0 )
				encvx=Mathf.Sign(myMC.GetPos().x-enx)*1.75f;

			//一定時間経過したら移動方向を反転
			if( ent%30==15 ) encvy=-encvy;

			//自機が96ﾄﾞｯﾄ以内に来たら移動開始
			if( ena[2]<=0 && Mathf.Abs(myMC.GetPos().x-enx)<3*32 )
			{
				//effect sound
				soundM.sePlay( 35, Title_ButtonCtrl.sevol*0.5f*0.75f );

				ena[2]=176;
			}
			//縦移動
			envx+=encvx;
			envy+=encvy;

			// There is no gravity; the terrain check may still alter encvx/encvy, and the next 60-
			// or 30-frame re-aim overwrites them.
			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,
						bghx,bghy);
			enx=SHB.ret_x;
			eny=SHB.ret_y;
			encvx=SHB.ret_cvx;
			encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;
			enbv=SHB.ret_bv;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//G_Teal
	#endregion
	#region ﾒｶｸﾞﾝﾄﾊﾞｯﾄ
	//敵ｲｴﾛｰ
	void S_Yellow()
	{
		// Moves in a straight line at whatever encvx/encvy it already holds, with no terrain
		// check.
		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			// anit[0] runs 0..11, so anic shows frame 0 for six frames and frame 1 for six.
			anit[0]=(anit[0]+1)%12;
			anic=anit[0]/6;

			enSR.sprite=Chr[anic];
			enSR.flipX=false;
			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//縦移動
			envx+=encvx;
			envy+=encvy;

			enx+=envx;
			eny+=envy;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//S_Yellow

	//敵Ａﾚｯﾄﾞ
	void S_Red()
	{
		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			//左下にいる
			if
			(Game_StageInit.fldhit
				[Mathf.FloorToInt	//固定ﾌﾛｱを下から
					(Mathf.Min(Mathf.Max(0,Mathf.Floor((eny+bghy[0]-1)/24)),Game_StageInit.fldh-1))
						*Game_StageInit.fldw
							+Mathf.FloorToInt	//左から
								(Mathf.Min(Mathf.Max(0,Mathf.Floor((enx+bghx[0]-1)/24)),Game_StageInit.fldw-1))
		   ]==1)
			{
				// Each probe tests one corner of the bg hit box, pushed 1 px outward, against the
				// 24-px fixed floor grid, with row and column clamped into the grid. The first
				// solid corner picks a crawl direction at speed ena[0] and nudges the body 1 px
				// toward that surface.
				encvx=-ena[0];
				encvy=0;

				//隙間が開きすぎないように
				eny--;
			}
			//左上にいる
			else if
			(Game_StageInit.fldhit
				[Mathf.FloorToInt	//固定ﾌﾛｱを下から
					(Mathf.Min(Mathf.Max(0,Mathf.Floor((eny+bghy[2]+1)/24)),Game_StageInit.fldh-1))
						*Game_StageInit.fldw
							+Mathf.FloorToInt	//左から
								(Mathf.Min(Mathf.Max(0,Mathf.Floor((enx+bghx[2]+1)/24)),Game_StageInit.fldw-1))
		   ]==1)
			{
				encvx=ena[0];
				encvy=0;

				//隙間が開きすぎないように
				eny++;
			}
			//右上にいる
			else if
			(Game_StageInit.fldhit
				[Mathf.FloorToInt	//固定ﾌﾛｱを下から
					(Mathf.Min(Mathf.Max(0,Mathf.Floor((eny+bghy[4]-1)/24)),Game_StageInit.fldh-1))
						*Game_StageInit.fldw
							+Mathf.FloorToInt	//左から
								(Mathf.Min(Mathf.Max(0,Mathf.Floor((enx+bghx[4]-1)/24)),Game_StageInit.fldw-1))
		   ]==1)
			{
				encvx=0;
				encvy=ena[0];

				//隙間が開きすぎないように
				enx--;
			}
			//右下にいる
			else if
			(Game_StageInit.fldhit
				[Mathf.FloorToInt	//固定ﾌﾛｱを下から
					(Mathf.Min(Mathf.Max(0,Mathf.Floor((eny+bghy[6]+1)/24)),Game_StageInit.fldh-1))
						*Game_StageInit.fldw
							+Mathf.FloorToInt	//左から
								(Mathf.Min(Mathf.Max(0,Mathf.Floor((enx+bghx[6]+1)/24)),Game_StageInit.fldw-1))
		   ]==1)
			{
				encvx=0;
				encvy=-ena[0];

				//隙間が開きすぎないように
				enx++;
			}
			else
			{
				// With no solid neighbour it simply moves left.
				encvx=-ena[0];
				encvy=0;
			}

			//回転待ちﾀｲﾏｰ
			ena[1]=3;
		}//ｲﾆｼｬﾗｲｽﾞ

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			anit[0]=(anit[0]+1)%12;
			anic=anit[0]/6;

			enSR.sprite=Chr[anic];
			enSR.flipX=false;
			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			if( ena[1]>0 )
				ena[1]--;

			//回転待ちﾀｲﾏｰ中
			if( ena[1]>0 )
			{
				//縦移動
				envx+=encvx;
				envy+=encvy;

				enx+=envx;
				eny+=envy;

			}
			//移動
			else
			{
				//縦移動
				envx+=encvx;
				envy+=encvy;

				//回転処理
				SHB.SpHitBG_For14(enn,enx,eny,envx,envy,encvx,encvy,
									ena[0]==-1,px,py,w,h,bghx,bghy);
				enx=SHB.ret_x;
				eny=SHB.ret_y;
				encvx=SHB.ret_cvx;
				encvy=SHB.ret_cvy;
				
				//回転する(13,14は除外)
				if( SHB.ret_rcf )
				{
					// After a turn it moves freely for the next 11 frames (12 minus the decrement)
					// before the wall check resumes.
					ena[1]=12;
				}
			}

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//S_Red

	//敵Ａﾊﾟｰﾌﾟﾙ
	void S_Purple()
	{
		int t;
		Vector2 v=new Vector2(enx,eny);

		//move多種
		if( ent==0 )
		{
			// The spawn position becomes the orbit centre; the enemy itself is moved onto the
			// circle.
			ena[2]=enx;
			ena[3]=eny;

			// Cases pair a forward pattern with its mirror (e.g. 2 and 10 both start at 120°), so
			// the start point matches where the t=0 orbit formula puts it. The radius is ena[1]*8
			// px, e.g. ena[1]=4 gives 32 px.
			switch((int)ena[0]%12)
			{
				case 0 :case 6 :
					enx=ena[2]+Mathf.Cos(0*Mathf.PI/180)*ena[1]*32/4;
					eny=ena[3]+Mathf.Sin(0*Mathf.PI/180)*ena[1]*32/4;
					break;
				case 1 :case 11:
					enx=ena[2]+Mathf.Cos(90*Mathf.PI/180)*ena[1]*32/4;
					eny=ena[3]+Mathf.Sin(90*Mathf.PI/180)*ena[1]*32/4;
					break;
				case 2 :case 10:
					enx=ena[2]+Mathf.Cos(120*Mathf.PI/180)*ena[1]*32/4;
					eny=ena[3]+Mathf.Sin(120*Mathf.PI/180)*ena[1]*32/4;
					break;
				case 3 :case 9 :
					enx=ena[2]+Mathf.Cos(180*Mathf.PI/180)*ena[1]*32/4;
					eny=ena[3]+Mathf.Sin(180*Mathf.PI/180)*ena[1]*32/4;
					break;
				case 4 :case 8 :
					enx=ena[2]+Mathf.Cos(240*Mathf.PI/180)*ena[1]*32/4;
					eny=ena[3]+Mathf.Sin(240*Mathf.PI/180)*ena[1]*32/4;
					break;
				case 5 :case 7 :
					enx=ena[2]+Mathf.Cos(270*Mathf.PI/180)*ena[1]*32/4;
					eny=ena[3]+Mathf.Sin(270*Mathf.PI/180)*ena[1]*32/4;
					break;
			}

		}//ｲﾆｼｬﾗｲｽﾞ

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			anit[0]=(anit[0]+1)%12;
			anic=anit[0]/6;

			enSR.sprite=Chr[anic];
			enSR.flipX=false;
			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		t=ent;
		// Values 12 and up run the same twelve patterns at 2° per frame instead of 1°.
		if( ena[0]>=12 )t*=2;

		// Cases 0..5 increase the angle and cases 6..11 decrease it. A negative ena[0] leaves a
		// negative remainder that matches no case, so v keeps the current position and the enemy
		// stays put.
		switch((int)ena[0]%12)
		{
			case 0:
				v=new Vector2(	ena[2]+Mathf.Cos((t* 1)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t* 1)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 1:
				v=new Vector2(	ena[2]+Mathf.Cos((t* 1+90)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t* 1+90)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 2:
				v=new Vector2(	ena[2]+Mathf.Cos((t* 1+120)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t* 1+120)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 3:
				v=new Vector2(	ena[2]+Mathf.Cos((t* 1+180)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t* 1+180)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 4:
				v=new Vector2(	ena[2]+Mathf.Cos((t* 1+240)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t* 1+240)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 5:
				v=new Vector2(	ena[2]+Mathf.Cos((t* 1+270)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t* 1+270)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 6:
				v=new Vector2(	ena[2]+Mathf.Cos((t*-1 -0)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t*-1 -0)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 7:
				v=new Vector2(	ena[2]+Mathf.Cos((t*-1-90)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t*-1-90)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 8:
				v=new Vector2(	ena[2]+Mathf.Cos((t*-1-120)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t*-1-120)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 9:
				v=new Vector2(	ena[2]+Mathf.Cos((t*-1-180)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t*-1-180)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 10:
				v=new Vector2(	ena[2]+Mathf.Cos((t*-1-240)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t*-1-240)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
			case 11:
				v=new Vector2(	ena[2]+Mathf.Cos((t*-1-270)*Mathf.Deg2Rad)*ena[1]*32/4,
								ena[3]+Mathf.Sin((t*-1-270)*Mathf.Deg2Rad)*ena[1]*32/4);
				break;
		}

		// Velocity is recovered as the difference from last frame's position, so encvx/encvy still
		// describe the motion even though position is set directly.
		encvx=v.x-enx;
		encvy=v.y-eny;

		envx+=encvx;
		envy+=encvy;

		enx=v.x;
		eny=v.y;

	}//S_Purple
	#endregion
	#region ｲﾝｼﾞｹｲﾀ
	//敵Ｅﾚｯﾄﾞ
	void E_Red()
	{
		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			enlife=1;

			//移動量
			encvx=0;
			encvy=0.125f;
		}

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			//momentum
			anit[0]=(anit[0]+1)%12;
			// A single sprite whose flipX toggles every six frames provides the animation.
			anic=0;
			enSR.sprite=Chr[anic];
			enSR.flipX=
				anit[0]/6==1;

			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//一定時間経過したら移動方向を反転
			if( ent%30==15 ) encvy=-encvy;

			//縦移動
			envx+=encvx;
			envy+=encvy;

			enx+=envx;
			eny+=envy;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//E_Red

	//敵Ｅｼｱﾝ
	void E_Cyan()
	{
		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			enlife=2;

			// A walking speed of 2.25 toward the player; encvy==0 is treated as being on the
			// ground throughout.
			encvx=Mathf.Sign(myMC.GetPos().x-enx)*2.25f;
			encvy=0;
		}

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			//momentum
			anit[0]=(anit[0]+1)%28;

			//移動処理中じゃなければ通常描画
			if(encvy==0)
			{
				// Four walking frames of 7 frames each over the 28-frame cycle; frame 4 is used
				// whenever encvy is non-zero.
				anic=anit[0]/7;
				enSR.sprite=Chr[anic];
				enSR.flipX=
					(encvx<0);

				enSR.flipY=false;
			}
			//移動処理中なら移動描画
			else
			{
				anic=4;
				enSR.sprite=Chr[anic];
				enSR.flipX=
					(encvx<0);

				enSR.flipY=false;
			}

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//移動処理中じゃなければ
			if(encvy==0)
			{
				//自機が72ﾄﾞｯﾄ以内に来たら移動開始
				if( Mathf.Abs(myMC.GetPos().x-enx)<72 )
				{
					//effect sound
					soundM.sePlay( 26, Title_ButtonCtrl.sevol*0.5f*0.75f );

					// Gravity is applied in the same frame, so the first rise is 7.3125, and the
					// apex comes about 20 frames later at 0.375 per frame.
					encvx=Mathf.Sign(myMC.GetPos().x-enx)*3.75f;
					encvy=7.6875f;	//初速度
					// Clearing enlift lets the jump leave whatever it was riding.
					enlift=null;
				}
				//自機と48ﾄﾞｯﾄ以上差がついていてﾌﾞﾛｯｸ方向に向かっていたら
				else if( Mathf.Sign(myMC.GetPos().x-enx)!=Mathf.Sign(encvx) &&
					Mathf.Abs(myMC.GetPos().x-enx)>32+16 )
				{
					//方向を逆転して離れて移動する
					encvx=Mathf.Sign(myMC.GetPos().x-enx)*2.25f;
				}
			}

			//縦移動
			encvy-=0.375f;
			if( encvy<-6.75f )
				encvy=-6.75f;

			//地形ｵﾌｾｯﾄ
			OffsetLift(encvy==-0.375f);
			envx+=encvx;
			envy+=encvy;

			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,
						bghx,bghy);
			enx=SHB.ret_x;
			eny=SHB.ret_y;
			encvx=SHB.ret_cvx;
			encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;
			enbv=SHB.ret_bv;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//E_Cyan

	//敵Ｆﾊﾞｰﾄ
	void F_Vert()
	{
		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			enlife=1;

			// ena[1] is the state (0 hidden and waiting, 1 flying) and ena[2] is the wait timer.
			ena[1]=0;
			ena[2]=0;

			encvx=0;encvy=0;

			//描画をｵﾌ
			enSR.enabled=false;
		}

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			//momentum
			anit[0]=(anit[0]+1)%12;
			anic=anit[0]/6;
			enSR.sprite=Chr[anic];
			enSR.flipX=
				(Mathf.Sign(myMC.GetPos().x-enx)==-1);

			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//状態によって分岐
			switch((int)ena[1])
			{
				// Starting at 0, the first decrement takes the timer below zero, so the proximity
				// check runs from the first frame.
				case 0 :
					//待機ﾀｲﾏｰを減らす
					ena[2]--;
					
					//待機ﾀｲﾏｰ終了時に
					if( ena[2]<=0 )
					{
						//自機が96ﾄﾞｯﾄ以内に来たら移動開始
						if( Mathf.Abs(myMC.GetPos().x-enx)<3*32 )
						{
							//effect sound
							soundM.sePlay( 36, Title_ButtonCtrl.sevol*0.5f*0.75f );
							
							//移動処理開始
							ena[1]=1;
							
							//飛んでいく速度
							encvy=ena[0]*0.1875f;

							//当たり判定ON
							enBC.enabled=true;
							
							//描画ON
							enSR.enabled=true;
						}
					}

					break;
				case 1 :

					// With ena[0]=32 the launch speed is 6; after 65 frames of 0.1875 slowing the
					// speed drops below -6, and the enemy hides and waits 90 frames.
					encvy-=0.1875f;
					if( encvy<-1*ena[0]
							*0.1875f )
					{
						//effect sound
						soundM.sePlay( 36, Title_ButtonCtrl.sevol*0.5f*0.75f );

						//待機状態に戻る
						ena[1]=0;
						ena[2]=90;
						
						//速度
						encvy=0;
						
						//あたり判定OFF
						enBC.enabled=false;
						
						//描画をｵﾌ
						enSR.enabled=false;
					}

					break;
			}//状態によって分岐

			//縦移動
			envx+=encvx;
			envy+=encvy;

			enx+=envx;
			eny+=envy;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//F_Vert

	//敵Ｆﾄﾞﾘﾙ
	void Drill()
	{
		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			// Lowest life value used in this file.
			enlife=1;

			// Relative to the scroll position: below 120 px it moves up at 1.5, otherwise down.
			// Exactly at 120, Sign gives 1, so it goes down.
			encvx=0;

			//画面下端から120ﾄﾞｯﾄを境に上下の向きを決める,固定速度1.5
			encvy=-Mathf.Sign(eny-Game_FieldScrl.scry-120)*1.5f;
		}

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			//momentum
			anit[0]=(anit[0]+1)%8;
			anic=anit[0]/4;
			enSR.sprite=Chr[anic];
			// flipY is set while moving down.
			enSR.flipX=
				false;

			//垂直方向に合わせて
			enSR.flipY=
				(Mathf.Sign(encvy)==-1);

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//縦移動
			envx+=encvx;
			envy+=encvy;

			enx+=envx;
			eny+=envy;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//Drill

	//敵Ｆｷﾉｺﾞ
	void Mushroom()
	{
		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			enlife=2;

			// Ground wait of 20 frames between hops.
			ena[2]=20;

			encvx=0;encvy=0;
		}

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			if( encvy==0 )	//地上時
			{
				// Timer values above 15 or at most 3 show frame 2, 12..15 and 4..7 show frame 1,
				// and 8..11 show frame 0.
				if( ena[2]>15 || 3>=ena[2] )
					anic=2;
				else if( ena[2]>11 || 7>=ena[2] )
					anic=1;
				else
					anic=0;
				enSR.flipX=
					(Mathf.Sign(myMC.GetPos().x-enx)==-1);
			}
			else			//空中時
			{
				anic=3;
				enSR.flipX=
					(encvx<0);
			}

			enSR.sprite=Chr[anic];
			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//地上にいて攻撃ﾀｲﾏ遅れたなら攻撃
			if( encvy==0 )
			{
				//攻撃ﾀｲﾏｰを減らす
				ena[2]--;

				//攻撃ﾀｲﾏｰ終了時に
				if( ena[2]<=0 )
				{
					//ﾎﾞﾌﾞｭﾝ
					soundM.sePlay( 26, Title_ButtonCtrl.sevol*0.5f*0.75f );
					
					//次の攻撃ﾀｲﾏｰ
					ena[2]=20;
					
					//ちょっと自機を追う
					encvx=Mathf.Min(Mathf.Max(-2.25f,(myMC.GetPos().x-enx)/50),2.25f);
					
					//とびあがる
					encvy=6.890625f;	//初速度
					enlift=null;
				}
				//待ち時間が終わっていないなら静止
				else
				{
					// The timer only runs while encvy is 0, so airborne frames do not count toward
					// the next hop.
					encvx=0;
				}
			}

			//縦移動
			encvy-=0.28125f;
			if( encvy<-5.0625f )
				encvy=-5.0625f;

			//地形ｵﾌｾｯﾄ
			OffsetLift(encvy==-0.28125f);
			envx+=encvx;
			envy+=encvy;

			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,
						bghx,bghy);
			enx=SHB.ret_x;
			eny=SHB.ret_y;
			encvx=SHB.ret_cvx;
			encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;
			enbv=SHB.ret_bv;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//Mushroom

	//敵Ａﾀﾞﾙﾏ
	void Daruma()
	{
		//ｲﾆｼｬﾗｲｽﾞ
		if( ent==0 )
		{
			//動かない人
			if( ena[0]==0 )
			{
				//体力
				enlife=8-1;

				//移動量
				encvx=0;
				// The standing form never gets horizontal speed and only falls under gravity.
				encvy=0;
			}
			//たまを吹っ飛ばす人
			else
			{
				//体力1
				enlife=1;
				
				//自機に弾を飛ばした時の処理ができないように死亡状態にする
				endie=true;
				
				//吹っ飛ぶ速度
				encvx=Mathf.Sign(ena[0])*6.0f;//6p/frm
				
				//横向きならばinitial参照を無くす
				ena[0]=0;
				
				//初期化
				encvy=0;
				
				//描画
				enSR.sprite=Chr[0];
				enSR.flipX=(encvx>0);
				enSR.flipY=false;
			}
			
		}//ｲﾆｼｬﾗｲｽﾞ

		envx=0;envy=0;

		//ｷｬﾗｸﾀｰ描画
		if( !endie )
		{
			// The sprite index follows remaining life, so life 7 shows Chr[6] and life 1 or less
			// shows Chr[0].
			anic=Mathf.Max(enlife-1,0);
			enSR.sprite=Chr[anic];
			enSR.flipX=(Mathf.Sign(myMC.GetPos().x-enx)==-1);
			enSR.flipY=false;

		}//描画

		//ﾛｼﾞｯｸ
		if( !endie )
		{
			//縦移動
			encvy-=0.1875f;
			if( encvy<-3.375f )
				encvy=-3.375f;

			//地形ｵﾌｾｯﾄ
			OffsetLift(encvy==-0.1875f);
			envx+=encvx;
			envy+=encvy;

			SHB.SpHitBG(enn,enx,eny,envx,envy,encvx,encvy,enlift,enbv,px,py,w,h,
						bghx,bghy);
			enx=SHB.ret_x;
			eny=SHB.ret_y;
			encvx=SHB.ret_cvx;
			encvy=SHB.ret_cvy;
			enlift=SHB.ret_lift;
			enbv=SHB.ret_bv;

		}//ﾛｼﾞｯｸ
		//死んだとき
		else
		{
			//死亡時の動作
			DeadZako();
		}//死

	}//Daruma
	#endregion

}//Game_EnemyCtrl
