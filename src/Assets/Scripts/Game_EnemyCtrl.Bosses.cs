/*
 * Implements four boss behaviours as frame steps of the enemy controller, each a small state
 * machine kept in ena[1] (current move) and ena[2] (frame countdown). On the frame where ent is
 * zero, a boss sets its life and reports it through bgWJ.OnBoss. Every call then picks a sprite
 * and facing from the state and advances that state. Boss_5, Boss_6 and Boss_8 apply gravity and
 * pass the frame's motion to SHB.SpHitBG, copying its ret_ fields back. Boss_7 has no gravity or
 * collision pass and moves by teleporting. Once endie is set, each shows a fixed death frame and
 * calls DeadBoss instead.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
	/// <summary>
	/// Jumping boss: states 0 to 3 wait on the ground and then jump, with higher states making
	/// lower jumps, and state 4 stands still and fires a burst.
	/// </summary>
	void Boss_5 ()
	{
		int i, j, k = 0;

		// Runs only while ent is zero; stage 72 gives 48 life instead of 32, and the countdown of
		// 11 makes the first jump come after 10 grounded frames.
		if (ent == 0)
		{
			if (Game_WarpJudge.stage == 72) enlife = 48;
			else enlife = 32;
			bgWJ.OnBoss (this.gameObject, enlife, enlife);
			ena[1] = 0.0f;
			ena[2] = 11.0f;
			encvx = 0.0f;
			encvy = 0.0f;
		}
		envx = 0.0f;
		envy = 0.0f;

		if (!endie)
		{
			switch ((int)ena[1])
			{
			case 0 :
			case 1 :
			case 2 :
			case 3 :
				if (encvy == 0.0f) anic = 3;
				else anic = 4;
				break;
			case 4 :
				if (ena[2] > 44.0f) anic = 5;
				else if (ena[2] > 20.0f) anic = 6;
				else anic = 0;
				break;
			}

			enSR.sprite = Chr[anic];
			// With no horizontal speed the sprite faces the player; while moving, it faces the
			// direction of travel.
			if (encvx == 0.0f) enSR.flipX = Mathf.Sign (myMC.GetPos ().x - enx) == -1.0f;
			else enSR.flipX = encvx < 0.0f;
			enSR.flipY = false;
		}
		else
		{
			// The death frame faces the opposite way to the one the sprite would face while
			// moving.
			anic = 7;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0.0f;
			enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
			case 0 :
			case 1 :
			case 2 :
			case 3 :
				if (encvy == 0.0f)
				{
					// The countdown only runs while encvy is zero after the collision pass.
					// Gravity is subtracted every frame, so that zero can only come from SpHitBG,
					// and the timer holds while airborne.
					ena[2]--;
					encvx = 0.0f;
					if (ena[2] == 1.0f)
					{
						soundM.sePlay (26, 0.375f * Title_ButtonCtrl.sevol);
						// Sets the half-length of the jump in frames from the state: state 0 gives
						// 30, state 1 gives 25, state 2 gives 20 and state 3 gives 10.
						switch ((int)ena[1])
						{
						default : k = 30; break;
						case 1 : k = 25; break;
						case 2 : k = 20; break;
						case 3 : k = 10; break;
						}
						if (enx < myMC.GetPos ().x)
						{
							// The player is to the right. Near the left edge (x below 108) the
							// boss lands in a random column past the player; otherwise it lands
							// short of the player, in a column from 2 up to two short of the
							// player's column.
							if (myMC.GetPos ().x < 108.0f)
							{
								// Random.Range with ints excludes its upper bound, so the column
								// runs from two past the player to fldw - 2; the column times 24
								// minus enx is the distance to cover.
								encvx = ((Random.Range (Mathf.RoundToInt (myMC.GetPos ().x / 24.0f) + 2, Game_StageInit.fldw - 1)) * 24.0f - enx) / 81.0f;
								// 7.59375 is 40.5 times the 0.1875 gravity, the same formula as
								// below with k = 40, so the fixed divisor 81 equals 2 * 40 + 1.
								encvy = 7.59375f;
							}
							else
							{
								encvx = ((Random.Range (2, Mathf.RoundToInt (myMC.GetPos ().x / 24.0f) - 1)) * 24.0f - enx) / (k * 2.0f + 1.0f);
								// A launch speed of (k + 0.5) * 0.1875 goes with 2k + 1 flight
								// frames. For state 1 (k = 25) that is 4.78125 up and the distance
								// spread over 51 frames.
								encvy = (k + 0.5f) * 0.1875f;
							}
						}
						else
						{
							if ((Game_StageInit.fldw - 4.5f) * 24.0f <= myMC.GetPos ().x)
							{
								encvx = ((Random.Range (2, Mathf.RoundToInt (myMC.GetPos ().x / 24.0f) - 1)) * 24.0f - enx) / 81.0f;
								encvy = 7.59375f;
							}
							else
							{
								encvx = ((Random.Range (Mathf.RoundToInt (myMC.GetPos ().x / 24.0f) + 2, Game_StageInit.fldw - 1)) * 24.0f - enx) / (k * 2.0f + 1.0f);
								encvy = (k + 0.5f) * 0.1875f;
							}
						}
					}
					// Only reached on the first grounded frame after landing, because the jump
					// fired at 1 and the next decrement reaches 0 there.
					if (ena[2] <= 0.0f)
					{
						if (ena[1] == 3.0f)
						{
							// State 3 is the only way into the attack: 68 frames, with a shot at
							// 44 and the sprite returning to frame 0 for the last 20.
							ena[1] = 4.0f;
							ena[2] = 68.0f;
							enpEB.EnemyBorn (-1, 70, enx, eny, this.gameObject, new float[] {-1.0f, 0.0f, 0.0f});
						}
						else
						{
							// Range(0, 5) gives 0 to 4 and the Min folds 4 into 3, so state 3 (and
							// the attack after it) comes up 2 times in 5.
							ena[1] = Mathf.Min (Random.Range (0, 5), 3);
							ena[2] = 5.0f;
						}
					}
				}
				break;
			case 4 :
				ena[2]--;
				if (ena[2] == 44.0f)
				{
					soundM.sePlay (40, 0.375f * Title_ButtonCtrl.sevol);
					// Converts the angle from the muzzle, 10 px toward the player and 4 px down,
					// into one of 48 steps of 7.5 degrees. For example, a target straight down
					// gives -12, wrapped to 36.
					j = Mathf.RoundToInt (Mathf.Atan2 (myMC.GetPos ().y - eny - 4.0f, myMC.GetPos ().x - enx + 10.0f * Mathf.Sign (myMC.GetPos ().x - enx)) / Mathf.PI * 24.0f);
					if (j < 0) j += 48;
					// Six projectiles share direction j and differ only in the third value, 1.0 to
					// 4.75 in steps of 0.75.
					for (i = 0; i < 6; i++) enpEB.EnemyBorn (-1, 70, enx + 10.0f * Mathf.Sign (myMC.GetPos ().x - enx), eny - 4.0f, null, new float[] {0.0f, j, i * 0.75f + 1.0f});
				}
				if (ena[2] <= 0.0f)
				{
					ena[1] = Mathf.Min (Random.Range (0, 5), 3);
					ena[2] = 5.0f;
				}
				break;
			}
			encvy -= 0.1875f;
			// Caps the fall speed at -3.375, which is 18 gravity steps.
			if (encvy < -3.375f) encvy = -3.375f;

			// Passes true only when encvy was exactly zero before gravity, which is the resting
			// case.
			OffsetLift (encvy == -0.1875f);

			envx += encvx;
			envy += encvy;

			// SpHitBG reports through its ret_ fields; all six must be copied back before the next
			// frame builds on them.
			SHB.SpHitBG (enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
			enx = SHB.ret_x;
			eny = SHB.ret_y;
			encvx = SHB.ret_cvx;
			encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift;
			enbv = SHB.ret_bv;
		}
		else DeadBoss ();
	}

	/// <summary>
	/// Wall-hopping boss that starts at the right wall, crosses the field in three, two or one
	/// jumps, or dashes, and shoots from the wall in states 6 and 7.
	/// </summary>
	void Boss_6 ()
	{
		if (ent == 0)
		{
			if (Game_WarpJudge.stage == 72) enlife = 48;
			else enlife = 32;
			bgWJ.OnBoss (this.gameObject, enlife, enlife);
			ena[1] = 6.0f;
			ena[2] = 20.0f;
			// Sets column fldw - 2 times 24; the other wall position used throughout is x = 48,
			// column 2.
			enx = (Game_StageInit.fldw - 2) * 24.0f;
			encvx = 0.0f;
			encvy = 0.0f;
		}
		envx = 0.0f;
		envy = 0.0f;

		if (!endie)
		{
			// anit[0] cycles 0 to 11, so in state 5 the sprite switches between frames 2 and 3
			// every 6 frames.
			anit[0] = (anit[0] + 1) % 12;
			switch ((int)ena[1])
			{
			case 0 :
			case 1 :
			case 2 :
			case 3 :
			case 4 :
				if (encvy == 0.0f) anic = 4;
				else anic = 5;
				break;
			case 5 :
				anic = anit[0] / 6 + 2;
				break;
			case 6 :
				if (ena[2] > 84.0f) anic = 6;
				else if (ena[2] > 79.0f) anic = 7;
				else if (ena[2] > 74.0f) anic = 6;
				else if (ena[2] > 69.0f) anic = 7;
				else if (ena[2] > 64.0f) anic = 6;
				else if (ena[2] > 59.0f) anic = 7;
				else if (ena[2] > 54.0f) anic = 6;
				else if (ena[2] > 49.0f) anic = 7;
				else if (ena[2] > 44.0f) anic = 6;
				else if (ena[2] > 20.0f) anic = 7;
				else anic = 0;
				break;
			case 7 :
				if (ena[2] > 44.0f) anic = 6;
				else if (ena[2] > 20.0f) anic = 7;
				else anic = 0;
				break;
			}

			enSR.sprite = Chr[anic];
			// The hop states use a fixed facing: even states (0 and 2) move left and odd ones
			// right.
			if (ena[1] == 0.0f || ena[1] == 2.0f) enSR.flipX = true;
			else if (ena[1] == 1.0f || ena[1] == 3.0f) enSR.flipX = false;
			else
			{
				if (encvx == 0.0f) enSR.flipX = Mathf.Sign (myMC.GetPos ().x - enx) == -1.0f;
				else enSR.flipX = encvx < 0.0f;
			}
			enSR.flipY = false;
		}
		else
		{
			anic = 8;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0.0f;
			enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
			case 0 :
			case 1 :
				if (encvy == 0.0f)
				{
					ena[2]--;
					encvx = 0.0f;
					// Starting from 46, a jump happens when the grounded countdown hits 31, 16 and
					// 1, which makes three jumps; from 31 it makes two, and from 16 one.
					if (ena[2] % 15.0f == 1.0f)
					{
						soundM.sePlay (26, 0.375f * Title_ButtonCtrl.sevol);
						// 5.71875 is 30.5 gravity steps, so each hop lasts 61 frames and covers
						// (fldw - 4) * 8. Three hops add up to (fldw - 4) * 24, the gap between x
						// = 48 and (fldw - 2) * 24. Sign(ena[1] - 0.5) is -1 for state 0 and +1
						// for state 1.
						encvx = (Game_StageInit.fldw - 4) * 8.0f * Mathf.Sign (ena[1] - 0.5f) / 61.0f;
						encvy = 5.71875f;
					}
					if (ena[2] <= 0.0f)
					{
						ena[1] = 6.0f;
						ena[2] = 96.0f;
						// Snaps to whichever wall column is on the same side of the midpoint fldw
						// * 12, removing any drift from the hops.
						if (enx < Game_StageInit.fldw * 12.0f) enx = 48.0f;
						else enx = (Game_StageInit.fldw - 2) * 24.0f;
						enpEB.EnemyBorn (-1, 71, enx, eny, this.gameObject, new float[] {1.0f, -1.0f, 0.0f, 0.0f});
					}
				}
				break;
			case 2 :
			case 3 :
				if (encvy == 0.0f)
				{
					ena[2]--;
					encvx = 0.0f;
					if (ena[2] % 15.0f == 1.0f)
					{
						soundM.sePlay (26, 0.375f * Title_ButtonCtrl.sevol);
						// 6.65625 is 35.5 gravity steps, giving 71 frames per hop; two hops of
						// (fldw - 4) * 12 again cover the full wall-to-wall gap.
						encvx = (Game_StageInit.fldw - 4) * 12.0f * Mathf.Sign (ena[1] - 2.5f) / 71.0f;
						encvy = 6.65625f;
					}
					if (ena[2] <= 0.0f)
					{
						ena[1] = 6.0f;
						ena[2] = 96.0f;
						if (enx < Game_StageInit.fldw * 12.0f) enx = 48.0f;
						else enx = (Game_StageInit.fldw - 2) * 24.0f;
						enpEB.EnemyBorn (-1, 71, enx, eny, this.gameObject, new float[] {1.0f, -1.0f, 0.0f, 0.0f});
					}
				}
				break;
			case 4 :
				if (encvy == 0.0f)
				{
					ena[2]--;
					encvx = 0.0f;
					if (ena[2] % 15.0f == 1.0f)
					{
						soundM.sePlay (26, 0.375f * Title_ButtonCtrl.sevol);
						// A single 81-frame jump (7.59375 = 40.5 steps) aimed straight at the
						// opposite wall column.
						if (enx < Game_StageInit.fldw * 12.0f) encvx = ((Game_StageInit.fldw - 2) * 24.0f - enx) / 81.0f;
						else encvx = (48.0f - enx) / 81.0f;
						encvy = 7.59375f;
					}
					if (ena[2] <= 0.0f)
					{
						ena[1] = 7.0f;
						ena[2] = 56.0f;
						if (enx < Game_StageInit.fldw * 12.0f) enx = 48.0f;
						else enx = (Game_StageInit.fldw - 2) * 24.0f;
						enpEB.EnemyBorn (-1, 71, enx, eny, this.gameObject, new float[] {2.0f, -1.0f, 0.0f, 0.0f});
					}
				}
				break;
			case 5 :
				// Dashing continues until the collision pass leaves enx at or past a wall column;
				// the boss is then clamped there and starts the state 7 shot.
				if (enx <= 48.0f)
				{
					ena[1] = 7.0f;
					ena[2] = 56.0f;
					enx = 48.0f;
					encvx = 0.0f;
					enpEB.EnemyBorn (-1, 71, enx, eny, this.gameObject, new float[] {2.0f, -1.0f, 0.0f, 0.0f});
				}
				else if ((Game_StageInit.fldw - 2) * 24.0f <= enx)
				{
					ena[1] = 7.0f;
					ena[2] = 56.0f;
					enx = (Game_StageInit.fldw - 2) * 24.0f;
					encvx = 0.0f;
					enpEB.EnemyBorn (-1, 71, enx, eny, this.gameObject, new float[] {2.0f, -1.0f, 0.0f, 0.0f});
				}
				break;
			case 6 :
				ena[2]--;
				// Five shots, 10 frames apart, aimed toward the player's side; the spawns at 79 to
				// 49 interleave between them.
				if (ena[2] == 84.0f || ena[2] == 74.0f || ena[2] == 64.0f || ena[2] == 54.0f || ena[2] == 44.0f)
				{
					soundM.sePlay (28, 0.375f * Title_ButtonCtrl.sevol);
					enpEB.EnemyBorn (-1, 71, enx + 10.0f * Mathf.Sign (myMC.GetPos ().x - enx), eny - 4.0f, null, new float[] {1.0f, 0.0f, (myMC.GetPos ().x - enx + 10.0f * Mathf.Sign (myMC.GetPos ().x - enx)) / 41.0f, 20.0f});
				}
				if (ena[2] == 79.0f || ena[2] == 69.0f || ena[2] == 59.0f || ena[2] == 49.0f)
				{
					enpEB.EnemyBorn (-1, 71, enx, eny, this.gameObject, new float[] {1.0f, -1.0f, 0.0f, 0.0f});
				}
				if (ena[2] <= 0.0f)
				{
					// States 0 to 3 take the boss to the opposite wall. enx < fldw * 12 means the
					// left half, which selects the rightward variant.
					switch (Random.Range (0, 4))
					{
					case 0 :
						if (enx < Game_StageInit.fldw * 12.0f) ena[1] = 1.0f;
						else ena[1] = 0.0f;
						ena[2] = 46.0f;
						break;
					case 1 :
						if (enx < Game_StageInit.fldw * 12.0f) ena[1] = 3.0f;
						else ena[1] = 2.0f;
						ena[2] = 31.0f;
						break;
					case 2 :
						ena[1] = 4.0f;
						ena[2] = 16.0f;
						break;
					case 3 :
						ena[1] = 5.0f;
						ena[2] = 0.0f;
						// Dash at 4.25 toward the midpoint, which is away from the wall the boss
						// stands on.
						encvx = Mathf.Sign (Game_StageInit.fldw * 12.0f - enx) * 4.25f;
						break;
					}
				}
				break;
			case 7 :
				ena[2]--;
				if (ena[2] == 44.0f)
				{
					soundM.sePlay (28, 0.375f * Title_ButtonCtrl.sevol);
					enpEB.EnemyBorn (-1, 71, enx + 10.0f * Mathf.Sign (myMC.GetPos ().x - enx), eny - 4.0f, null, new float[] {2.0f, 0.0f, (myMC.GetPos ().x - enx + 10.0f * Mathf.Sign (myMC.GetPos ().x - enx)) / 41.0f, 20.0f});
				}
				if (ena[2] <= 0.0f)
				{
					switch (Random.Range (0, 4))
					{
					case 0 :
						if (enx < Game_StageInit.fldw * 12.0f) ena[1] = 1.0f;
						else ena[1] = 0.0f;
						ena[2] = 46.0f;
						break;
					case 1 :
						if (enx < Game_StageInit.fldw * 12.0f) ena[1] = 3.0f;
						else ena[1] = 2.0f;
						ena[2] = 31.0f;
						break;
					case 2 :
						ena[1] = 4.0f;
						ena[2] = 16.0f;
						break;
					case 3 :
						ena[1] = 5.0f;
						ena[2] = 0.0f;
						encvx = Mathf.Sign (Game_StageInit.fldw * 12.0f - enx) * 4.25f;
						break;
					}
				}
				break;
			}

			// Unlike the other two walking bosses, the fall speed here is not capped.
			encvy -= 0.1875f;

			OffsetLift (encvy == -0.1875f);

			envx += encvx;
			envy += encvy;

			SHB.SpHitBG (enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
			enx = SHB.ret_x;
			eny = SHB.ret_y;
			encvx = SHB.ret_cvx;
			encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift;
			enbv = SHB.ret_bv;
		}
		else DeadBoss ();
	}

	/// <summary>
	/// Teleporting boss: state 0 fades out and reappears at one of eight fixed spots, and states 1
	/// to 3 fire aimed shots before teleporting again.
	/// </summary>
	void Boss_7 ()
	{
		int k;

		if (ent == 0)
		{
			if (Game_WarpJudge.stage == 72) enlife = 48;
			else enlife = 32;
			bgWJ.OnBoss (this.gameObject, enlife, enlife);
			ena[1] = 1.0f;
			// With a countdown of 1, the first decrement reaches 0 in state 1, so the first frame
			// goes straight into a teleport.
			ena[2] = 1.0f;
			encvx = 0.0f;
			encvy = 0.0f;
		}
		envx = 0.0f;
		envy = 0.0f;

		if (!endie)
		{
			if ((int)ena[1] == 0)
			{
				// The frames rise 5, 6, 7 to 8 and fall back, symmetric around 16, the frame on
				// which the position changes.
				if (ena[2] > 28.0f) anic = 5;
				else if (ena[2] > 24.0f) anic = 6;
				else if (ena[2] > 20.0f) anic = 7;
				else if (ena[2] > 12.0f) anic = 8;
				else if (ena[2] > 8.0f) anic = 7;
				else if (ena[2] > 4.0f) anic = 6;
				else anic = 5;

				// Flips on every other frame while teleporting.
				enSR.flipX = ena[2] % 2.0f == 1.0f;
			}
			else
			{
				// Shows frame 4 from the shot frame (49 mod 90) down to 26, and frame 3 otherwise.
				if (25.0f < ena[2] % 90.0f && ena[2] % 90.0f <= 49.0f) anic = 4;
				else anic = 3;

				enSR.flipX = false;
			}
			enSR.sprite = Chr[anic];
			enSR.flipY = false;
		}
		else
		{
			anic = 9;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0.0f;
			enSR.flipY = false;
		}

		if (!endie)
		{
			// The decrement happens before the state test, unlike the other bosses, so every
			// comparison below sees the value already lowered.
			ena[2]--;
			switch ((int)ena[1])
			{
			case 0 :
				// Spots form two rows (y 44 and 188) of four x positions. Eight cases cover every
				// value of Range(0, 8).
				if (ena[2] == 16.0f)
				{
					switch (Random.Range (0, 8))
					{
					case 0 :
						enx = 84.0f;
						eny = 44.0f;
						break;
					case 1 :
						enx = 156.0f;
						eny = 44.0f;
						break;
					case 2 :
						enx = 252.0f;
						eny = 44.0f;
						break;
					case 3 :
						enx = 324.0f;
						eny = 44.0f;
						break;
					case 4 :
						enx = 84.0f;
						eny = 188.0f;
						break;
					case 5 :
						enx = 156.0f;
						eny = 188.0f;
						break;
					case 6 :
						enx = 252.0f;
						eny = 188.0f;
						break;
					case 7 :
						enx = 324.0f;
						eny = 188.0f;
						break;
					}
				}
				if (ena[2] <= 0.0f)
				{
					ena[1] = Random.Range (0, 3) + 1;
					// The upper row gets 71, 161 or 251 frames, which puts 1, 2 or 3 occurrences
					// of 49 mod 90 and so that many volleys. For example, 161 fires at 139 and 49;
					// the lower row always gets one volley.
					if (eny < 116.0f) ena[2] = (Random.Range (0, 3) + 1) * 90.0f + 1.0f - 20.0f;
					else ena[2] = 71.0f;
					enhitt[0] = 1;
				}
				break;
			case 1 :
				if (ena[2] % 90.0f == 49.0f)
				{
					soundM.sePlay (28, 0.375f * Title_ButtonCtrl.sevol);
					// Same 48-step direction index as Boss_5, measured from 6 px below the boss;
					// negative angles wrap into 24 to 47.
					k = Mathf.RoundToInt (Mathf.Atan2 (myMC.GetPos ().y - eny - 6.0f, myMC.GetPos ().x - enx) / Mathf.PI * 24.0f);
					if (k < 0) k += 48;
					enpEB.EnemyBorn (-1, 63, enx, eny - 6.0f, null, new float[] {2.0f, k, 3.0f});
				}
				if (ena[2] <= 0.0f)
				{
					soundM.sePlay (43, 0.375f * Title_ButtonCtrl.sevol);
					ena[1] = 0.0f;
					ena[2] = 32.0f;
					enhitt[0] = 0;
				}
				break;
			case 2 :
				// Three aimed shots 8 frames apart per volley.
				if (ena[2] % 90.0f == 49.0f || ena[2] % 90.0f == 41.0f || ena[2] % 90.0f == 33.0f)
				{
					soundM.sePlay (28, 0.375f * Title_ButtonCtrl.sevol);
					k = Mathf.RoundToInt (Mathf.Atan2 (myMC.GetPos ().y - eny - 6.0f, myMC.GetPos ().x - enx) / Mathf.PI * 24.0f);
					if (k < 0) k += 48;
					enpEB.EnemyBorn (-1, 63, enx, eny - 6.0f, null, new float[] {0.0f, k, 3.0f});
				}
				if (ena[2] <= 0.0f)
				{
					soundM.sePlay (43, 0.375f * Title_ButtonCtrl.sevol);
					ena[1] = 0.0f;
					ena[2] = 32.0f;
					enhitt[0] = 0;
				}
				break;
			case 3 :
				if (ena[2] % 90.0f == 49.0f)
				{
					soundM.sePlay (28, 0.375f * Title_ButtonCtrl.sevol);
					k = Mathf.RoundToInt (Mathf.Atan2 (myMC.GetPos ().y - eny - 6.0f, myMC.GetPos ().x - enx) / Mathf.PI * 24.0f);
					if (k < 0) k += 48;
					enpEB.EnemyBorn (-1, 63, enx, eny - 6.0f, null, new float[] {0.0f, k, 3.0f});
					// Adds side shots 3 steps (22.5 degrees) either way of the aimed one; the + 45
					// is -3 kept non-negative by the modulo.
					enpEB.EnemyBorn (-1, 63, enx, eny - 6.0f, null, new float[] {0.0f, (k + 3) % 48, 3.0f});
					enpEB.EnemyBorn (-1, 63, enx, eny - 6.0f, null, new float[] {0.0f, (k + 45) % 48, 3.0f});
				}
				if (ena[2] <= 0.0f)
				{
					soundM.sePlay (43, 0.375f * Title_ButtonCtrl.sevol);
					ena[1] = 0.0f;
					ena[2] = 32.0f;
					enhitt[0] = 0;
				}
				break;
			}

			// No gravity or collision pass here; enx and eny change only by these velocity terms
			// and the teleport.
			envx += encvx;
			envy += encvy;

			enx += envx;
			eny += envy;
		}
		else DeadBoss ();
	}

	/// <summary>
	/// Ground boss with walk, run, hop, high jump and dive, a forward ground attack and a low dash;
	/// each finished move draws the next from the same four-way pick.
	/// </summary>
	void Boss_8 ()
	{
		int i;

		if (ent == 0)
		{
			// Life is fixed at 78 on every stage and passed to OnBoss as both values.
			enlife = 78;
			bgWJ.OnBoss (this.gameObject, enlife, 78);
			ena[1] = 0.0f;
			ena[2] = 0.0f;
			// Starts in state 0 walking toward the player at 1.5 per frame.
			encvx = Mathf.Sign (myMC.GetPos ().x - enx) * 1.5f;
			encvy = 0.0f;
		}
		envx = 0.0f;
		envy = 0.0f;

		if (!endie)
		{
			anit[0] = (anit[0] + 1) % 12;
			anit[1] = (anit[1] + 1) % 4;
			switch ((int)ena[1])
			{
			case 0 :
			case 1 :
				anic = anit[0] / 6 + 3;
				break;
			case 2 :
			case 4 :
				if (encvy == 0.0f) anic = 5;
				else anic = 6;
				break;
			case 3 :
				if (ena[2] > 44.0f) anic = anit[1] / 2 + 8;
				else if (ena[2] > 20.0f) anic = 10;
				else anic = 0;
				break;
			case 5 :
				if (encvy == 0.0f) anic = 5;
				else anic = 7;
				break;
			case 6 :
				// anit[1] / 2 is 0 or 1, so this alternates frames 5 and 11. During the dash hold
				// at 17, frames 14 and 15 alternate.
				if (ena[2] > 25.0f) anic = anit[1] / 2 * 6 + 5;
				else if (ena[2] > 21.0f) anic = 12;
				else if (ena[2] > 17.0f) anic = 13;
				else if (ena[2] > 16.0f) anic = anit[1] / 2 + 14;
				else if (ena[2] > 12.0f) anic = 13;
				else if (ena[2] > 8.0f) anic = 12;
				else if (ena[2] > 4.0f) anic = 11;
				else anic = 5;
				break;
			}
			enSR.sprite = Chr[anic];
			// During the attack wind-up (state 3 above 20) the facing is frozen, because the
			// spawns below use flipX for their direction.
			if (ena[1] != 3.0f || ena[2] <= 20.0f)
			{
				if (encvx == 0.0f) enSR.flipX = Mathf.Sign (myMC.GetPos ().x - enx) == -1.0f;
				else enSR.flipX = encvx < 0.0f;
			}
			enSR.flipY = false;
		}
		else
		{
			anic = 16;
			enSR.sprite = Chr[anic];
			enSR.flipX = encvx >= 0.0f;
			enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
			case 0 :
				// Walking ends within 48 px of the player, and a hop follows after 10 grounded
				// frames.
				if (Mathf.Abs (myMC.GetPos ().x - enx) < 48.0f)
				{
					ena[1] = 2.0f;
					ena[2] = 11.0f;
					encvx = 0.0f;
				}
				break;
			case 1 :
				// Running ends the same way but leads into the 88-frame ground attack.
				if (Mathf.Abs (myMC.GetPos ().x - enx) < 48.0f)
				{
					soundM.sePlay (41, 0.375f * Title_ButtonCtrl.sevol);
					ena[1] = 3.0f;
					ena[2] = 88.0f;
					encvx = 0.0f;
				}
				break;
			case 2 :
			case 4 :
				if (encvy == 0.0f)
				{
					ena[2]--;
					encvx = 0.0f;
					if (ena[2] == 1.0f)
					{
						soundM.sePlay (26, 0.375f * Title_ButtonCtrl.sevol);
						if (ena[1] == 2.0f)
						{
							// Aims 96 px beyond the player. 7.171875 is 25.5 steps of the 0.28125
							// gravity, giving 51 frames.
							encvx = (myMC.GetPos ().x - enx + 96.0f * Mathf.Sign (myMC.GetPos ().x - enx)) / 51.0f;
							encvy = 7.171875f;
						}
						else
						{
							encvx = 0.0f;
							// Straight up at 8.578125 (30.5 steps).
							encvy = 8.578125f;
						}
					}
					// Next move: walk, high jump, run or dash, each 1 in 4; the same pick ends
					// states 3, 5 and 6.
					if (ena[2] <= 0.0f)
					{
						switch (Random.Range (0, 4))
						{
						case 0 :
							ena[1] = 0.0f;
							ena[2] = 0.0f;
							encvx = Mathf.Sign (myMC.GetPos ().x - enx) * 1.5f;
							break;
						case 1 :
							ena[1] = 4.0f;
							ena[2] = 11.0f;
							break;
						case 2 :
							ena[1] = 1.0f;
							ena[2] = 0.0f;
							encvx = Mathf.Sign (myMC.GetPos ().x - enx) * 2.0f;
							break;
						case 3 :
							soundM.sePlay (41, 0.375f * Title_ButtonCtrl.sevol);
							ena[1] = 6.0f;
							ena[2] = 49.0f;
							break;
						}
					}
				}
				else if (ena[1] == 4.0f && encvy == -0.140625f)
				{
					// Reached while airborne in state 4. 8.578125 minus 31 steps of 0.28125 gives
					// -0.140625, the frame just past the apex, where the boss dives at the fall
					// cap toward the player over about 26 frames.
					soundM.sePlay (44, 0.375f * Title_ButtonCtrl.sevol);
					ena[1] = 5.0f;
					ena[2] = 21.0f;
					encvx = (myMC.GetPos ().x - enx) / 26.0f;
					encvy = -5.0625f;
				}
				break;
			case 3 :
				ena[2]--;
				if (ena[2] == 44.0f) soundM.sePlay (45, 0.375f * Title_ButtonCtrl.sevol);
				// Five waves, 5 frames apart, each placing three objects 24, 48 and 72 px ahead in
				// the facing direction.
				if (ena[2] == 44.0f || ena[2] == 39.0f || ena[2] == 34.0f || ena[2] == 29.0f || ena[2] == 24.0f)
				{
					for (i = 0; i < 3; i++)
					{
						if (enSR.flipX) enpEB.EnemyBorn (-1, 72, enx - (i * 24.0f + 24.0f), eny - 12.0f, null, new float[] {5.0f});
						else enpEB.EnemyBorn (-1, 72, enx + (i * 24.0f + 24.0f), eny - 12.0f, null, new float[] {5.0f});
					}
				}
				if (ena[2] <= 0.0f)
				{
					switch (Random.Range (0, 4))
					{
					case 0 :
						ena[1] = 0.0f;
						ena[2] = 0.0f;
						encvx = Mathf.Sign (myMC.GetPos ().x - enx) * 1.5f;
						break;
					case 1 :
						ena[1] = 4.0f;
						ena[2] = 11.0f;
						break;
					case 2 :
						ena[1] = 1.0f;
						ena[2] = 0.0f;
						encvx = Mathf.Sign (myMC.GetPos ().x - enx) * 2.0f;
						break;
					case 3 :
						soundM.sePlay (41, 0.375f * Title_ButtonCtrl.sevol);
						ena[1] = 6.0f;
						ena[2] = 49.0f;
						break;
					}
				}
				break;
			case 5 :
				// After the dive lands, waits 21 grounded frames before picking again.
				if (encvy == 0.0f)
				{
					ena[2]--;
					encvx = 0.0f;
					if (ena[2] <= 0.0f)
					{
						switch (Random.Range (0, 4))
						{
						case 0 :
							ena[1] = 0.0f;
							ena[2] = 0.0f;
							encvx = Mathf.Sign (myMC.GetPos ().x - enx) * 1.5f;
							break;
						case 1 :
							ena[1] = 4.0f;
							ena[2] = 11.0f;
							break;
						case 2 :
							ena[1] = 1.0f;
							ena[2] = 0.0f;
							encvx = Mathf.Sign (myMC.GetPos ().x - enx) * 2.0f;
							break;
						case 3 :
							soundM.sePlay (41, 0.375f * Title_ButtonCtrl.sevol);
							ena[1] = 6.0f;
							ena[2] = 49.0f;
							break;
						}
					}
				}
				break;
			case 6 :
				// Holds the count at 17 while dashing; only when the collision pass returns encvx
				// as zero does it restore the 20 by 48 box, set enhitt[1] and resume counting.
				if (ena[2] == 17.0f)
				{
					if (encvx == 0.0f)
					{
						ena[2]--;
						encvx = 0.0f;
						px = 0.0f;
						py = 0.0f;
						w = 20.0f;
						h = 48.0f;
						enBC.offset = new Vector2 (px, py);
						enBC.size = new Vector2 (w, h);
						enhitt[1] = 1;
					}
				}
				else
				{
					ena[2]--;
					if (ena[2] == 17.0f)
					{
						soundM.sePlay (46, 0.375f * Title_ButtonCtrl.sevol);
						// Dash at 5 toward the player with the hit box widened to 56 by 16.
						encvx = Mathf.Sign (myMC.GetPos ().x - enx) * 5.0f;
						px = 0.0f;
						py = 0.0f;
						w = 56.0f;
						h = 16.0f;
						enBC.offset = new Vector2 (px, py);
						enBC.size = new Vector2 (w, h);
						enhitt[1] = 0;
					}
					if (ena[2] <= 0.0f)
					{
						switch (Random.Range (0, 4))
						{
						case 0 :
							ena[1] = 0.0f;
							ena[2] = 0.0f;
							encvx = Mathf.Sign (myMC.GetPos ().x - enx) * 1.5f;
							break;
						case 1 :
							ena[1] = 4.0f;
							ena[2] = 11.0f;
							break;
						case 2 :
							ena[1] = 1.0f;
							ena[2] = 0.0f;
							encvx = Mathf.Sign (myMC.GetPos ().x - enx) * 2.0f;
							break;
						case 3 :
							soundM.sePlay (41, 0.375f * Title_ButtonCtrl.sevol);
							ena[1] = 6.0f;
							ena[2] = 49.0f;
							break;
						}
					}
				}
				break;
			}

			encvy -= 0.28125f;
			if (encvy < -5.0625f) encvy = -5.0625f;

			OffsetLift (encvy == -0.28125f);

			envx += encvx;
			envy += encvy;

			SHB.SpHitBG (enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv, px, py, w, h, bghx, bghy);
			enx = SHB.ret_x;
			eny = SHB.ret_y;
			encvx = SHB.ret_cvx;
			encvy = SHB.ret_cvy;
			enlift = SHB.ret_lift;
			enbv = SHB.ret_bv;
		}
		else DeadBoss ();
	}
}
