/*
 * Per-tick behaviour for rideable objects, items, doors, checkpoints, goal flags and five bosses,
 * all sharing the enemy fields of Game_EnemyCtrl. Most routines treat ent == 0 as the setup pass,
 * zero the frame displacement envx/envy, and pick a sprite index anic into Chr. Moving objects
 * then add gravity to the velocity encvy with a cap and call OffsetLift. They pass position,
 * velocity, lift state and box to SHB.SpHitBG and copy its ret_ values back. Bosses keep a phase
 * in ena[1] and a countdown in ena[2], register their life with bgWJ.OnBoss, spawn attacks through
 * enpEB.EnemyBorn and hand over to DeadBoss once endie is set.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
	// ネズミ
	private void Ride()
	{
		// 設置時
		if (ent == 0)
		{
			// 1回だけ動く
			if (ena[0] == 1.0f && Game_WarpJudge.mychara[1] == -1)
			{
				// On setup, an object whose ena[0] is 1 is removed at once while
				// Game_WarpJudge.mychara[1] is -1; the early return skips all drawing and movement
				// for that tick.
				DestroyEnemy(false);
				return;
			}
			// Clearing ena[0] here means the removal test above only ever sees the value the
			// object was created with.
			ena[0] = 0.0f;
			// 向き反転リセット
			enSR.flipX = false;
		}

		// The displacement is rebuilt from scratch every tick; only the velocity encvx/encvy
		// carries over between ticks.
		envx = 0.0f; envy = 0.0f;
		// 画像
		switch (enn)
		{
			case 34:
				// Frame 1 is shown only while a rider exists and reports GetJump() == 1; without a
				// rider the frame stays 0.
				if (enp != null && enp.GetComponent<Game_MyCtrl>().GetJump() == 1)
				{
					anic = 1;
				}
				else
				{
					anic = 0;
				}
				break;
			case 36: // プードル
				// anit[0] cycles 0..7 and each frame lasts two ticks, so anit[0] / 2 gives 0,1,2,3
				// and the frames run 0,0,1,1,2,2,1,1.
				anit[0]++;
				anit[0] %= 8;
				switch (anit[0] / 2)
				{
					case 0:
						anic = 0;
						break;
					case 2:
						anic = 2;
						break;
					default:
						anic = 1;
						break;
				}
				break;
			default:
				anic = 0;
				break;
		}
		enSR.sprite = Chr[anic];
		enSR.flipY = false;

		// プレイヤーの上
		if (enp == null)
		{
			// Without a rider the object uses a 20x24 box, takes part in hits (enhitb) and moves
			// under its own physics according to enn.
			enSR.sortingOrder = 199;
			px = 0.0f; py = 0.0f; w = 20.0f; h = 24.0f;
			enBC.offset = new Vector2(px, py);
			enBC.size = new Vector2(w, h);
			enhitb = true;
			switch (enn)
			{
				case 33:
				case 34:
					// Gravity is 0.1875 per tick, capped at a fall speed of 4.5.
					encvy -= 0.1875f;
					if (encvy < -4.5f)
					{
						encvy = -4.5f;
					}
					// The flag is true only when encvy was 0 before this tick's gravity, i.e. the
					// object was resting at the start of the tick.
					OffsetLift(encvy == -0.1875f);
					envx += encvx; envy += encvy;
					SHB.SpHitBG(enn,
						enx, eny, envx, envy, encvx, encvy,
						enlift, enbv,
						px, py, w, h,
						bghx, bghy);
					enx = SHB.ret_x; eny = SHB.ret_y;
					encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;
					enlift = SHB.ret_lift; enbv = SHB.ret_bv;
					break;
				// FIRE
				case 35:
					// While its bottom (eny + py) is at or under a lake level that is present
					// (lakeh >= 0), the object floats with zero vertical speed if lakeh is below
					// 3072, and otherwise sinks at a constant 0.1875 per tick.
					if (eny + py <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
					{
						// 溶岩50%深くまでは浮力あり
						if (Game_StageInit.lakeh < 1536 * 2)
						{
							encvy = 0;
						}
						else
						{
							encvy = -0.1875f;
						}
						OffsetLift(true);
						envx += encvx; envy += encvy;
						// In the lake the collision routine is called with id 36; out of it
						// (below) with id 33, not with enn.
						SHB.SpHitBG(36,
							enx, eny, envx, envy, encvx, encvy,
							enlift, enbv,
							px, py, w, h,
							bghx, bghy);
						enx = SHB.ret_x; eny = SHB.ret_y;
						encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;
						enlift = SHB.ret_lift; enbv = SHB.ret_bv;
					}
					else
					{
						encvy -= 0.1875f;
						if (encvy < -4.5f)
						{
							encvy = -4.5f;
						}
						OffsetLift(encvy == -0.1875f);
						envx += encvx; envy += encvy;
						SHB.SpHitBG(33,
							enx, eny, envx, envy, encvx, encvy,
							enlift, enbv,
							px, py, w, h,
							bghx, bghy);
						enx = SHB.ret_x; eny = SHB.ret_y;
						encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;
						enlift = SHB.ret_lift; enbv = SHB.ret_bv;
					}
					break;
				// プードル
				case 36:
					// 真下にしか動かない
					encvy = -0.1875f;

					// Vertical speed is reset to -0.1875 every tick and never builds up, so the
					// flag passed to OffsetLift is always true.
					OffsetLift(encvy == -0.1875f);
					envx += encvx; envy += encvy;
					SHB.SpHitBG(enn,
						enx, eny, envx, envy, encvx, encvy,
						enlift, enbv,
						px, py, w, h,
						bghx, bghy);
					enx = SHB.ret_x; eny = SHB.ret_y;
					encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;
					enlift = SHB.ret_lift; enbv = SHB.ret_bv;
					break;
				default:
					break;
			}
		}
		// プレイヤーにくっついて動く
		else
		{
			// With a rider the object is drawn above, gets a larger 30x34 box, stops taking hits
			// and copies the rider's facing and attack ID every tick.
			enSR.sortingOrder = 203;
			px = 0.0f; py = 0.0f; w = 30.0f; h = 34.0f;
			enBC.offset = new Vector2(px, py);
			enBC.size = new Vector2(w, h);
			enhitb = false;
			// This velocity is not integrated here; position is overwritten from the rider below,
			// so it only matters to code that reads encvx/encvy.
			encvx = 0.0f; encvy = 0.09375f;
			enSR.flipX = enp.GetComponent<Game_MyCtrl>().GetHoko() == -1;
			// 攻撃IDをプレイヤーと一緒に
			ena[0] = enp.GetComponent<Game_MyCtrl>().GetAttackID();
			Vector2 pos = enp.GetComponent<Game_MyCtrl>().GetPos();
			// 太郎は乗りにくい
			if (Game_WarpJudge.mychara[enp.GetComponent<Game_MyCtrl>().GetID()] == 1)
			{
				enx = pos.x; eny = pos.y - 10;
			}
			else
			{
				enx = pos.x; eny = pos.y - 8;
			}
			// Dropping the lift reference and enbv keeps stale ground contact from carrying over
			// when the rider leaves.
			enlift = null; enbv = false;
		}
	}

	// アイテム
	private void Item()
	{
		// 設置時
		if (ent == 0)
		{
			// 0ブロック：大砲から射出
			if (ena[1] == 20.0f)
			{
				// ena[1] == 20 marks a launched item: it starts with no velocity and ena[1]
				// becomes 1, which skips all movement below until something sets it back to 0.
				encvx = 0.0f; encvy = 0.0f;
				ena[1] = 1.0f;
			}
			else
			{
				// Otherwise ena[1] is read as the initial horizontal speed, with an upward pop of
				// 2.296875, and then cleared to 0 so the item moves normally.
				encvx = ena[1]; encvy = 2.296875f;
				ena[1] = 0.0f;
			}
			// 向き反転リセット
			enSR.flipX = false;
			enSR.flipY = false;
		}

		envx = 0.0f; envy = 0.0f;
		// 画像
		if (ena[0] < 2)
		{
			// Kinds below 2 animate 4 frames of 4 ticks (anit[0] 0..15, anic = anit[0] / 4 gives
			// 0..3); kinds 2 to 4 stay on frame 0; kinds 5 and up use 2 frames of 4 ticks.
			anit[0] = (anit[0] + 1) % (4 * 4);
			anic = anit[0] / 4;
		}
		else if (ena[0] < 5)
		{
			anic = 0;
		}
		else
		{
			anit[0] = (anit[0] + 1) % (2 * 4);
			anic = anit[0] / 4;
		}
		enSR.sprite = Chr[anic];

		// 射出時以外
		if (ena[1] == 0.0f)
		{
			// encvy is 0 only after SpHitBG stopped the vertical motion, so horizontal drift is
			// killed once the item rests.
			if (encvy == 0.0f)
			{
				// 途中で落下
				encvx = 0.0f;
			}
			// センターまで湖
			if (eny + py <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
			{
				// In the lake gravity is halved to 0.09375 and the displacement is halved too, so
				// the item sinks at a quarter of the dry rate early on.
				encvy -= 0.09375f;
				if (encvy < -4.5f)
				{
					encvy = -4.5f;
				}
				OffsetLift(encvy == -0.09375f);
				envx += encvx / 2.0f; envy += encvy / 2.0f;
			}
			else
			{
				encvy -= 0.1875f;
				if (encvy < -4.5f)
				{
					encvy = -4.5f;
				}
				OffsetLift(encvy == -0.1875f);
				envx += encvx; envy += encvy;
			}
			SHB.SpHitBG(enn,
				enx, eny, envx, envy, encvx, encvy,
				enlift, enbv,
				px, py, w, h,
				bghx, bghy);
			enx = SHB.ret_x; eny = SHB.ret_y;
			encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift; enbv = SHB.ret_bv;
		}
	}

	// ドア
	private void Door()
	{
		// 設置時
		if (ent == 0)
		{
			// Doors start with 5 life on setup.
			enlife = 5;
		}

		envx = 0.0f; envy = 0.0f;
		// 扉画像
		switch ((int)ena[1])
		{
			case 0:
				anic = 4;
				break;
			case 1: // チェックポイント
				anic = 5;
				break;
			case 2:
				// For ena[1] == 2 the frame is derived from the countdown with integer division:
				// ena[2] = 26 gives (26 - 11) / 5 = 3, ena[2] = 12 gives 0, and values under 11
				// clamp to 0.
				anic = Mathf.Max(((int)ena[2] - 11) / 5, 0);
				break;
		}
		enSR.sprite = Chr[anic];

		if (ena[1] == 2.0f)
		{
			// Only an opening door (ena[1] == 2) counts down; when it reaches 0 it copies row
			// ena[0] of Game_StageInit.fldwp into warpp, sets gamef to 2 and starts a fade-out.
			ena[2]--;
			if (ena[2] <= 0.0f)
			{
				Game_WarpJudge.warpp = new int[] {
					Game_StageInit.fldwp[(int)ena[0], 0],
					Game_StageInit.fldwp[(int)ena[0], 1],
					Game_StageInit.fldwp[(int)ena[0], 2]
				};
				Game_WarpJudge.gamef = 2;
				FadeChange.isFadeOut = true;
			}
		}
	}

	// チェックポイント
	private void Check()
	{
		if (ent == 0)
		{
			// The checkpoint's sprite is set once on setup and never changed here; it has no
			// movement.
			enSR.sprite = Chr[0];
		}

		envx = 0.0f; envy = 0.0f;
	}

	// ゴール
	private void Goal()
	{
		envx = 0.0f; envy = 0.0f;
		// 旗ブロック画像
		anic = (int)ena[1];
		enSR.sprite = Chr[anic];

		if (ena[1] != 0) // 旗が揺れている
		{
			// ena[2] counts down the flag animation; at 0 the clear BGM plays, gamef becomes 3
			// with clearc = 265, and clearrf is true when ena[0] is nonzero.
			ena[2]--;
			if (ena[2] <= 0) // 旗が終わり
			{
				soundM.bgmPlay(19, 0.25f * Title_ButtonCtrl.bgmvol);
				Game_WarpJudge.gamef = 3;
				Game_WarpJudge.clearc = 265;
				// 旗が左
				Game_WarpJudge.clearrf = ena[0] == 0 ? false : true;
			}
		}
	}

	// ボス
	// モリ
	private void Boss_0()
	{
		if (ent == 0)
		{
			// Stage 72 gives the boss 48 life; every other stage 32. The same value is passed as
			// current and maximum to OnBoss.
			if (Game_WarpJudge.stage == 72)
			{
				enlife = 48;
			}
			else
			{
				enlife = 32;
			}
			bgWJ.OnBoss(gameObject, enlife, enlife);
			// Starts in phase 0 with a countdown of 31.
			ena[1] = 0.0f; ena[2] = 31.0f;
			encvx = 0.0f; encvy = 0.0f;
		}

		envx = 0.0f; envy = 0.0f;
		// 画像
		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // 飛ぶ前
				case 1:
					if (encvy == 0.0f)
					{
						anic = 3;
					}
					else
					{
						anic = 4;
					}
					break;
				case 2: // 液
					if (ena[2] > 44)
					{
						anic = 5;
					}
					else if (ena[2] > 20)
					{
						anic = 6;
					}
					else
					{
						anic = 0;
					}
					break;
			}
			enSR.sprite = Chr[anic];
			// Standing still, the boss faces the player (flipX when the player is to the left);
			// moving, it faces its direction of travel.
			if (encvx == 0.0f)
			{
				enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1.0f;
			}
			else
			{
				enSR.flipX = encvx < 0.0f;
			}
			enSR.flipY = false;
		}
		// やられた画像
		else
		{
			anic = 7;
			enSR.sprite = Chr[anic];
			// The defeat frame is mirrored the other way from the moving rule, flipped when encvx
			// is zero or positive.
			enSR.flipX = encvx >= 0.0f;
			enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // 飛ぶまで
				case 1:
					if (encvy == 0.0f)
					{
						// Phase 0 and 1 timers only run while grounded, so time in the air does
						// not count.
						ena[2]--;
						encvx = 0.0f;
						// A jump fires each time ena[2] % 15 == 1: from 31, phase 0 jumps at 16
						// and 1; phase 1, starting at 16, jumps once at 1.
						if (ena[2] % 15 == 1)
						{
							if (ena[1] == 0)
							{
								soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
								// Mathf.Sign returns 1 for 0, so a player directly level in x
								// counts as being to the right.
								encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.25f;
								encvy = 5.71875f;
							}
							else
							{
								soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
								// The short hop rises 1.96875 / 0.1875 = 10.5 ticks, about 21
								// ticks aloft on flat ground, so dividing by 21 spreads the
								// distance to a point 60 units short of the player over the hop;
								// e.g. dx = 200 gives (200 - 60) / 21, about 6.67 per tick.
								encvx = (myMC.GetPos().x - enx - Mathf.Sign(myMC.GetPos().x - enx) * 60.0f) / 21.0f;
								encvy = 1.96875f;
							}
						}
						if (ena[2] <= 0)
						{
							if (ena[1] == 0)
							{
								// 空中
								ena[1] = 1.0f; ena[2] = 16.0f;
							}
							else
							{
								// 液
								ena[1] = 2.0f; ena[2] = 56.0f;
								// On the change from phase 1 to phase 2 an enemy of type 66 is
								// spawned at the boss with this object and parameters {-1, 0, 0}.
								enpEB.EnemyBorn(-1, 66, enx, eny,
									gameObject, new float[] { -1.0f, 0.0f, 0.0f });
							}
						}
					}
					break;
				case 2: // 液
					ena[2]--;
					if (ena[2] == 44)
					{
						soundM.sePlay(38, 0.375f * Title_ButtonCtrl.sevol);
						// At tick 44 of the 56-tick phase 2, type 66 is spawned 10 units toward
						// the player; its second parameter is 0 when the player is right and 24
						// when left.
						enpEB.EnemyBorn(-1, 66,
							enx + 10 * Mathf.Sign(myMC.GetPos().x - enx), eny - 4,
							gameObject, new float[] { 0.0f, (-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12.0f, 5.25f });
					}
					if (ena[2] <= 0)
					{
						ena[1] = 0.0f; ena[2] = 31.0f;
					}
					break;
			}
			// Gravity 0.1875 per tick with a fall cap of 3.375, shared by Boss_0, Boss_1 and
			// Boss_3.
			encvy -= 0.1875f;
			if (encvy < -3.375f)
			{
				encvy = -3.375f;
			}
			OffsetLift(encvy == -0.1875f);
			envx += encvx; envy += encvy;
			SHB.SpHitBG(enn,
				enx, eny, envx, envy, encvx, encvy,
				enlift, enbv,
				px, py, w, h,
				bghx, bghy);
			enx = SHB.ret_x; eny = SHB.ret_y;
			encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift; enbv = SHB.ret_bv;
		}
		// やられたら湖に消えていく
		else
		{
			DeadBoss();
		}
	}

	// ゴリラ
	private void Boss_1()
	{
		if (ent == 0)
		{
			if (Game_WarpJudge.stage == 72)
			{
				enlife = 48;
			}
			else
			{
				enlife = 32;
			}
			bgWJ.OnBoss(gameObject, enlife, enlife);
			// ジャンプ攻撃
			ena[1] = 0.0f; ena[2] = 91.0f;
			encvx = 0.0f; encvy = 0.0f;
		}

		envx = 0.0f; envy = 0.0f;
		// 画像
		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // ジャンプ	
					if (encvy == 0.0f)
					{
						anic = 3;
					}
					else
					{
						anic = 4;
					}
					break;
				case 1: // 斜めジャンプ
					if (encvy == 0.0f)
					{
						anic = 3;
					}
					else if (encvy > -0.09375f)
					{
						anic = 4;
					}
					else if (encvy > -1.0f * 9.375f / 4.0f)
					{
						anic = 5;
					}
					else if (encvy > -1.0f * 22.875f / 4.0f)
					{
						anic = 6;
					}
					else
					{
						anic = 0;
					}
					break;
			}
			enSR.sprite = Chr[anic];
			if (encvx == 0.0f)
			{
				enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1.0f;
			}
			else
			{
				enSR.flipX = encvx < 0.0f;
			}
			enSR.flipY = false;
		}
		// やられた画像
		else
		{
			anic = 7;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0.0f;
			enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // ジャンプ
					if (encvy == 0.0f)
					{
						ena[2]--;
						encvx = 0.0f;
						// From 91, grounded ticks hit 76, 46, 16 (short fast hops, % 30 == 16) and
						// 61, 31, 1 (high slow jumps, % 30 == 1), alternating three of each.
						if (ena[2] % 30 == 16)
						{
							soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
							// 普通のジャンプ
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.0f;
							encvy = 1.96875f;
						}
						else if (ena[2] % 30 == 1)
						{
							soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
							// 大きくジャンプ
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 0.75f;
							encvy = 5.71875f;
						}
						if (ena[2] <= 0)
						{
							// 斜めジャンプへ
							ena[1] = 1.0f; ena[2] = 46.0f;
						}
					}
					break;
				case 1: // 斜めジャンプ
					if (encvy == 0.0f)
					{
						ena[2]--;
						// Phase 1 jumps straight up at 31; encvx is still 0 from the last phase-0
						// tick.
						if (ena[2] == 31)
						{
							soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
							encvy = 7.59375f;
						}
						if (ena[2] <= 0)
						{
							// ジャンプへ
							ena[1] = 0.0f; ena[2] = 91.0f;
						}
					}
					else if (encvy == -1.0f * 9.375f / 4.0f)
					{
						// encvy equals exactly -2.34375 once on the way down: from 7.59375 it
						// takes 53 steps of 0.1875, all exact in binary floating point.
						soundM.sePlay(39, 0.375f * Title_ButtonCtrl.sevol);
						// 着地で攻撃
						for (int i = 0; i < 4; i++)
						{
							// Four shots with first parameter i * 12 + 6 (6, 18, 30, 42); the one
							// at 42 is skipped when the player is right and the one at 30 when
							// left, so three are fired.
							if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f
								&& i == 3)
							{
								continue;
							}
							else if (Mathf.Sign(myMC.GetPos().x - enx) == -1.0f
								&& i == 2)
							{
								continue;
							}
							enpEB.EnemyBorn(-1, 67, enx, eny - 4,
								null, new float[] { i * 12 + 6, 3.5f });
						}
					}
					break;
			}
			encvy -= 0.1875f;
			if (encvy < -3.375f)
			{
				encvy = -3.375f;
			}
			OffsetLift(encvy == -0.1875f);
			envx += encvx; envy += encvy;
			SHB.SpHitBG(enn,
				enx, eny, envx, envy, encvx, encvy,
				enlift, enbv,
				px, py, w, h,
				bghx, bghy);
			enx = SHB.ret_x; eny = SHB.ret_y;
			encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift; enbv = SHB.ret_bv;
		}
		// やられたら湖に消えていく
		else
		{
			DeadBoss();
		}
	}

	// バット
	private void Boss_2()
	{
		if (ent == 0)
		{
			if (Game_WarpJudge.stage == 72)
			{
				enlife = 48;
			}
			else
			{
				enlife = 32;
			}
			bgWJ.OnBoss(gameObject, enlife, enlife);
			ena[1] = 0.0f; ena[2] = 46.0f;
			encvx = 0.0f; encvy = 0.0f;
		}

		envx = 0.0f; envy = 0.0f;
		// 画像
		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // クリまで羽ばたき
					if (encvy == 0.0f)
					{
						anic = 3;
					}
					else
					{
						anic = 4;
					}
					break;
				case 1: // クリ
					if (encvx == 0.0f)
					{
						anic = 5;
					}
					else
					{
						anic = 6;
					}
					break;
				case 2: // クリから羽ばたき
					if (ena[2] > 44)
					{
						anic = 7;
					}
					else if (ena[2] > 20)
					{
						anic = 8;
					}
					else
					{
						anic = 0;
					}
					break;
			}
			enSR.sprite = Chr[anic];
			if (encvx == 0.0f)
			{
				enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1.0f;
			}
			else
			{
				enSR.flipX = encvx < 0.0f;
			}
			enSR.flipY = false;
		}
		// やられた画像
		else
		{
			anic = 9;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0.0f;
			enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // クリまで羽ばたき
					if (encvy == 0.0f)
					{
						ena[2]--;
						encvx = 0.0f;
						// From 46, hops happen at 31, 16 and 1; the last (ena[2] == 1) is higher
						// at 8.578125.
						if (ena[2] % 15 == 1)
						{
							soundM.sePlay(31, 0.375f * Title_ButtonCtrl.sevol);
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 1.75f;
							if (ena[2] == 1)
							{
								encvy = 8.578125f;
							}
							else
							{
								encvy = 7.171875f;
							}
						}
						if (ena[2] <= 0)
						{
							// 1回目か
							if (ena[1] == 0)
							{
								// クリ
								ena[1] = 1.0f; ena[2] = 16.0f;
							}
							else
							{
								ena[1] = 2.0f; ena[2] = 56.0f;
								// コウモリ
								enpEB.EnemyBorn(-1, 66, enx, eny,
									gameObject, new float[] { -1.0f, 0.0f, 0.0f });
							}
						}
					}
					break;
				case 1: // クリ
					ena[2]--;
					// At tick 1 of the 16-tick phase 1 the boss dashes at 4.75 toward the player.
					if (ena[2] == 1)
					{
						soundM.sePlay(30, 0.375f * Title_ButtonCtrl.sevol);
						encvx = Mathf.Sign(myMC.GetPos().x - enx) * 4.75f;
					}
					// Phase 1 ends only once the timer is out and encvx is 0 again, so it waits
					// for the dash to be stopped by collision.
					if (ena[2] <= 0 && encvx == 0.0f)
					{
						ena[1] = 2.0f; ena[2] = 56.0f;
						enpEB.EnemyBorn(-1, 28, enx, eny,
							gameObject, new float[] { 2.0f, -1.0f });
					}
					break;
				case 2: // クリから羽ばたき
					ena[2]--;
					if (ena[2] == 44)
					{
						soundM.sePlay(29, 0.375f * Title_ButtonCtrl.sevol);
						enpEB.EnemyBorn(-1, 28,
							enx + 10 * Mathf.Sign(myMC.GetPos().x - enx), eny + 4,
							null, new float[] { Mathf.Sign(myMC.GetPos().x - enx) * 2.0f, 1.0f });
					}
					if (ena[2] <= 0)
					{
						// Random.Range(2, 5) with ints yields 2..4, so the next phase 0 lasts 31,
						// 46 or 61 grounded ticks, i.e. two to four hops.
						ena[1] = 0.0f; ena[2] = Random.Range(2, 5) * 15 + 1;
					}
					break;
			}
			// This boss uses stronger gravity, 0.28125 per tick, with a cap of 5.0625.
			encvy -= 0.09375f * 3.0f;
			if (encvy < -1.6875f * 3.0f)
			{
				encvy = -1.6875f * 3.0f;
			}
			OffsetLift(encvy == -0.09375f * 3.0f);
			envx += encvx; envy += encvy;
			if (ena[1] == 1.0f)
			{
				// While dashing, collision is run with id enn + 100 instead of enn.
				SHB.SpHitBG(enn + 100,
					enx, eny, envx, envy, encvx, encvy,
					enlift, enbv,
					px, py, w, h,
					bghx, bghy);
				enx = SHB.ret_x; eny = SHB.ret_y;
				encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;
				enlift = SHB.ret_lift; enbv = SHB.ret_bv;
			}
			else
			{
				SHB.SpHitBG(enn,
					enx, eny, envx, envy, encvx, encvy,
					enlift, enbv,
					px, py, w, h,
					bghx, bghy);
				enx = SHB.ret_x; eny = SHB.ret_y;
				encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;
				enlift = SHB.ret_lift; enbv = SHB.ret_bv;
			}
		}
		// やられたら湖に消えていく
		else
		{
			DeadBoss();
		}
	}

	// ナメクジ
	private void Boss_3()
	{
		if (ent == 0)
		{
			if (Game_WarpJudge.stage == 72)
			{
				enlife = 48;
			}
			else
			{
				enlife = 32;
			}
			bgWJ.OnBoss(gameObject, enlife, enlife);
			ena[1] = 0.0f; ena[2] = 16.0f;
			encvx = 0.0f; encvy = 0.0f;
		}

		envx = 0.0f; envy = 0.0f;
		// 画像
		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // ジャンプ前
				case 1: // 上に上昇中
				case 3: // ジャンプまで
					if (encvy == 0.0f)
					{
						anic = 3;
					}
					else
					{
						anic = 4;
					}
					break;
				case 2: // 斜め飛ばし
					if (ena[2] > 64)
					{
						anic = 5;
					}
					else if (ena[2] > 59)
					{
						anic = 6;
					}
					else if (ena[2] > 54)
					{
						anic = 5;
					}
					else if (ena[2] > 49)
					{
						anic = 6;
					}
					else if (ena[2] > 44)
					{
						anic = 5;
					}
					else if (ena[2] > 39)
					{
						anic = 6;
					}
					else if (ena[2] > 20)
					{
						anic = 5;
					}
					else
					{
						anic = 0;
					}
					break;
				case 4: // 縦飛ばし
					if (ena[2] > 44)
					{
						anic = 5;
					}
					else if (ena[2] > 39)
					{
						anic = 6;
					}
					else if (ena[2] > 20)
					{
						anic = 5;
					}
					else
					{
						anic = 0;
					}
					break;
			}
			enSR.sprite = Chr[anic];
			if (encvx == 0.0f)
			{
				enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1.0f;
			}
			else
			{
				enSR.flipX = encvx < 0.0f;
			}
			enSR.flipY = false;
		}
		// やられた画像
		else
		{
			anic = 7;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0.0f;
			enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // ジャンプ前
					if (encvy == 0)
					{
						ena[2]--;
						// Phase 0 waits 16 grounded ticks, then hops with 1.96875.
						if (ena[2] == 1)
						{
							soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
							encvy = 1.96875f;
						}
					}
					else if (encvy == -0.09375f)
					{
						// After 11 gravity steps the hop speed reaches exactly -0.09375; hits are
						// turned off, which also makes movement skip SpHitBG below, so the boss
						// falls through the floor.
						enhitb = false;
					}
					else if (eny <= -120.0f)
					{
						// Once below y -120 it reappears 96 units left or right of the player at
						// random, clamped to x 48..360, and rises with 8.53125.
						soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
						// 上に上昇中へ
						ena[1] = 1.0f; ena[2] = 0;
						if (Random.Range(0, 2) == 0)
						{
							enx = myMC.GetPos().x - 96.0f;
						}
						else
						{
							enx = myMC.GetPos().x + 96.0f;
						}
						enx = Mathf.Min(Mathf.Max(48, enx), 360.0f);
						eny = -120.0f;
						encvy = 8.53125f;
					}
					break;
				case 1: // 上に上昇中
					if (encvy == 0)
					{
						ena[1] = 2.0f; ena[2] = 76.0f;
					}
					else if (encvy == -0.09375f)
					{
						// After 46 steps the rise reaches -0.09375, turning collision back on;
						// phase 2 starts when SpHitBG later leaves encvy at 0 on landing.
						enhitb = true;
					}
					break;
				case 2: // 斜め飛ばし
					ena[2]--;
					// Three shots of type 68 at 64, 54 and 44; the frame alternates 5 and 6 in
					// five-tick windows after each shot.
					if (ena[2] == 64
						|| ena[2] == 54
						|| ena[2] == 44)
					{
						soundM.sePlay(40, 0.375f * Title_ButtonCtrl.sevol);
						enpEB.EnemyBorn(-1, 68,
							enx + 10 * Mathf.Sign(myMC.GetPos().x - enx), eny + 14,
							null, new float[] { 1.0f, 16.0f / 24.0f * 6.0f });
					}
					if (ena[2] <= 0)
					{
						// ジャンプまでへ
						ena[1] = 3.0f; ena[2] = 61.0f;
					}
					break;
				case 3: // ジャンプまで
					if (encvy == 0.0f)
					{
						ena[2]--;
						encvx = 0.0f;
						// From 61, grounded hops at 31 and 1 toward the player.
						if (ena[2] % 30 == 1)
						{
							soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
							// 普通のジャンプ
							encvx = Mathf.Sign(myMC.GetPos().x - enx) * 0.75f;
							encvy = 2.90625f;
						}
						if (ena[2] <= 0)
						{
							// 縦飛ばしへ
							ena[1] = 4.0f; ena[2] = 56.0f;
						}
					}
					break;
				case 4: // 縦飛ばし
					ena[2]--;
					// 真ん中
					if (ena[2] == 44)
					{
						soundM.sePlay(40, 0.375f * Title_ButtonCtrl.sevol);
						// A single type-63 shot at 44; its second parameter is 0 when the player
						// is right and 24 when left.
						enpEB.EnemyBorn(-1, 63,
							enx + 10 * Mathf.Sign(myMC.GetPos().x - enx), eny + 14,
							null, new float[] { 1.0f, (-Mathf.Sign(myMC.GetPos().x - enx) + 1.0f) * 12.0f, 6.0f });
					}
					if (ena[2] <= 0)
					{
						// ジャンプ前へ
						ena[1] = 0.0f; ena[2] = 16.0f;
					}
					break;
			}
			encvy -= 0.1875f;
			if (encvy < -3.375f)
			{
				encvy = -3.375f;
			}
			if (enhitb)
			{
				OffsetLift(encvy == -0.1875f);
				envx += encvx; envy += encvy;
				SHB.SpHitBG(enn,
					enx, eny, envx, envy, encvx, encvy,
					enlift, enbv,
					px, py, w, h,
					bghx, bghy);
				enx = SHB.ret_x; eny = SHB.ret_y;
				encvx = SHB.ret_cvx; encvy = SHB.ret_cvy;
				enlift = SHB.ret_lift; enbv = SHB.ret_bv;
			}
			else
			{
				// Without collision the boss moves by raw velocity with nothing to stop it.
				envx += encvx; envy += encvy;
				enx += envx; eny += envy;
			}
		}
		// やられたら湖に消えていく
		else
		{
			DeadBoss();
		}
	}

	// シャチ
	private void Boss_4()
	{
		int i;
		float angle = 0.0f;

		if (ent == 0)
		{
			if (Game_WarpJudge.stage == 72)
			{
				enlife = 48;
			}
			else
			{
				enlife = 32;
			}
			bgWJ.OnBoss(gameObject, enlife, enlife);
			ena[1] = 0.0f; ena[2] = 121.0f;
			encvx = 0.0f; encvy = 0.0f;
		}

		envx = 0.0f; envy = 0.0f;
		// 画像
		if (!endie)
		{
			// 泡頻度
			anit[0]--;
			// anit[0] counts down to -1 and then reloads with 180..299, so frame 1 in phase 0
			// shows for the three ticks when it is 0, 1 or 2.
			if (anit[0] < 0)
			{
				anit[0] = Random.Range(180, 300);
			}

			switch ((int)ena[1])
			{
				case 0: // ジャマ
					if (anit[0] < 3)
					{
						anic = 1;
					}
					else
					{
						anic = 0;
					}
					break;
				case 1: // フラフープ
					if (ena[2] > 61)
					{
						anic = 3;
					}
					else
					{
						anic = 4;
					}
					break;
				case 2: // 雨
					if (ena[2] > 24)
					{
						anic = 4;
					}
					else
					{
						anic = 3;
					}
					break;
				case 3: // 泡大
				case 4: // 泡小
					anic = 5;
					break;
			}
			enSR.sprite = Chr[anic];
			// Phase 3 is always drawn flipped and phase 4 never, regardless of velocity.
			if (ena[1] == 3.0f)
			{
				enSR.flipX = true;
			}
			else if (ena[1] == 4.0f)
			{
				enSR.flipX = false;
			}
			else if (encvx == 0.0f)
			{
				enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1.0f;
			}
			else
			{
				enSR.flipX = encvx < 0.0f;
			}
			enSR.flipY = false;
		}
		// やられた画像
		else
		{
			anic = 6;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0.0f;
			enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // ジャマ
					ena[2]--;

					// 横から狙う
					if (Mathf.Abs(myMC.GetPos().x - enx) >= 24)
					{
						// Beyond 24 units away, speed steers toward the player by 1/16 per tick,
						// capped at 3; within 24 it keeps its current speed.
						encvx = Mathf.Min(Mathf.Max(-3.0f,
							encvx + Mathf.Sign(myMC.GetPos().x - enx) / 16.0f), 3.0f);
					}
					if (ena[2] <= 0)
					{
						// Of the four outcomes, 0 picks phase 1, 2 picks phase 2, and 1 or 3 pick
						// a sideways loop, toward the player's side (phase 4 if right).
						switch (Random.Range(0, 4))
						{
							case 0:
								soundM.sePlay(41, 0.375f * Title_ButtonCtrl.sevol);
								// フラフープ
								ena[1] = 1.0f; ena[2] = 101.0f;
								break;
							case 2:
								// 雨
								ena[1] = 2.0f; ena[2] = 36.0f;
								break;
							default:
								// 横泡
								if (Mathf.Sign(myMC.GetPos().x - enx) == 1.0f)
								{
									ena[1] = 4.0f;
								}
								else
								{
									ena[1] = 3.0f;
								}
								ena[2] = 26.0f;
								encvx = 0.0f; encvy = 0.0f;
								break;
						}
					}
					break;
				case 1: // フラフープ
					ena[2]--;

					// 横から狙う
					if (Mathf.Abs(myMC.GetPos().x - enx) >= 24)
					{
						encvx = Mathf.Min(Mathf.Max(-2.25f,
							encvx + Mathf.Sign(myMC.GetPos().x - enx) / 16.0f), 2.25f);
					}
					// From 101, type-74 spawns occur at 96, 91, ..., 66, seven in all, at random
					// offsets of -16..15 in x and -8..7 in y.
					if (ena[2] > 61
						&& (ena[2] - 61) % 5 == 0)
					{
						enpEB.EnemyBorn(-1, 74,
							enx + Random.Range(-16, 16), eny + 14 + Random.Range(-8, 8),
							null, new float[] { 4.0f });
					}
					// 本体
					if (ena[2] == 61)
					{
						soundM.sePlay(42, 0.375f * Title_ButtonCtrl.sevol);
						// At 61 a type-69 attack is spawned just below the boss with this object
						// and {-1}.
						enpEB.EnemyBorn(-1, 69,
							enx, eny - 14,
							gameObject, new float[] { -1.0f });
					}

					if (ena[2] <= 0)
					{
						// Phase 0 is then given 61, 91, 121 or 151 ticks.
						ena[1] = 0.0f; ena[2] = Random.Range(0, 4) * 30 + 61;
					}
					break;
				case 2: // 雨
					ena[2]--;

					// 横から狙う
					if (Mathf.Abs(myMC.GetPos().x - enx) >= 24)
					{
						encvx = Mathf.Min(Mathf.Max(-3.0f,
							encvx + Mathf.Sign(myMC.GetPos().x - enx) / 16.0f), 3.0f);
					}

					if (ena[2] == 24)
					{
						soundM.sePlay(28, 0.375f * Title_ButtonCtrl.sevol);
						// 三つの泡
						for (i = 0; i < 3; i++)
						{
							// Three type-65 bubbles with second parameter -0.75, 0 and 0.75.
							enpEB.EnemyBorn(-1, 65, enx, eny - 14,
								null, new float[] { 0.0f, (i - 1) * 0.75f, 24.0f });
						}
					}
					if (ena[2] <= 0)
					{
						ena[1] = 0.0f; ena[2] = Random.Range(0, 4) * 30 + 61;
					}
					break;
				case 3: // 泡大
				case 4: // 泡小
					ena[2]--;
					// 移動
					if (ena[2] > 1)
					{
						// The angle runs from 2π (ena[2] = 25) down to π/12 (ena[2] = 2) in steps
						// of π/12, so the velocity traces one full circle: at 25 it is (±1, 0), at
						// 19 (0, 1), at 13 (∓1, 0), at 7 (0, -1); ena[1] - 3.5 makes phase 4 go
						// positive and phase 3 negative in x.
						angle = (ena[2] - 1) / 12.0f * Mathf.PI;
						encvx = Mathf.Cos(angle) * 1.0f * Mathf.Sign(ena[1] - 3.5f);
						encvy = Mathf.Sin(angle) * -1.0f;
					}
					// 着弾
					else if (ena[2] > 0)
					{
						soundM.sePlay(30, 0.375f * Title_ButtonCtrl.sevol);
						// On the last loop tick it drops with -6 and a random x speed of 0 to 2.5
						// in steps of 0.5 toward the same side.
						encvx = Random.Range(0, 6) * 0.5f * Mathf.Sign(ena[1] - 3.5f);
						encvy = -6.0f;
					}
					// 落ちて次へ
					else
					{
						// Afterwards encvy grows by 0.125 per tick until eny passes (fldh - 1.5) *
						// 24, where the boss is snapped to that height and returns to phase 0,
						// moving 1.5 against its flip.
						encvy += 0.125f;
						if (eny > (Game_StageInit.fldh - 1.5f) * 24)
						{
							ena[1] = 0.0f; ena[2] = Random.Range(0, 4) * 30 + 61;
							eny = (Game_StageInit.fldh - 1.5f) * 24;
							if (enSR.flipX)
							{
								encvx = -1.5f;
							}
							else
							{
								encvx = 1.5f;
							}
							encvy = 0;
						}
					}
					break;
			}
			// This boss skips SpHitBG and gravity; y is applied directly and only x is limited.
			envx += encvx; envy += encvy;
			eny += envy;
			// With integer division the margin is 24 / 2 + ((24 / 3) / 3) * 2 = 12 + 2 * 2 = 16,
			// so x stays within 16 .. fldw * 24 - 16.
			enx = Mathf.Min(Mathf.Max(24 / 2 + 24 / 3
				/ 3 * 2, enx + envx),
				Game_StageInit.fldw * 24 - 24 / 2 - 24 / 3
				/ 3 * 2);
		}
		// やられたら大きくなって爆発
		else
		{
			DeadBoss();
		}
	}
}
