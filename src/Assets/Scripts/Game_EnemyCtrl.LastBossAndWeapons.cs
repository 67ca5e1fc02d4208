/*
 * Per-tick behaviour routines for objects run by the enemy controller. Boss_9 is a boss state
 * machine: ena[1] holds the state, ena[2] its timer, and ena[3] a capped tick counter. The routine
 * picks a sprite from the current state, advances the state, lets a player attack override it,
 * then applies gravity and background collision through SHB. The weapon routines rebuild their
 * state every tick from the owner object enp: they copy its position and facing, choose a sprite
 * and hitbox (enBC) from its attack number, character, level and attack time, and call
 * SHB.SmashBlock. Setup runs when ent is 0.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public partial class Game_EnemyCtrl : MonoBehaviour {

	// ボス（燃えきり）
	private void Boss_9() {
		// Setup on the first call: one life point, registered with bgWJ.OnBoss, starting in state
		// 0 with timer 11 and the special-move counter ena[3] cleared.
		if(ent == 0) { enlife = 1; bgWJ.OnBoss(gameObject, enlife, 8);  ena[1] = 0;  ena[2] = 11;  ena[3] = 0;  encvx = 0;  encvy = 0;  eng = true; }
		envx = 0;  envy = 0;
		if(!endie) {
			// anit[0] cycles 0 to 11, so anit[0]/6 + 3 alternates sprites 3 and 4 every 6 ticks
			// while walking.
			anit[0] = (anit[0] + 1) % 12;
			switch((int)ena[1]) {
			case 0: if(encvy == 0) { anic = 0; } else { anic = 5; } break;
			case 1: if(encvy == 0) { if(Mathf.Abs(encvx) < 0.125f) { anic = 0; } else { anic = anit[0]/6 + 3; } } else { anic = 5; } break;
			case 2:  anic = 5;  break;
			// anit[0]/3 % 2 + 3 flips between sprites 3 and 4 every 3 ticks, a faster cycle for
			// the dash.
			case 3: if(encvy == 0) { anic = anit[0]/3 % 2 + 3; } else { anic = 5; } break;
			// State 4 starts with the timer at 12, and the sprite is chosen before the countdown,
			// so sprite 6 shows for timer values 12 to 9 and sprite 7 for the rest.
			case 4: if(ena[2] > 8) { anic = 6; } else { anic = 7; }  break;
			case 5:  anic = 5;  break;
			case 6:  anic = 8;  break;
			}
			enSR.sprite = Chr[anic];
			// Turns the boss toward the player: flipped when the player is to its left.
			enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1;  enSR.flipY = false;
		}
		else {
			anic = 9;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0;  enSR.flipY = false;
		}
		if(!endie) {
			// ena[3] counts up to 7200 except in state 6. State 0 can pick the special jump only
			// after it has reached the cap.
			if(ena[1] != 6) { ena[3] = Mathf.Min(ena[3]+1, 7200); }
			switch((int)ena[1]) {
			case 0: if(encvy == 0) {
					ena[2]--;  encvx = 0;
					// Random.Range(0,2) on ints gives 0 or 1, so once the cap is reached the
					// special jump has a 50% chance each time the idle timer runs out.
					if(ena[2] <= 0) { if(UnityEngine.Random.Range(0,2) == 1  &&  ena[3] >= 7200) {
						ena[1] = 5;  ena[2] = 1;  soundM.sePlay(31, 0.375f * Title_ButtonCtrl.sevol);
						// Picks the opposite arena edge: from the left half (enx below fldw*12,
						// half of fldw*24) it aims at x = (fldw-1.75)*24, otherwise at x = 42. A
						// jump speed of 9.5625 under 0.375 gravity rises for 25.5 ticks, about 51
						// ticks up and down, hence the division by 51. Example: fldw 20, enx 100
						// gives encvx = (438-100)/51 ≈ 6.6.
						if(enx < Game_StageInit.fldw*12) { encvx = ((Game_StageInit.fldw-1.75f)*24 - enx) / 51.0f; }
						else { encvx = (42.0f - enx) / 51.0f; }
						encvy = 9.5625f;
					}
					else { ena[1] = 1;  ena[2] = UnityEngine.Random.Range(0,16)*10 + 31; }}
				}  break;
			// Walks toward a point 120 px from the player on the boss's side, at no more than 4 px
			// per tick. Example: player at 300, boss at 100 gives 80, clamped to 4.
			case 1:	ena[2]--;  encvx = Mathf.Min(Mathf.Max(-4, myMC.GetPos().x - enx - Mathf.Sign(myMC.GetPos().x - enx) * 120), 4);
				// When within 48 px it jumps high over the player (state 2) at 2.75 px per tick.
				if(Mathf.Abs(myMC.GetPos().x - enx) < 48) { ena[1] = 2;  ena[2] = 0;  soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 2.75f;  encvy = 9.5625f; }
				else { if(ena[2] <= 0) { if(UnityEngine.Random.Range(0,2) == 0) {
						// Low hop: 4.6875/0.375 is 12.5 ticks up, about 25 ticks in the air, so
						// dividing by 25 lands it 40 px short of the player.
						ena[1] = 2;  ena[2] = 0;  soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);  encvx = (myMC.GetPos().x- enx - Mathf.Sign(myMC.GetPos().x - enx)*40) / 25.0f;  encvy = 4.6875f;
					}
					else { ena[1] = 3;  ena[2] = 0;  soundM.sePlay(30, 0.375f * Title_ButtonCtrl.sevol);  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4.5f; }}
				}  break;
			// On landing it attacks if within 56 px: it spawns type 73 with the boss as parent and
			// holds state 4 for 12 ticks. Otherwise it walks again.
			case 2: if(encvy == 0) {
					if(Mathf.Abs(myMC.GetPos().x - enx) < 56) { soundM.sePlay(13, 0.375f * Title_ButtonCtrl.sevol);  enpEB.EnemyBorn(-1, 73, enx, eny, gameObject, new float[1]);  ena[1] = 4;  ena[2] = 12; }
					else { ena[1] = 1;  ena[2] = UnityEngine.Random.Range(0,16)*10 + 31; }
					encvx = 0;
				}  break;
			// The dash attacks within 40 px, or stops when it passes either arena edge while still
			// moving outward.
			case 3: if(Mathf.Abs(myMC.GetPos().x - enx) < 40) { soundM.sePlay(13, 0.375f * Title_ButtonCtrl.sevol);  enpEB.EnemyBorn(-1, 73, enx, eny, gameObject, new float[1]);  ena[1] = 4;  ena[2] = 12;  encvx = 0; }
				else if((enx < 42 && Mathf.Sign(encvx) == -1) || ((Game_StageInit.fldw-1.75f)*24 <= enx  &&  Mathf.Sign(encvx) == 1)) { ena[1] = 1;  ena[2] = UnityEngine.Random.Range(0,16)*10 + 31;  encvx = 0; }
				break;
			case 4: ena[2]--;
				if(ena[2] <= 0) { ena[1] = 0;  ena[2] = 11; }
				break;
			// State 5 has two phases. With timer 1 it waits in the air until landing, then dashes
			// at 8 px per tick toward the player and clears eng. With timer 0 it dashes until it
			// reaches an edge, then goes back to walking with eng set again.
			case 5: if(ena[2] == 1) { if(encvy == 0) {
						ena[2]--;  soundM.sePlay(30, 0.375f * Title_ButtonCtrl.sevol);  encvx = Mathf.Sign(myMC.GetPos().x - enx) * 8;  eng = false;
					}}
				else if(ena[2] <= 0) { if((enx < 42 && Mathf.Sign(encvx) == -1) || ((Game_StageInit.fldw-1.75f)*24 <= enx  &&  Mathf.Sign(encvx) == 1)) {
						ena[1] = 1;  ena[2] = UnityEngine.Random.Range(0,16)*10 + 31;  encvx = 0;  eng = true;
					}}
				break;
			// State 6 stops horizontal motion once grounded and holds until the player's attack
			// number is back to 0.
			case 6: if(encvy == 0) { encvx = 0; }
				if(myMC.GetAttackNum() == 0) { ena[1] = 0;  ena[2] = 11; }
				break;
			}
			// Reacts to player attack 1, or to attack 3 unless mylevel[0] is 2.
			if(myMC.GetAttackNum() == 1 || (myMC.GetAttackNum() == 3  &&  Game_WarpJudge.mylevel[0] != 2)) {
				// Only when the player faces the boss or is within 24 px horizontally, and within
				// 72 px vertically.
				if(Mathf.Sign(enx - myMC.GetPos().x) == myMC.GetHoko() || Mathf.Abs(myMC.GetPos().x - enx) < 24) {
					if(Mathf.Abs(myMC.GetPos().y - eny) < 72) {
						// The state-5 dash phase (state 5, timer 0) ignores the reaction.
						if(ena[1] != 5 || ena[2] != 0) {
							// Close in (under 56 px) the boss enters state 6. Farther away, and
							// only when grounded, it hops to the player's x over the 25-tick
							// low-hop arc.
							if(Mathf.Abs(myMC.GetPos().x - enx) < 56) { ena[1] = 6;  ena[2] = 0; }
							else if(encvy == 0) {
								ena[1] = 2;  ena[2] = 0;  soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);  encvx = (myMC.GetPos().x- enx) / 25.0f;  encvy = 4.6875f;
		}	}	}	}	}
			// Gravity of 0.375 per tick, with falling speed capped at 6.75.
			encvy -= 0.375f;
			if(encvy < -6.75f) { encvy = -6.75f; }
			// The flag is true exactly when encvy was 0 before this tick's gravity.
			OffsetLift(encvy == -0.375f);
			envx += encvx;
			envy += encvy;
			// SpHitBG resolves movement against the background and leaves its results in SHB.ret_*
			// fields. They must be copied back right after the call, before another SHB call
			// overwrites them.
			SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px,py,w,h, bghx,bghy);
			enx = SHB.ret_x;  eny = SHB.ret_y;  encvx = SHB.ret_cvx;  encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift;  enbv = SHB.ret_bv;
		}
		else { DeadBoss(); }
	}

	// アトリビュートの剣（スマッシュ）
	private void My_Sword() {
		int mychara = 0, mylevel = 0, myatknum = 0, myattime = 0, myatkhoko = 0;
		int myatkchainlgth = 0, myhoko = 0;
		float smx = 0, smy = 0, smr = 0, smsx = 0, smsy = 0;
		Vector2 mypos;
		envx = 0;  envy = 0;
		// Without an owner the weapon removes itself, because every later step reads the owner.
		if(enp == null) { DestroyEnemy(false);  return; }
		else {
			// Character and level come from static arrays indexed by the owner's ID.
			mychara = Game_WarpJudge.mychara[enp.GetComponent<Game_MyCtrl>().GetID()];
			mylevel = Game_WarpJudge.mylevel[enp.GetComponent<Game_MyCtrl>().GetID()];
			myatknum = enp.GetComponent<Game_MyCtrl>().GetAttackNum();
			myattime = enp.GetComponent<Game_MyCtrl>().GetAttackTime();
			myatkhoko = enp.GetComponent<Game_MyCtrl>().GetAttackHoko();
			myatkchainlgth = enp.GetComponent<Game_MyCtrl>().GetAttackChainLength();
			myhoko = enp.GetComponent<Game_MyCtrl>().GetHoko();
			mypos = enp.GetComponent<Game_MyCtrl>().GetPos();
			enSR.flipX = myhoko == -1;  enSR.flipY = false;
		}
		// For attack 1 the sprite is chara*10 plus a band for attack time 0-1, 2-3, 4-5/6-7 and
		// 8+, plus 4 at level 1. Example: chara 2, level 1, time 3 gives 25. Attack 2 uses
		// chara*10 + 8 or 9, and 47 is the frame used when none of these apply.
		switch(myatknum) {
		case 0:  anic = 47;  break;
		case 1: if(myattime < 2) { switch(mychara) {
					case 0: switch(mylevel) { case 0: case 2: anic = 0; break;  case 1: anic = 4; break; }  break;
					case 1: switch(mylevel) { case 0: case 2: anic = 10; break;  case 1: anic = 14; break; }  break;
					case 2: switch(mylevel) { case 0: case 2: anic = 20; break;  case 1: anic = 24; break; }  break;
					case 3: switch(mylevel) { case 0: case 2: anic = 30; break;  case 1: anic = 34; break; }  break;
				}}
			else if(myattime < 4) { switch(mychara) {
					case 0: switch(mylevel) { case 0: case 2: anic = 1; break;  case 1: anic = 5; break; }  break;
					case 1: switch(mylevel) { case 0: case 2: anic = 11; break;  case 1: anic = 15; break; }  break;
					case 2: switch(mylevel) { case 0: case 2: anic = 21; break;  case 1: anic = 25; break; }  break;
					case 3: switch(mylevel) { case 0: case 2: anic = 31; break;  case 1: anic = 35; break; }  break;
				}}
			else if(myattime < 6) { switch(mychara) {
					// Character 0 at level 2 breaks the pattern here and uses sprites 40 and 41.
					case 0: switch(mylevel) { case 0: anic = 2; break;  case 1: anic = 6; break;  case 2: anic = 40; break; }  break;
					case 1: switch(mylevel) { case 0: case 2: anic = 12; break;  case 1: anic = 16; break; }  break;
					case 2: switch(mylevel) { case 0: case 2: anic = 22; break;  case 1: anic = 26; break; }  break;
					case 3: switch(mylevel) { case 0: case 2: anic = 32; break;  case 1: anic = 36; break; }  break;
				}}
			else if(myattime < 8) { switch(mychara) {
					case 0: switch(mylevel) { case 0: anic = 2; break;  case 1: anic = 6; break;  case 2: anic = 41; break; }  break;
					case 1: switch(mylevel) { case 0: case 2: anic = 12; break;  case 1: anic = 16; break; }  break;
					case 2: switch(mylevel) { case 0: case 2: anic = 22; break;  case 1: anic = 26; break; }  break;
					case 3: switch(mylevel) { case 0: anic = 32; break;  case 1: anic = 36; break;
						 // Character 3 at level 2 cycles sprites 44, 45 and 46 every 3 ticks of
						 // ent and plays the sound once per 9-tick cycle. The hitbox refresh below
						 // uses the same ent % 9 test.
						 case 2: if(ent % 9 == 0) { soundM.sePlay(17, 0.375f * Title_ButtonCtrl.sevol); }  anic = (ent / 3) % 3 + 44; break;
					}  break;
				}
			}
			else { switch(mychara) {
				case 0: switch(mylevel) { case 0: case 2: anic = 3; break;  case 1:	anic = 7; break; }  break;
				case 1: switch(mylevel) { case 0: case 2: anic = 13; break;  case 1: anic = 17; break; }  break;
				case 2: switch(mylevel) { case 0: case 2: anic = 23; break;  case 1: anic = 27; break; }  break;
				case 3: switch(mylevel) { case 0: case 2: anic = 33; break;  case 1:	anic = 37; break; }  break;
			}}  break;
		case 2: if(myattime < 2) { switch(mychara) { case 0: anic = 8; break;  case 1: anic = 18; break;  case 2: anic = 28; break;  case 3: anic = 38; break; }}
			else if(myattime < 4) { switch(mychara) { case 0: anic = 9; break;  case 1: anic = 19; break;  case 2: anic = 29; break;  case 3: anic = 39; break; }}
			else anic = 47;
			break;
		// Attack 3 at level 1 spins over 8 ticks. The sprite alternates 42 and 43 every 2 ticks,
		// and both axes are flipped for times 0-3 (mod 8), giving four orientations.
		case 3: if(mylevel == 1) {
				if(myattime/2 % 2 == 0) anic = 42;  else anic = 43;
				if(myattime/4 % 2 == 0) { enSR.flipX = !enSR.flipX;  enSR.flipY = !enSR.flipY; }
			}
			else { anic = 47; }  break;
		}
		enSR.sprite = Chr[anic];
		enx = mypos.x;  eny = mypos.y;
		// スマッシュの当たり判定のパラメーター設定
		switch(myatknum) {
		case 1:
			// At the start of an attack ena[0] stores ID*16 + attack ID. Example: ID 1, attack 3
			// gives 19.
			if(myattime == 0) { ena[0] = enp.GetComponent<Game_MyCtrl>().GetID() * 16 + enp.GetComponent<Game_MyCtrl>().GetAttackID(); }
			// The active window is attack times 2 to 9, or 2 to 5 for character 0 at level 2.
			if(2 <= myattime  &&  (((mychara != 0 || mylevel != 2)  &&  myattime < 10) || myattime < 6)) {
				// Damage and box are set only at time 2 and then kept for the rest of the window.
				if(myattime == 2) {
					switch(mychara) {
					case 0: switch (mylevel) { case 0: enlife = 2;  break;  case 1: enlife = 3;  break;  case 2: enlife = 4;  break; }
						switch(mylevel) {
						case 0: case 2:  px =  23;  py = -2;  w =  28;  h = 52;  break;
						case 1:          px =  29;  py = -2;  w =  40;  h = 60;  break;  }  break;
					case 1: switch (mylevel) { case 0: enlife = 2;  break;  case 1: enlife = 4;  break;  case 2: enlife = 5;  break; }
						switch(mylevel) {
						case 0: case 2:  px =  21;  py = -3.5f;  w =  32;  h = 51;  break;
						case 1:          px =  27;  py = -2;  w =  44;  h = 64;  break;  }  break;
					case 2: if (mylevel == 2) { enlife = 2; } else { enlife = 4; }
						switch(mylevel) {
						case 0: case 2:  px =  12;  py = -2.5f;  w =  34;  h = 37;  break;
						case 1:          px =  16;  py = -3;  w =  42;  h = 42;  break;  }  break;
					case 3: if (mylevel == 2) { enlife = 3; } else { enlife = 2; }
						switch(mylevel) {
						case 0: case 2:  px =  19;  py = -6;  w =  36;  h = 28;  break;
						case 1:          px =  23.5f;  py = -7.5f;  w =  51;  h = 31;  break;  }  break;
					}
					// Offsets are given for facing right and mirrored by facing.
					px *= myhoko;
					enBC.offset = new Vector2(px, py);  enBC.size = new Vector2(w,h);
				}
				// Character 3 at level 2 re-arms at time 6 with 3 damage and a new box, refreshed
				// each time ent % 9 is 0, in step with the sound.
				if(mychara == 3  &&  mylevel == 2  &&  myattime == 6) {
					enlife = 3;
					if(ent % 9 == 0) {
						px = 22.5f;  py = 0;  w =  27;  h = 52;
						px *= myhoko;
						enBC.offset = new Vector2(px, py);  enBC.size = new Vector2(w,h);
					}
				}
				enBC.enabled = true;
			}
			else { enBC.enabled = false; }
			break;
		case 3: if(myattime == 0) { ena[0] = enp.GetComponent<Game_MyCtrl>().GetID() * 16 + enp.GetComponent<Game_MyCtrl>().GetAttackID(); }
			if(mylevel == 1) {
				if(myattime % 2 == 0) {
					enlife = 4;
					// Box alternates between wide and tall each 2 ticks. Negating it for times 0-3
					// (mod 8) matches the sprite flips, so the box follows the spin.
					if(myattime % 4 == 0) { px = -5;  py = 15.5f;  w = 46;  h = 31; }
					else if(myattime % 4 == 2) { px = 15.5f;  py = 5;  w = 31;  h = 46; }
					if(myattime % 8 < 4) { px = -px;  py = -py; }
					px *= myhoko;
					enBC.offset = new Vector2(px, py);  enBC.size = new Vector2(w,h);
				}
				enBC.enabled = true;
			}
			else { enBC.enabled = false; }
			break;
		default: enBC.enabled = false;  break;
		}
		// スマッシュが当たった時のパラメーター設定
		switch(myatknum) {
		// This case at time 6 takes priority over the window branch and passes the same values
		// that branch gives character 3.
		case 1: if(mychara == 3  &&  mylevel == 2  &&  myattime == 6) {
				smr = 22;  smx = 2;  smy = 23;  smsx = 40; smr *= myhoko; SHB.SmashBlock(enn, enx, eny, envx, envy, smr, smx, smy, smsx, mychara);
			}
			else if(2 <= myattime  &&  (((mychara != 0 || mylevel != 2)  &&  myattime < 10) || myattime < 6)) {
				switch(mychara) {
					case 0: switch(mylevel) {
						case 0: case 2: smr = 22;  smx = 2;   smy = 23;  smsx = 40;  break;
						case 1:         smr = 30.5f;  smx = 2;   smy = 30;  smsx = 40;  break;  }  break;
					case 1: switch(mylevel) {
						case 0: case 2: smr = 22;  smx = 0;   smy = 23;  smsx = 40;  break;
						case 1:         smr = 30.5f;  smx = 0;   smy = 30;  smsx = 40;  break;  }  break;
					case 2: switch(mylevel) {
						case 0: case 2: smr = 18.5f;  smx = -4;  smy = 16;  smsx = 28;  break;
						case 1:         smr = 22;  smx = -4;  smy = 23;  smsx = 28;  break;  }  break;
					case 3: switch(mylevel) {
						case 0: case 2: smr = 22;  smx = 2;   smy = 23;  smsx = 40;  break;
						case 1:         smr = 30.5f;  smx = 2;   smy = 30;  smsx = 40;  break;  }  break;
				}
				// smr is mirrored by facing like px.
				smr *= myhoko;
				SHB.SmashBlock(enn, enx, eny, envx, envy, smr, smx, smy, smsx, mychara);
			}  break;
		// smr is 0 here, so no mirroring is needed.
		case 3: if(mylevel == 1) { smr = 0;  smx = -6;  smy = 52;  smsx = 52;  SHB.SmashBlock(enn, enx, eny, envx, envy, smr, smx, smy, smsx, mychara); }
			break;
		}
	}

	// アトリビュートの剣（旋斬）
	private void My_Sentan() {
		int mychara = 0, mylevel = 0, myatknum = 0, myattime = 0, myatkhoko = 0;
		int myatkchainlgth = 0, myhoko = 0;
		Vector2 mypos;
		envx = 0;  envy = 0;
		if(enp == null) { DestroyEnemy(false);  return; }
		else {
			mychara = Game_WarpJudge.mychara[enp.GetComponent<Game_MyCtrl>().GetID()];
			mylevel = Game_WarpJudge.mylevel[enp.GetComponent<Game_MyCtrl>().GetID()];
			myatknum = enp.GetComponent<Game_MyCtrl>().GetAttackNum();
			myattime = enp.GetComponent<Game_MyCtrl>().GetAttackTime();
			myatkhoko = enp.GetComponent<Game_MyCtrl>().GetAttackHoko();
			myatkchainlgth = enp.GetComponent<Game_MyCtrl>().GetAttackChainLength();
			myhoko = enp.GetComponent<Game_MyCtrl>().GetHoko();
			mypos = enp.GetComponent<Game_MyCtrl>().GetPos();
		}
		// Active only for character 0, level 2, attack 1. In every other case it sits on the owner
		// with no hitbox.
		if(mychara == 0 && mylevel == 2 && myatknum == 1) {
			if(myattime == 0) { ena[0] = enp.GetComponent<Game_MyCtrl>().GetID() * 16 + enp.GetComponent<Game_MyCtrl>().GetAttackID(); }//攻撃id
			// Visible during attack times 4 to 7: sprite 2 at times 4-5, sprite 0 at time 6,
			// sprite 1 at time 7.
			if(4 <= myattime  &&  myattime < 8) {
				if(myattime < 6) { anic = 2; }
				else if(myattime == 6) { anic = 0; }
				else { anic = 1; }
				enSR.sprite = Chr[anic];
				enSR.flipX = myhoko == -1;  enSR.flipY = false;
				if(myattime == 4) { enlife = 4; }
				switch(myatkhoko) {
					// Placed at the chain tip, 10 px per chain unit. The diagonal directions use
					// 7.07 per axis, about 10/√2, so the distance stays 10 per unit. Example:
					// chain 3 facing left, direction 0 gives x - 30.
					case 0: enx = mypos.x + Mathf.Max(myatkchainlgth, 0) * 10.0f * myhoko;  eny = mypos.y;  break;
					case 1: enx = mypos.x + Mathf.Max(myatkchainlgth, 0) * 7.07f * myhoko;  eny = mypos.y + Mathf.Max(myatkchainlgth, 0) * 7.07f;  break;
					case 2: enx = mypos.x + Mathf.Max(myatkchainlgth, 0) * 7.07f * myhoko;  eny = mypos.y - Mathf.Max(myatkchainlgth, 0) * 7.07f;  break;
				}
				// Taking the absolute value first keeps the box on the facing side whatever sign
				// px had before.
				px = Mathf.Abs(px) * myhoko;
				enBC.offset = new Vector2(px, py);  enBC.size = new Vector2(w,h);
				// Hits and breaks blocks only at times 6 and 7.
				if(myattime == 6  ||  myattime == 7) { enBC.enabled = true; SHB.SmashBlock(enn, enx, eny, envx, envy, 25*myhoko, -2.0f, 18.0f, 18.0f, 0); }
				else { enBC.enabled = false; }
			}
			else {
				anic = 2;
				enSR.sprite = Chr[anic];
				enSR.flipX = myhoko == -1;  enSR.flipY = false;
				enx = mypos.x;  eny = mypos.y;
				enBC.enabled = false;
			}
		}
		else {
			anic = 2;
			enSR.sprite = Chr[anic];
			enSR.flipX = myhoko == -1;  enSR.flipY = false;
			enx = mypos.x;  eny = mypos.y;
			enBC.enabled = false;
		}
	}

	// アトリビュートの鎌（チェイン）
	private void My_Chain() {
		int mychara = 0, mylevel = 0, myatknum = 0, myattime = 0, myatkhoko = 0;
		int myatkchainlgth = 0, myhoko = 0;
		Vector2 mypos;
		envx = 0;  envy = 0;
		if(enp == null) { DestroyEnemy(false);  return; }
		else {
			mychara = Game_WarpJudge.mychara[enp.GetComponent<Game_MyCtrl>().GetID()];
			mylevel = Game_WarpJudge.mylevel[enp.GetComponent<Game_MyCtrl>().GetID()];
			myatknum = enp.GetComponent<Game_MyCtrl>().GetAttackNum();
			myattime = enp.GetComponent<Game_MyCtrl>().GetAttackTime();
			myatkhoko = enp.GetComponent<Game_MyCtrl>().GetAttackHoko();
			myatkchainlgth = enp.GetComponent<Game_MyCtrl>().GetAttackChainLength();
			myhoko = enp.GetComponent<Game_MyCtrl>().GetHoko();
			mypos = enp.GetComponent<Game_MyCtrl>().GetPos();
		}
		if(mychara == 0  &&  mylevel == 2  &&  myatknum == 1) {
			if(4 <= myattime  &&  myattime < 8) {
				enSR.sprite = Chr[0];
				enSR.flipX = myhoko == -1;  enSR.flipY = false;
				// Anchored 24 px ahead of the owner and 2 px below.
				enx = mypos.x + 24 * myhoko;  eny = mypos.y - 2;
				switch(myatkhoko) {
					case 0: transform.rotation = Quaternion.Euler(0, 0, 0); break;
					// Diagonal chain directions tilt 45 degrees up or down, mirrored by facing.
					case 1: transform.rotation = Quaternion.Euler(0, 0, 45 * myhoko); break;
					case 2: transform.rotation = Quaternion.Euler(0, 0, -45 * myhoko); break;
				}
				// Stretches the sprite along x with chain length. Example: chain 4 gives
				// 4*10/8*0.01 = 0.05, five times the base 0.01 scale.
				transform.localScale = new Vector3(Mathf.Max(myatkchainlgth, 0) * 10.0f / 8.0f * 0.01f, 0.01f, 1);
			}
			else {
				enSR.sprite = Chr[1];
				enSR.flipX = myhoko == -1;  enSR.flipY = false;
				enx = mypos.x + 24 * myhoko;  eny = mypos.y - 2;
				transform.rotation = Quaternion.Euler(0, 0, 0);
				// An x scale of 0 hides the chain while it is inactive.
				transform.localScale = new Vector3(0, 0.01f, 1);
		}	}
		else {
				enSR.sprite = Chr[1];
				enSR.flipX = myhoko == -1;  enSR.flipY = false;
				enx = mypos.x + 24 * myhoko;  eny = mypos.y - 2;
				transform.rotation = Quaternion.Euler(0, 0, 0);
				transform.localScale = new Vector3(0, 0.01f, 1);
	}	}

	// アトリビュートの槍（ジェット）
	private void My_Jet() {
		int myhoko = 0;
		Vector2 mypos;
		envx = 0;  envy = 0;
		if(enp == null) { DestroyEnemy(false);  return; }
		else {
			myhoko = enp.GetComponent<Game_MyCtrl>().GetHoko();
			mypos = enp.GetComponent<Game_MyCtrl>().GetPos();
		}
		bool myhoverflug = enp.GetComponent<Game_MyCtrl>().GetHoverFlug();
		int myhovertim = enp.GetComponent<Game_MyCtrl>().GetHoverCount();
		// anit[0] cycles 0 to 3, so anit[0]/2 alternates 0 and 1 every 2 ticks.
		anit[0] = (anit[0] + 1) % 4;
		// While hovering, ena[0] selects a pair of sprites. Otherwise sprite 4 is shown.
		if(myhoverflug) { anic = (int)ena[0]*2 + anit[0]/2; }  else { anic = 4; }
		enSR.sprite = Chr[anic];
		enSR.flipX = myhoko == -1;  enSR.flipY = false;
		enx = mypos.x;  eny = mypos.y;
	}

	// アトリビュートの銃（基本射撃）
	private void My_Shot_0() {
		// ent = 0
		//   敵の初期化
		if(ent == 0) {
			// Variant ena[2] 0 gets 2 life points and other variants 3. ena[1] scales the 4.5 px
			// per tick speed, and variants 2 and 3 drift up or down by 1 px per tick.
			if(ena[2] == 0) { enlife = 2; }  else { enlife = 3; }
			encvx = 4.5f * ena[1];
			switch((int)ena[2]) {
				case  2: encvy = 1;  break;
				case  3: encvy = -1;  break;
				default: encvy = 0;  break;
			}
			enSR.flipX = false;  enSR.flipY = false;
		}
		//   ent = 0以外
		envx = 0;  envy = 0;
		anit[0] = (anit[0] + 1) % 8;
		// Alternates every 4 ticks between sprites 0/1 for variant 0 and 2/3 for the others.
		if(ena[2] == 0) { anic = anit[0]/4 % 2; }  else { anic = anit[0]/4 % 2 + 2; }
		enSR.sprite = Chr[anic];
		envx += encvx;  envy += encvy;
		// Tests a 16×16 area for breakable blocks each tick.
		SHB.SmashBlock(enn, enx, eny, envx, envy, 0, 0, 16, 16, 0);
		// Only variant 0 that broke no block this tick collides with the background. The rest move
		// straight.
		if(SHB.ret_smashf == false  &&  ena[2] == 0) {
			SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px,py,w,h, bghx,bghy);
			enx = SHB.ret_x;  eny = SHB.ret_y;  encvx = SHB.ret_cvx;  encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift;  enbv = SHB.ret_bv;
		}
		else { enx += envx;  eny += envy; }
		// Only variant 0 reacts to a hit or to encvx equal to 100: it spawns type 74 at its box
		// offset and removes itself.
		if(SHB.ret_smashf || encvx == 100) {
			if(ena[2] == 0) { enpEB.EnemyBorn(-1, 74, enx + px, eny + py, null, new float[1]);  DestroyEnemy(false); }
		}
	}

	// アトリビュートの銃（基本射撃エフェクト）
	private void My_Fire() {
		if(ent == 0) { 
			enlife = 5;
			// Drifts slowly, 0.5 px per tick in the direction of ena[1], and is mirrored when that
			// direction is -1.
			encvx = 0.5f * ena[1];  encvy = 0;
			enSR.sprite = Chr[0];
			enSR.flipX = ena[1] == -1;  enSR.flipY = false;
		}
		envx = 0;  envy = 0;
		envx += encvx;  envy += encvy;
		SHB.SmashBlock(enn, enx, eny, envx, envy, 0, 4, 22, 46, 1);
		enx += envx;  eny += envy;
		// Alpha 2 - ent/10 reaches 1 at ent 10 and 0 at ent 20, the tick at which the effect is
		// removed.
		enSR.color = new Color(1,1,1, 2 - ent/10.0f);
		if(ent >= 20) { DestroyEnemy(false); }
	}
}
