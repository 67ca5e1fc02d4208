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
				DestroyEnemy(false);
				return;
			}
			ena[0] = 0.0f;
			// 向き反転リセット
			this.enSR.flipX = false;
		}

		envx = 0.0f; envy = 0.0f;
		// 画像
		switch (this.enn)
		{
			case 34:
				if (this.enp != null && this.enp.GetComponent<Game_MyCtrl>().GetJump() == 1)
				{
					this.anic = 1;
				}
				else
				{
					this.anic = 0;
				}
				break;
			case 36: // プードル
				anit[0]++;
				anit[0] %= 8;
				switch (anit[0] / 2)
				{
					case 0:
						this.anic = 0;
						break;
					case 2:
						this.anic = 2;
						break;
					default:
						this.anic = 1;
						break;
				}
				break;
			default:
				this.anic = 0;
				break;
		}
		this.enSR.sprite = this.Chr[this.anic];
		this.enSR.flipY = false;

		// プレイヤーの上
		if (this.enp == null)
		{
			this.enSR.sortingOrder = 199;
			this.px = 0.0f; this.py = 0.0f; this.w = 20.0f; this.h = 24.0f;
			this.enBC.offset = new Vector2(px, py);
			this.enBC.size = new Vector2(w, h);
			this.enhitb = true;
			switch (this.enn)
			{
				case 33:
				case 34:
					this.encvy -= 0.1875f;
					if (this.encvy < -4.5f)
					{
						this.encvy = -4.5f;
					}
					OffsetLift(this.encvy == -0.1875f);
					this.envx += this.encvx; this.envy += this.encvy;
					SHB.SpHitBG(this.enn,
						this.enx, this.eny, this.envx, this.envy, this.encvx, this.encvy,
						this.enlift, this.enbv,
						this.px, this.py, this.w, this.h,
						this.bghx, this.bghy);
					this.enx = SHB.ret_x; this.eny = SHB.ret_y;
					this.encvx = SHB.ret_cvx; this.encvy = SHB.ret_cvy;
					this.enlift = SHB.ret_lift; this.enbv = SHB.ret_bv;
					break;
				// FIRE
				case 35:
					if (this.eny + this.py <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
					{
						// 溶岩50%深くまでは浮力あり
						if (Game_StageInit.lakeh < 1536 * 2)
						{
							this.encvy = 0;
						}
						else
						{
							this.encvy = -0.1875f;
						}
						OffsetLift(true);
						this.envx += this.encvx; this.envy += this.encvy;
						SHB.SpHitBG(36,
							this.enx, this.eny, this.envx, this.envy, this.encvx, this.encvy,
							this.enlift, this.enbv,
							this.px, this.py, this.w, this.h,
							this.bghx, this.bghy);
						this.enx = SHB.ret_x; this.eny = SHB.ret_y;
						this.encvx = SHB.ret_cvx; this.encvy = SHB.ret_cvy;
						this.enlift = SHB.ret_lift; this.enbv = SHB.ret_bv;
					}
					else
					{
						this.encvy -= 0.1875f;
						if (this.encvy < -4.5f)
						{
							this.encvy = -4.5f;
						}
						OffsetLift(this.encvy == -0.1875f);
						this.envx += this.encvx; this.envy += this.encvy;
						SHB.SpHitBG(33,
							this.enx, this.eny, this.envx, this.envy, this.encvx, this.encvy,
							this.enlift, this.enbv,
							this.px, this.py, this.w, this.h,
							this.bghx, this.bghy);
						this.enx = SHB.ret_x; this.eny = SHB.ret_y;
						this.encvx = SHB.ret_cvx; this.encvy = SHB.ret_cvy;
						this.enlift = SHB.ret_lift; this.enbv = SHB.ret_bv;
					}
					break;
				// プードル
				case 36:
					// 真下にしか動かない
					this.encvy = -0.1875f;

					OffsetLift(this.encvy == -0.1875f);
					this.envx += this.encvx; this.envy += this.encvy;
					SHB.SpHitBG(this.enn,
						this.enx, this.eny, this.envx, this.envy, this.encvx, this.encvy,
						this.enlift, this.enbv,
						this.px, this.py, this.w, this.h,
						this.bghx, this.bghy);
					this.enx = SHB.ret_x; this.eny = SHB.ret_y;
					this.encvx = SHB.ret_cvx; this.encvy = SHB.ret_cvy;
					this.enlift = SHB.ret_lift; this.enbv = SHB.ret_bv;
					break;
				default:
					break;
			}
		}
		// プレイヤーにくっついて動く
		else
		{
			this.enSR.sortingOrder = 203;
			this.px = 0.0f; this.py = 0.0f; this.w = 30.0f; this.h = 34.0f;
			this.enBC.offset = new Vector2(px, py);
			this.enBC.size = new Vector2(w, h);
			this.enhitb = false;
			this.encvx = 0.0f; this.encvy = 0.09375f;
			this.enSR.flipX = this.enp.GetComponent<Game_MyCtrl>().GetHoko() == -1;
			// 攻撃IDをプレイヤーと一緒に
			this.ena[0] = this.enp.GetComponent<Game_MyCtrl>().GetAttackID();
			Vector2 pos = this.enp.GetComponent<Game_MyCtrl>().GetPos();
			// 太郎は乗りにくい
			if (Game_WarpJudge.mychara[this.enp.GetComponent<Game_MyCtrl>().GetID()] == 1)
			{
				this.enx = pos.x; this.eny = pos.y - 10;
			}
			else
			{
				this.enx = pos.x; this.eny = pos.y - 8;
			}
			this.enlift = null; this.enbv = false;
		}
	}

	// アイテム
	private void Item()
	{
		// 設置時
		if (ent == 0)
		{
			// 0ブロック：大砲から射出
			if (this.ena[1] == 20.0f)
			{
				this.encvx = 0.0f; this.encvy = 0.0f;
				this.ena[1] = 1.0f;
			}
			else
			{
				this.encvx = this.ena[1]; this.encvy = 2.296875f;
				this.ena[1] = 0.0f;
			}
			// 向き反転リセット
			this.enSR.flipX = false;
			this.enSR.flipY = false;
		}

		envx = 0.0f; envy = 0.0f;
		// 画像
		if (ena[0] < 2)
		{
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
		this.enSR.sprite = this.Chr[anic];

		// 射出時以外
		if (this.ena[1] == 0.0f)
		{
			if (encvy == 0.0f)
			{
				// 途中で落下
				encvx = 0.0f;
			}
			// センターまで湖
			if (this.eny + this.py <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
			{
				this.encvy -= 0.09375f;
				if (this.encvy < -4.5f)
				{
					this.encvy = -4.5f;
				}
				OffsetLift(this.encvy == -0.09375f);
				this.envx += this.encvx / 2.0f; this.envy += this.encvy / 2.0f;
			}
			else
			{
				this.encvy -= 0.1875f;
				if (this.encvy < -4.5f)
				{
					this.encvy = -4.5f;
				}
				OffsetLift(this.encvy == -0.1875f);
				this.envx += this.encvx; this.envy += this.encvy;
			}
			SHB.SpHitBG(this.enn,
				this.enx, this.eny, this.envx, this.envy, this.encvx, this.encvy,
				this.enlift, this.enbv,
				this.px, this.py, this.w, this.h,
				this.bghx, this.bghy);
			this.enx = SHB.ret_x; this.eny = SHB.ret_y;
			this.encvx = SHB.ret_cvx; this.encvy = SHB.ret_cvy;
			this.enlift = SHB.ret_lift; this.enbv = SHB.ret_bv;
		}
	}

	// ドア
	private void Door()
	{
		// 設置時
		if (ent == 0)
		{
			this.enlife = 5;
		}

		envx = 0.0f; envy = 0.0f;
		// 扉画像
		switch ((int)this.ena[1])
		{
			case 0:
				this.anic = 4;
				break;
			case 1: // チェックポイント
				this.anic = 5;
				break;
			case 2:
				this.anic = Mathf.Max(((int)this.ena[2] - 11) / 5, 0);
				break;
		}
		this.enSR.sprite = this.Chr[this.anic];

		if (this.ena[1] == 2.0f)
		{
			this.ena[2]--;
			if (this.ena[2] <= 0.0f)
			{
				Game_WarpJudge.warpp = new int[] {
					Game_StageInit.fldwp[(int)this.ena[0], 0],
					Game_StageInit.fldwp[(int)this.ena[0], 1],
					Game_StageInit.fldwp[(int)this.ena[0], 2]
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
			this.enSR.sprite = this.Chr[0];
		}

		envx = 0.0f; envy = 0.0f;
	}

	// ゴール
	private void Goal()
	{
		envx = 0.0f; envy = 0.0f;
		// 旗ブロック画像
		this.anic = (int)this.ena[1];
		this.enSR.sprite = this.Chr[this.anic];

		if (this.ena[1] != 0) // 旗が揺れている
		{
			this.ena[2]--;
			if (this.ena[2] <= 0) // 旗が終わり
			{
				this.soundM.bgmPlay(19, 0.25f * Title_ButtonCtrl.bgmvol);
				Game_WarpJudge.gamef = 3;
				Game_WarpJudge.clearc = 265;
				// 旗が左
				Game_WarpJudge.clearrf = this.ena[0] == 0 ? false : true;
			}
		}
	}

	// ボス
	// モリ
	private void Boss_0()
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
			bgWJ.OnBoss(this.gameObject, enlife, enlife);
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
			enSR.sprite = this.Chr[anic];
			if (encvx == 0.0f)
			{
				enSR.flipX = Mathf.Sign(myMC.GetPos().x - this.enx) == -1.0f;
			}
			else
			{
				this.enSR.flipX = encvx < 0.0f;
			}
			this.enSR.flipY = false;
		}
		// やられた画像
		else
		{
			anic = 7;
			enSR.sprite = this.Chr[anic];
			this.enSR.flipX = encvx >= 0.0f;
			this.enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // 飛ぶまで
				case 1:
					if (this.encvy == 0.0f)
					{
						ena[2]--;
						encvx = 0.0f;
						if (ena[2] % 15 == 1)
						{
							if (ena[1] == 0)
							{
								soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
								encvx = Mathf.Sign(myMC.GetPos().x - this.enx) * 1.25f;
								encvy = 5.71875f;
							}
							else
							{
								soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
								encvx = (myMC.GetPos().x - this.enx - Mathf.Sign(myMC.GetPos().x - this.enx) * 60.0f) / 21.0f;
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
								this.enpEB.EnemyBorn(-1, 66, this.enx, this.eny,
									this.gameObject, new float[] { -1.0f, 0.0f, 0.0f });
							}
						}
					}
					break;
				case 2: // 液
					ena[2]--;
					if (ena[2] == 44)
					{
						soundM.sePlay(38, 0.375f * Title_ButtonCtrl.sevol);
						this.enpEB.EnemyBorn(-1, 66,
							this.enx + 10 * Mathf.Sign(myMC.GetPos().x - this.enx), this.eny - 4,
							this.gameObject, new float[] { 0.0f, (-Mathf.Sign(myMC.GetPos().x - this.enx) + 1) * 12.0f, 5.25f });
					}
					if (ena[2] <= 0)
					{
						ena[1] = 0.0f; ena[2] = 31.0f;
					}
					break;
			}
			encvy -= 0.1875f;
			if (encvy < -3.375f)
			{
				encvy = -3.375f;
			}
			OffsetLift(this.encvy == -0.1875f);
			this.envx += this.encvx; this.envy += this.encvy;
			SHB.SpHitBG(this.enn,
				this.enx, this.eny, this.envx, this.envy, this.encvx, this.encvy,
				this.enlift, this.enbv,
				this.px, this.py, this.w, this.h,
				this.bghx, this.bghy);
			this.enx = SHB.ret_x; this.eny = SHB.ret_y;
			this.encvx = SHB.ret_cvx; this.encvy = SHB.ret_cvy;
			this.enlift = SHB.ret_lift; this.enbv = SHB.ret_bv;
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
			bgWJ.OnBoss(this.gameObject, enlife, enlife);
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
			enSR.sprite = this.Chr[anic];
			if (encvx == 0.0f)
			{
				enSR.flipX = Mathf.Sign(myMC.GetPos().x - this.enx) == -1.0f;
			}
			else
			{
				this.enSR.flipX = encvx < 0.0f;
			}
			this.enSR.flipY = false;
		}
		// やられた画像
		else
		{
			anic = 7;
			enSR.sprite = this.Chr[anic];
			this.enSR.flipX = encvx >= 0.0f;
			this.enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // ジャンプ
					if (this.encvy == 0.0f)
					{
						ena[2]--;
						encvx = 0.0f;
						if (ena[2] % 30 == 16)
						{
							soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
							// 普通のジャンプ
							encvx = Mathf.Sign(myMC.GetPos().x - this.enx) * 3.0f;
							encvy = 1.96875f;
						}
						else if (ena[2] % 30 == 1)
						{
							soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
							// 大きくジャンプ
							encvx = Mathf.Sign(myMC.GetPos().x - this.enx) * 0.75f;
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
					if (this.encvy == 0.0f)
					{
						ena[2]--;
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
						soundM.sePlay(39, 0.375f * Title_ButtonCtrl.sevol);
						// 着地で攻撃
						for (int i = 0; i < 4; i++)
						{
							if (Mathf.Sign(myMC.GetPos().x - this.enx) == 1.0f
								&& i == 3)
							{
								continue;
							}
							else if (Mathf.Sign(myMC.GetPos().x - this.enx) == -1.0f
								&& i == 2)
							{
								continue;
							}
							this.enpEB.EnemyBorn(-1, 67, this.enx, this.eny - 4,
								null, new float[] { (float)(i * 12 + 6), 3.5f });
						}
					}
					break;
			}
			encvy -= 0.1875f;
			if (encvy < -3.375f)
			{
				encvy = -3.375f;
			}
			OffsetLift(this.encvy == -0.1875f);
			this.envx += this.encvx; this.envy += this.encvy;
			SHB.SpHitBG(this.enn,
				this.enx, this.eny, this.envx, this.envy, this.encvx, this.encvy,
				this.enlift, this.enbv,
				this.px, this.py, this.w, this.h,
				this.bghx, this.bghy);
			this.enx = SHB.ret_x; this.eny = SHB.ret_y;
			this.encvx = SHB.ret_cvx; this.encvy = SHB.ret_cvy;
			this.enlift = SHB.ret_lift; this.enbv = SHB.ret_bv;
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
			bgWJ.OnBoss(this.gameObject, enlife, enlife);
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
			enSR.sprite = this.Chr[anic];
			if (encvx == 0.0f)
			{
				enSR.flipX = Mathf.Sign(myMC.GetPos().x - this.enx) == -1.0f;
			}
			else
			{
				this.enSR.flipX = encvx < 0.0f;
			}
			this.enSR.flipY = false;
		}
		// やられた画像
		else
		{
			anic = 9;
			enSR.sprite = this.Chr[anic];
			this.enSR.flipX = encvx >= 0.0f;
			this.enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // クリまで羽ばたき
					if (this.encvy == 0.0f)
					{
						ena[2]--;
						encvx = 0.0f;
						if (ena[2] % 15 == 1)
						{
							soundM.sePlay(31, 0.375f * Title_ButtonCtrl.sevol);
							encvx = Mathf.Sign(myMC.GetPos().x - this.enx) * 1.75f;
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
								this.enpEB.EnemyBorn(-1, 66, this.enx, this.eny,
									this.gameObject, new float[] { -1.0f, 0.0f, 0.0f });
							}
						}
					}
					break;
				case 1: // クリ
					ena[2]--;
					if (ena[2] == 1)
					{
						soundM.sePlay(30, 0.375f * Title_ButtonCtrl.sevol);
						encvx = Mathf.Sign(myMC.GetPos().x - this.enx) * 4.75f;
					}
					if (ena[2] <= 0 && encvx == 0.0f)
					{
						ena[1] = 2.0f; ena[2] = 56.0f;
						this.enpEB.EnemyBorn(-1, 28, this.enx, this.eny,
							this.gameObject, new float[] { 2.0f, -1.0f });
					}
					break;
				case 2: // クリから羽ばたき
					ena[2]--;
					if (ena[2] == 44)
					{
						soundM.sePlay(29, 0.375f * Title_ButtonCtrl.sevol);
						this.enpEB.EnemyBorn(-1, 28,
							this.enx + 10 * Mathf.Sign(myMC.GetPos().x - this.enx), this.eny + 4,
							null, new float[] { Mathf.Sign(myMC.GetPos().x - this.enx) * 2.0f, 1.0f });
					}
					if (ena[2] <= 0)
					{
						ena[1] = 0.0f; ena[2] = Random.Range(2, 5) * 15 + 1;
					}
					break;
			}
			encvy -= 0.09375f * 3.0f;
			if (encvy < -1.6875f * 3.0f)
			{
				encvy = -1.6875f * 3.0f;
			}
			OffsetLift(this.encvy == -0.09375f * 3.0f);
			this.envx += this.encvx; this.envy += this.encvy;
			if (ena[1] == 1.0f)
			{
				SHB.SpHitBG(this.enn + 100,
					this.enx, this.eny, this.envx, this.envy, this.encvx, this.encvy,
					this.enlift, this.enbv,
					this.px, this.py, this.w, this.h,
					this.bghx, this.bghy);
				this.enx = SHB.ret_x; this.eny = SHB.ret_y;
				this.encvx = SHB.ret_cvx; this.encvy = SHB.ret_cvy;
				this.enlift = SHB.ret_lift; this.enbv = SHB.ret_bv;
			}
			else
			{
				SHB.SpHitBG(this.enn,
					this.enx, this.eny, this.envx, this.envy, this.encvx, this.encvy,
					this.enlift, this.enbv,
					this.px, this.py, this.w, this.h,
					this.bghx, this.bghy);
				this.enx = SHB.ret_x; this.eny = SHB.ret_y;
				this.encvx = SHB.ret_cvx; this.encvy = SHB.ret_cvy;
				this.enlift = SHB.ret_lift; this.enbv = SHB.ret_bv;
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
			bgWJ.OnBoss(this.gameObject, enlife, enlife);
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
			enSR.sprite = this.Chr[anic];
			if (encvx == 0.0f)
			{
				enSR.flipX = Mathf.Sign(myMC.GetPos().x - this.enx) == -1.0f;
			}
			else
			{
				this.enSR.flipX = encvx < 0.0f;
			}
			this.enSR.flipY = false;
		}
		// やられた画像
		else
		{
			anic = 7;
			enSR.sprite = this.Chr[anic];
			this.enSR.flipX = encvx >= 0.0f;
			this.enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // ジャンプ前
					if (encvy == 0)
					{
						ena[2]--;
						if (ena[2] == 1)
						{
							soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
							encvy = 1.96875f;
						}
					}
					else if (encvy == -0.09375f)
					{
						enhitb = false;
					}
					else if (this.eny <= -120.0f)
					{
						soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
						// 上に上昇中へ
						ena[1] = 1.0f; ena[2] = 0;
						if (Random.Range(0, 2) == 0)
						{
							this.enx = myMC.GetPos().x - 96.0f;
						}
						else
						{
							this.enx = myMC.GetPos().x + 96.0f;
						}
						this.enx = Mathf.Min(Mathf.Max(48, this.enx), 360.0f);
						this.eny = -120.0f;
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
						enhitb = true;
					}
					break;
				case 2: // 斜め飛ばし
					ena[2]--;
					if (ena[2] == 64
						|| ena[2] == 54
						|| ena[2] == 44)
					{
						soundM.sePlay(40, 0.375f * Title_ButtonCtrl.sevol);
						this.enpEB.EnemyBorn(-1, 68,
							this.enx + 10 * Mathf.Sign(myMC.GetPos().x - this.enx), this.eny + 14,
							null, new float[] { 1.0f, 16.0f / 24.0f * 6.0f });
					}
					if (ena[2] <= 0)
					{
						// ジャンプまでへ
						ena[1] = 3.0f; ena[2] = 61.0f;
					}
					break;
				case 3: // ジャンプまで
					if (this.encvy == 0.0f)
					{
						ena[2]--;
						encvx = 0.0f;
						if (ena[2] % 30 == 1)
						{
							soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
							// 普通のジャンプ
							encvx = Mathf.Sign(myMC.GetPos().x - this.enx) * 0.75f;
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
						this.enpEB.EnemyBorn(-1, 63,
							this.enx + 10 * Mathf.Sign(myMC.GetPos().x - this.enx), this.eny + 14,
							null, new float[] { 1.0f, (-Mathf.Sign(myMC.GetPos().x - this.enx) + 1.0f) * 12.0f, 6.0f });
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
			if (this.enhitb)
			{
				OffsetLift(this.encvy == -0.1875f);
				this.envx += this.encvx; this.envy += this.encvy;
				SHB.SpHitBG(this.enn,
					this.enx, this.eny, this.envx, this.envy, this.encvx, this.encvy,
					this.enlift, this.enbv,
					this.px, this.py, this.w, this.h,
					this.bghx, this.bghy);
				this.enx = SHB.ret_x; this.eny = SHB.ret_y;
				this.encvx = SHB.ret_cvx; this.encvy = SHB.ret_cvy;
				this.enlift = SHB.ret_lift; this.enbv = SHB.ret_bv;
			}
			else
			{
				this.envx += this.encvx; this.envy += this.encvy;
				this.enx += this.envx; this.eny += this.envy;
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
			bgWJ.OnBoss(this.gameObject, enlife, enlife);
			ena[1] = 0.0f; ena[2] = 121.0f;
			encvx = 0.0f; encvy = 0.0f;
		}

		envx = 0.0f; envy = 0.0f;
		// 画像
		if (!endie)
		{
			// 泡頻度
			this.anit[0]--;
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
			enSR.sprite = this.Chr[anic];
			if (ena[1] == 3.0f)
			{
				this.enSR.flipX = true;
			}
			else if (ena[1] == 4.0f)
			{
				this.enSR.flipX = false;
			}
			else if (encvx == 0.0f)
			{
				enSR.flipX = Mathf.Sign(myMC.GetPos().x - this.enx) == -1.0f;
			}
			else
			{
				this.enSR.flipX = encvx < 0.0f;
			}
			this.enSR.flipY = false;
		}
		// やられた画像
		else
		{
			anic = 6;
			enSR.sprite = this.Chr[anic];
			this.enSR.flipX = encvx >= 0.0f;
			this.enSR.flipY = false;
		}

		if (!endie)
		{
			switch ((int)ena[1])
			{
				case 0: // ジャマ
					ena[2]--;

					// 横から狙う
					if (Mathf.Abs(myMC.GetPos().x - this.enx) >= 24)
					{
						encvx = Mathf.Min(Mathf.Max(-3.0f,
							encvx + Mathf.Sign(myMC.GetPos().x - this.enx) / 16.0f), 3.0f);
					}
					if (ena[2] <= 0)
					{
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
								if (Mathf.Sign(myMC.GetPos().x - this.enx) == 1.0f)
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
					if (Mathf.Abs(myMC.GetPos().x - this.enx) >= 24)
					{
						encvx = Mathf.Min(Mathf.Max(-2.25f,
							encvx + Mathf.Sign(myMC.GetPos().x - this.enx) / 16.0f), 2.25f);
					}
					if (ena[2] > 61
						&& (ena[2] - 61) % 5 == 0)
					{
						this.enpEB.EnemyBorn(-1, 74,
							this.enx + Random.Range(-16, 16), this.eny + 14 + Random.Range(-8, 8),
							null, new float[] { 4.0f });
					}
					// 本体
					if (ena[2] == 61)
					{
						soundM.sePlay(42, 0.375f * Title_ButtonCtrl.sevol);
						this.enpEB.EnemyBorn(-1, 69,
							this.enx, this.eny - 14,
							this.gameObject, new float[] { -1.0f });
					}

					if (ena[2] <= 0)
					{
						ena[1] = 0.0f; ena[2] = Random.Range(0, 4) * 30 + 61;
					}
					break;
				case 2: // 雨
					ena[2]--;

					// 横から狙う
					if (Mathf.Abs(myMC.GetPos().x - this.enx) >= 24)
					{
						encvx = Mathf.Min(Mathf.Max(-3.0f,
							encvx + Mathf.Sign(myMC.GetPos().x - this.enx) / 16.0f), 3.0f);
					}

					if (ena[2] == 24)
					{
						soundM.sePlay(28, 0.375f * Title_ButtonCtrl.sevol);
						// 三つの泡
						for (i = 0; i < 3; i++)
						{
							this.enpEB.EnemyBorn(-1, 65, this.enx, this.eny - 14,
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
						angle = (ena[2] - 1) / 12.0f * Mathf.PI;
						encvx = Mathf.Cos(angle) * 1.0f * Mathf.Sign(ena[1] - 3.5f);
						encvy = Mathf.Sin(angle) * -1.0f;
					}
					// 着弾
					else if (ena[2] > 0)
					{
						soundM.sePlay(30, 0.375f * Title_ButtonCtrl.sevol);
						encvx = Random.Range(0, 6) * 0.5f * Mathf.Sign(ena[1] - 3.5f);
						encvy = -6.0f;
					}
					// 落ちて次へ
					else
					{
						encvy += 0.125f;
						if (this.eny > (Game_StageInit.fldh - 1.5f) * 24)
						{
							ena[1] = 0.0f; ena[2] = Random.Range(0, 4) * 30 + 61;
							this.eny = (Game_StageInit.fldh - 1.5f) * 24;
							if (this.enSR.flipX)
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
			this.envx += this.encvx; this.envy += this.encvy;
			this.eny += this.envy;
			this.enx = Mathf.Min(Mathf.Max(24 / 2 + 24 / 3
				/ 3 * 2, this.enx + this.envx),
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
