/*
 * Per-frame behaviours for boss projectiles, short-lived effects, riding on lifts and the two
 * death sequences all share the enemy's fields. ent is the frame count checked for setup and
 * lifetimes, ena holds spawn parameters, encvx/encvy is the velocity that carries over between
 * frames, envx/envy is this frame's displacement, and enx/eny is the position. Most routines set
 * up when ent is 0, clear envx/envy, pick a sprite, move, and end with DestroyEnemy. The bomb in
 * mode -1 and the sword follow a parent enemy in enp, reading its state through GetAct and GetPos.
 * DeadBoss ends by setting stage-clear or warp state in Game_WarpJudge.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
    /// <summary>
    /// ena[1] picks the mode: -1 rides along with the parent enemy, and 0 is thrown and falls under
    /// gravity until it explodes. Any other value only animates, because neither switch has a case
    /// for it.
    /// </summary>
    void Boss_6_Bomb() // ボム
    {
        // 親となる敵が消えたら消滅
        if (ena[1] == -1f && enp == null)
        {
            DestroyEnemy(false);
            return;
        }

        // 初期移動量・移動モードの割り当て
        if(ent == 0)
        {
            // A life of 1 means a single weapon hit sets endie, which sends the bomb to the
            // explosion branch at the bottom.
            enlife = 1;
            switch((int)ena[1])
            {
                case -1:
                    encvx = 0f;
                    encvy = 0f;
                    break;
                case 0:
                    encvx = ena[2];
                    // The upward launch speed comes from ena[3]. For example, ena[3] = 4 gives (4
                    // + 0.5) * 3 / 16 = 0.84375. A value of -0.5 gives 0, and the bomb then
                    // explodes on its first frame.
                    encvy = (ena[3] + 0.5f) * 3f / 16f;
                    break;
            }
        }

        // 移動量
        envx = 0f;
        envy = 0f;

        // アニメーション
        if(!endie)
        {
            if(ena[1] == -1f)
            {
                // While it is held, the bomb shows fixed frame 2 and mirrors the parent's sprite
                // so it faces the same way.
                anic = 2;
                enSR.sprite = Chr[anic];
                enSR.flipX = enp.GetComponent<SpriteRenderer>().flipX;
                enSR.flipY = false;
            }
            else
            {
                // anit[0] cycles 0 to 7, so anic is 0 for four frames and then 1 for four frames.
                anit[0] = (anit[0] + 1) % 8;
                anic = anit[0] / 4;
                enSR.sprite = Chr[anic];
                enSR.flipX = false;
                enSR.flipY = false;
            }
        }

        // 移動
        if(!endie)
        {
            switch((int)ena[1])
            {
                case -1:
                    // 親となる敵消滅 / 行動終了 で爆弾消滅
                    if(enp.GetComponent<Game_EnemyCtrl>().GetAct(1) == 6f)
                    {
                        // The held bomb survives only while the parent is in action 6 or 7. In
                        // action 6 it vanishes when the parent's second act value is exactly 84,
                        // 74, 64 or 54, or is at or below 44. In action 7 it vanishes only at 44
                        // or below.
                        if (enp.GetComponent<Game_EnemyCtrl>().GetAct(2) == 84f
                                || enp.GetComponent<Game_EnemyCtrl>().GetAct(2) == 74f
                                || enp.GetComponent<Game_EnemyCtrl>().GetAct(2) == 64f
                                || enp.GetComponent<Game_EnemyCtrl>().GetAct(2) == 54f
                                || enp.GetComponent<Game_EnemyCtrl>().GetAct(2) <= 44f)
                        {
                            DestroyEnemy(false);
                            return;
                        }
                    }
                    else if (enp.GetComponent<Game_EnemyCtrl>().GetAct(1) == 7f)
                    {
                        if (enp.GetComponent<Game_EnemyCtrl>().GetAct(2) <= 44f)
                        {
                            DestroyEnemy(false);
                            return;
                        }
                    }
                    else
                    {
                        DestroyEnemy(false);
                        return;
                    }

                    // 追従描画
                    Vector2 pos = enp.GetComponent<Game_EnemyCtrl>().GetPos();
                    // The bomb copies the parent's position each frame instead of moving on its
                    // own, so it tracks the parent exactly.
                    enx = pos.x;
                    eny = pos.y;

                    break;

                case 0:
                    // 移動量減衰
                    if(encvy != 0f && encvx != 100f)
                    {
                        // Gravity takes 3/16 per frame from the vertical speed, with a floor of
                        // -27/8 = -3.375. The loop is skipped once encvy is 0 or encvx is 100, the
                        // same values that trigger the explosion below.
                        encvy -= 3f / 16f;
                        if(encvy < -27f / 8f)
                            encvy = -27f / 8f;

                        envx += encvx;
                        envy += encvy;

                        // 背景当たり判定
                        SHB.SpHitBG(enn, enx, eny, envx, envy, encvx, encvy, enlift, enbv,
                                    px, py, w, h, bghx, bghy);
                        // SpHitBG resolves the move against the background. Its results replace
                        // position, velocity, lift and the enbv value, so landing or touching a
                        // wall shows up as changed encvx/encvy.
                        enx = SHB.ret_x;
                        eny = SHB.ret_y;
                        encvx = SHB.ret_cvx;
                        encvy = SHB.ret_cvy;
                        enlift = SHB.ret_lift;
                        enbv = SHB.ret_bv;
                    }

                    // 爆発
                    if (encvy == 0f || encvx == 100f)
                    {
                        soundM.sePlay(50, 0.375f * Title_ButtonCtrl.sevol); // se番号50
                        // A width of 26 selects the large explosion. It spawns six type-75 objects
                        // whose first parameter is i * 8 + 4, which gives 4, 12, 20, 28, 36 and
                        // 44. Any other width spawns one object with parameters 0 and 0.
                        if (w == 26f)
                        {
                            for (int i = 0; i < 6; i++)
                                enpEB.EnemyBorn(-1, 75, enx + px, eny + py, null, 
                                                new float[4] { i * 8 + 4, 3f, 1f, 4f });
                        }
                        else
                            enpEB.EnemyBorn(-1, 75, enx + px, eny + py, null,
                                            new float[4] { 0f, 0f, 1f, 4f });

                        DestroyEnemy(false);
                        return;
                    }
                    break;
            }
        }
        // まだ爆破してない かつ プレイヤーの武器に直撃
        else
        {
            // This is the same explosion as a landing, reached when the weapon hit set endie
            // first. The bomb also explodes here while it is still held in mode -1.
            soundM.sePlay(50, 0.375f * Title_ButtonCtrl.sevol); // se番号50
            if (w == 26f)
            {
                for (int i = 0; i < 6; i++)
                    enpEB.EnemyBorn(-1, 75, enx + px, eny + py, null,
                                    new float[4] { i * 8 + 4, 3f, 1f, 4f });
            }
            else
                enpEB.EnemyBorn(-1, 75, enx + px, eny + py, null,
                                new float[4] { 0f, 0f, 1f, 4f });

            DestroyEnemy(false);
            return;
        }
    }

    /// <summary>
    /// The quake object moves in a straight line at the vertical speed given in ena[0], with no
    /// gravity. It is removed once ent reaches 15, or at once if it is hit.
    /// </summary>
    void Boss_8_Quake() // ゴゴゴ
    {
        // 初期移動量の割り当て
        if (ent == 0)
        {
            enlife = 1;
            encvx = 0f;
            encvy = ena[0];
            enSR.flipX = false;
            enSR.flipY = false;
        }

        // 移動量
        envx = 0f;
        envy = 0f;

        // アニメーション
        if (!endie)
        {
            anit[0] = (anit[0] + 1) % 8;
            anic = anit[0] / 4;
            enSR.sprite = Chr[anic];
        }

        // 移動
        if (!endie)
        {
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;
            if (ent >= 15)
            {
                DestroyEnemy(false);
                return;
            }
        }
        // まだ爆破してない かつ プレイヤーの武器に直撃
        else
        {
            DestroyEnemy(false);
            return;
        }
    }

    /// <summary>
    /// The sword is a child of the enemy in enp. It lives only while that parent is in action 4,
    /// and each frame it takes the parent's position and facing.
    /// </summary>
    void Boss_9_Sword() // 剣攻撃
    {
        if (enp == null)
        {
            DestroyEnemy(false);
            return;
        }

        // 初期移動量・移動モードの割り当て
        if (ent == 0)
        {
            encvx = 0f;
            encvy = 0f;
        }

        // 移動量
        envx = 0f;
        envy = 0f;

        // アニメーション
        if (!endie)
        {
            // The sprite follows the parent's countdown in act slot 2. Values above 8 show frame
            // 0, 5 to 8 show frame 1, and 4 or less show frame 2.
            if (enp.GetComponent<Game_EnemyCtrl>().GetAct(2) > 8f)
                anic = 0;
            else if (enp.GetComponent<Game_EnemyCtrl>().GetAct(2) > 4f)
                anic = 1;
            else
                anic = 2;

            enSR.sprite = Chr[anic];
            enSR.flipX = enp.GetComponent<SpriteRenderer>().flipX;
            enSR.flipY = false;
        }

        // 移動
        if (!endie)
        {
            if (enp.GetComponent<Game_EnemyCtrl>().GetAct(1) != 4f)
            {
                DestroyEnemy(false);
                return;
            }

            // 当たり判定変更
            if (8f >= enp.GetComponent<Game_EnemyCtrl>().GetAct(2) && enp.GetComponent<Game_EnemyCtrl>().GetAct(2) > 4f)
            {
                enBC.enabled = true;
                // The box collider is on only while the parent's value lies in (4, 8], the frames
                // where the blade is out. px is kept as an absolute value and given a sign to
                // match the parent's flip, so the hit box sits on the side the parent faces.
                if (enp.GetComponent<SpriteRenderer>().flipX)
                    px = -Mathf.Abs(px);
                else
                    px = Mathf.Abs(px);

                enBC.offset = new Vector2(px, py); // 当たり判定の位置
                enBC.size = new Vector2(w, h); // 当たり判定のサイズ
            }
            else
                enBC.enabled = false;

            // 追従描画
            Vector2 pos = enp.GetComponent<Game_EnemyCtrl>().GetPos();
            enx = pos.x;
            eny = pos.y;
        }
        else
        {
            DestroyEnemy(false);
            return;
        }
    }

    /// <summary>
    /// This hit flash uses no velocity. ent / 3 shows frame 0 for ent 0 to 2 and frame 1 for ent 3
    /// to 5, and the flash is removed when ent reaches 6.
    /// </summary>
    void Effect_Hit() // 攻撃エフェクト
    {
        // 4ドット*2コマ*3固まり
        if (ent == 6)
        {
            DestroyEnemy(false);
            return;
        }

        enSR.sprite = Chr[ent / 3];
    }

    void Effect_Clash() // 攻撃エフェクト
    {
        // 初期移動量・移動モードの割り当て
        if (ent == 0)
        {
            // ena[0] is an angle in steps of pi/24, so 48 steps make a full turn, and ena[1] is
            // the speed. For example, ena[0] = 12 gives pi/2, so the velocity is (0, ena[1]).
            encvx = Mathf.Cos(ena[0] / 24f * Mathf.PI) * ena[1];
            encvy = Mathf.Sin(ena[0] / 24f * Mathf.PI) * ena[1];
        }

        // 移動量
        envx = 0f;
        envy = 0f;

        // 4ドット*2コマ*3固まり
        if (ent == 12)
        {
            DestroyEnemy(false);
            return;
        }

        // Over its 12-frame life, ent / 3 steps through sprite frames 0 to 3. The velocity stays
        // constant because nothing changes encvx/encvy after setup.
        enSR.sprite = Chr[ent / 3];

        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }

    void Effect_Brake() // ブレーキ
    {
        // 初期移動量・移動モードの割り当て
        if (ent == 0)
        {
            // ena[0] chooses one of four launches. Values 0 and 1 go right at 1.75, while 2 and 3
            // go left. Even values hop at 15/16 and odd values hop at 75/16.
            if (ena[0] < 2f)
                encvx = 1.75f;
            else
                encvx = -1.75f;

            if (ena[0] % 2f == 0f)
                encvy = 15f / 16f;
            else
                encvy = 75f / 16f;
        }

        // 移動量
        envx = 0f;
        envy = 0f;

        // アニメーション
        anit[0] = (anit[0] + 1) % 8;
        anic = anit[0] / 4;
        enSR.sprite = Chr[anic];

        // 移動量減衰
        encvy -= 3f / 16f;
        // Gravity of 3/16 per frame has a floor of -4.5. No background check is made, so the
        // effect falls freely.
        if (encvy < -4.5f)
            encvy = -4.5f;


        // 移動
        envx += encvx;
        envy += encvy;
        enx += envx;
        eny += envy;
    }

    void Effect_Wind() // 切り裂き風
    {
        // 初期移動量・移動モードの割り当て
        if (ent == 0)
        {
            // ena[0] chooses the direction only on frame 0. After that, ena[0] and ena[1] are
            // reused to hold the previous field scroll values.
            if (ena[0] == 0f)
                encvx = 8f;
            else
                encvx = -8f;

            encvy = 0f;

            // フィールド移動量を登録
            ena[0] = Game_FieldScrl.scrx;
            ena[1] = Game_FieldScrl.scry;
        }

        // 移動量
        envx = 0f;
        envy = 0f;

        // アニメーション
        anit[0] = (anit[0] + 1) % 8;
        anic = anit[0] / 4;
        enSR.sprite = Chr[anic];

        // 移動
        envx += encvx + (Game_FieldScrl.scrx - ena[0]);
        envy += encvy + (Game_FieldScrl.scry - ena[1]);

        // Adding the change in scroll since the last frame makes the wind move with the field on
        // top of its 8-per-frame speed. Because the scroll values are stored on frame 0 before
        // this step, the first frame adds no scroll offset.
        enx += envx;
        eny += envy;

        // フィールド移動量を登録
        ena[0] = Game_FieldScrl.scrx;
        // The current scroll is saved here for the next frame's difference.
        ena[1] = Game_FieldScrl.scry;
    }

    /// <summary>
    /// This method only acts while the enemy stands on a lift in enlift. It decides how the enemy
    /// reacts at the lift's edges, and then adds the lift's own motion to this frame's
    /// displacement.
    /// </summary>
    void OffsetLift(bool standf) // リフトによる移動量オフセット
    {
        // 道連れ判定
        bool bMit = false;

        // A lift edge counts as reached when the enemy's bghx side passes within 1 of the lift's
        // position plus or minus half of GetColP(2).
        if (enlift != null)
        {
            // プレイヤーに反発跳ね返り
            if (enn == 2)
            {
                // リフトの端に着いたら押されない
                if (enx + bghx[1] > enlift.GetComponent<Game_EnemyCtrl>().GetPos().x + enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2f - 1f)
                {
                    // Mathf.Sign returns 1 for zero, so a player at exactly the same x counts as
                    // being to the right.
                    if (Mathf.Sign(myMC.GetPos().x - enx) == 1f)
                    {
                        if (0f < encvx)
                        {
                            soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol); // se番号26
                            encvx = 2.25f;
                            envx = encvx;
                            // On stages 20 and 71, the bounce uses the small upward speed 9/32.
                            // Everywhere else it uses 147/32.
                            if (Game_WarpJudge.stage == 20 || Game_WarpJudge.stage == 71)
                                encvy = 9f / 32f;
                            else
                                encvy = 147f / 32f;
                            envy = encvy;
                            // bMit marks a jump off the lift. It skips the landing handling below
                            // and clears enlift at the end of this method.
                            bMit = true;
                        }
                    }
                    else
                    {
                        encvx = -Mathf.Abs(encvx);
                        envx = encvx;
                    }
                }
                else if (enx + bghx[0] < enlift.GetComponent<Game_EnemyCtrl>().GetPos().x - enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2f + 1f)
                {
                    if (Mathf.Sign(myMC.GetPos().x - enx) == 1f)
                    {
                        encvx = Mathf.Abs(encvx);
                        envx = encvx;
                    }
                    else
                    {
                        if (0f > encvx)
                        {
                            soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol); // se番号26
                            encvx = -2.25f;
                            envx = encvx;
                            if (Game_WarpJudge.stage == 20 || Game_WarpJudge.stage == 71)
                                encvy = 9f / 32f;
                            else
                                encvy = 147f / 32f;
                            envy = encvy;
                            bMit = true;
                        }
                    }
                }
            }
            else if (enn == 6 && endam > 0)
            {
                // リフトの端に着いたら押されない
                if (enx + bghx[1] > enlift.GetComponent<Game_EnemyCtrl>().GetPos().x + enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2f - 1f
                 || enx + bghx[0] < enlift.GetComponent<Game_EnemyCtrl>().GetPos().x - enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2f + 1f)
                {
                    // Type 6 with endam above 0 stops its horizontal movement at either edge of
                    // the lift instead of turning around.
                    envx = 0f;
                }
            }
            else if (0 <= enn && enn < 8)
            {
                // The other types from 0 to 7 turn around at an edge. Setting encvx to an absolute
                // value with a sign, rather than negating it, keeps this from flipping back and
                // forth on the next frame.
                if (enx + bghx[1] > enlift.GetComponent<Game_EnemyCtrl>().GetPos().x + enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2f - 1f)
                {
                    encvx = -Mathf.Abs(encvx);
                    envx = encvx;
                }
                else if (enx + bghx[0] < enlift.GetComponent<Game_EnemyCtrl>().GetPos().x - enlift.GetComponent<Game_EnemyCtrl>().GetColP(2) / 2f + 1f)
                {
                    encvx = Mathf.Abs(encvx);
                    envx = encvx;
                }
            }

            // Types 37 and 59, and type 57 when ena[2] is 1, only stop falling. Every other type
            // also plays a landing sound on the first frame of contact, when standf is false.
            if (!bMit)
            {
                if (enn == 37)
                {
                    if (encvy <= 0f)
                    {
                        encvy = 0f;
                    }
                }
                else if (enn == 57 && ena[2] == 1f)
                {
                    if (encvy <= 0f)
                    {
                        encvy = 0f;
                    }
                }
                else if (enn == 59)
                {
                    if (encvy <= 0f)
                    {
                        encvy = 0f;
                    }
                }
                else
                {
                    if (!standf)
                    {
                        if (enn == 6)
                            soundM.sePlay(32, 0.375f * Title_ButtonCtrl.sevol); // se番号32
                        else
                            soundM.sePlay(27, 0.375f * Title_ButtonCtrl.sevol); // se番号27
                    }

                    if (encvy <= 0f)
                    {
                        encvy = 0f;
                    }
                }
            }

            // リフトの移動量
            Vector2 vec = enlift.GetComponent<Game_EnemyCtrl>().GetVec();
            // The lift's vector is added even on the frame the enemy jumps off. enlift is cleared
            // only after that, so the jump still carries the lift's motion for that frame.
            envx += vec.x;
            envy += vec.y;

            // 道連れ処理
            if (bMit)
                enlift = null;
        }
    }

    void DeadZako()
    {
        // 死亡動作
        encvx -= Mathf.Sign(encvx) * 2f / 64f;

        // Each frame takes 1/32 off the horizontal speed toward zero, and the enemy keeps moving
        // before the check. A start speed of 6 reaches 5.75 after eight frames and drops below it
        // on the ninth call, which triggers the burst. A start speed already under 5.75 bursts on
        // the first call.
        envx += encvx;
        envy += encvy;

        enx += envx;
        eny += envy;

        if (Mathf.Abs(encvx) < 23f / 4f)
        {
            // 死亡エフェクト
            soundM.sePlay(49, 0.375f * Title_ButtonCtrl.sevol); // se番号49
            for (int i = 0; i < 6; i++)
                enpEB.EnemyBorn(-1, 75, enx + px, eny + py, null,
                                new float[4] { i * 8 + 4, 3f, 0f, ena[1] });

            // Passing true to DestroyEnemy sets this apart from the silent removals elsewhere in
            // this file.
            DestroyEnemy(true);

            return;
        }
    }

    void DeadBoss()
    {
        // The boss falls until its collision origin eny + py reaches 0 or below. After that,
        // ena[2] is used as a countdown before the stage ends.
        if (eny + py > 0f)
        {
            // 死亡動作
            encvy -= 3f / 32f;
            // Gravity here is 3/32 per frame. Smoke appears when the speed index (int)(encvy /
            // (3/32)) + 480 is 5 modulo 6, and the +480 keeps the left side of % non-negative for
            // the first 480 frames. With encvy starting at 0, the first frame gives 479 % 6 = 5,
            // so smoke appears on frames 1, 7, 13 and so on.
            envx += encvx;
            envy += encvy;
            enx += envx;
            eny += envy;

            // 煙
            if (((int)(encvy / (3f / 32f)) + 480) % 6 == 5)
                enpEB.EnemyBorn(-1, 75, enx + px, eny + py, null,
                                new float[4] { 0f, 0f, 0f, ena[1] });

            // 死亡判定
            if (eny + py <= 0f)
            {
                // 死亡エフェクト
                soundM.sePlay(49, 0.375f * Title_ButtonCtrl.sevol); // se番号49
                for (int i = 0; i < 6; i++)
                    enpEB.EnemyBorn(-1, 75, enx + px, eny + py, null,
                                    new float[4] { i * 8 + 4, 3f, 0f, ena[1] });

                // Only the sprite is hidden here. The object stays alive to run the ena[2]
                // countdown in the branch below.
                enSR.enabled = false;
            }
        }
        else
        {
            ena[2] -= 1f; // 移動量(0)
            if (ena[2] <= 0f)
            {
                // Stages 49 and 73 start the clear fade with clearc set to 1. Stage 72 warps to
                // row 0 of Game_StageInit.fldwp instead.
                if (Game_WarpJudge.stage == 49 || Game_WarpJudge.stage == 73)
                {
                    Game_WarpJudge.gamef = 3; // ステージクリア フェードアウト開始
                    Game_WarpJudge.clearc = 1; // ステージクリア BGM番号
                    Game_WarpJudge.clearrf = false;
                }
                else if (Game_WarpJudge.stage == 72)
                {
                    Game_WarpJudge.warpp = new int[3] {
                        Game_StageInit.fldwp[0, 0],
                        Game_StageInit.fldwp[0, 1],
                        Game_StageInit.fldwp[0, 2]
                    };
                    Game_WarpJudge.gamef = 2; // ワープ開始
                    FadeChange.isFadeOut = true;
                }
                else
                {
                    // Every other stage plays BGM 19 itself and then starts the clear fade with
                    // clearc set to 265.
                    soundM.bgmPlay(19, 0.25f * Title_ButtonCtrl.bgmvol); // bgm番号19
                    Game_WarpJudge.gamef = 3; // ステージクリア フェードアウト開始
                    Game_WarpJudge.clearc = 265; // ステージクリア BGM番号
                    Game_WarpJudge.clearrf = false;
                }
            }
        }
    }
}
