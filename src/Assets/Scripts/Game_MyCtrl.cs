/*
 * Drives one player character each frame. It reads buffered button input and runs one of five
 * movement routines: on foot, or one of four rides chosen from the ridden object's number. It then
 * adds conveyor, wind and lift velocity, lets Game_SpHitBG resolve the step against the
 * background, and picks a sprite from a packed animation code. Selected character, level, life,
 * points and equipment live in static fields of Game_WarpJudge, and shots, effects and particles
 * are created through Game_EnemyBorn. ResetStatus must run before Update because it caches the
 * components Update uses, and SetID should come first because SetChara indexes stats and sprites
 * by the player ID.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Positions use y pointing up (jumps add to vertical speed, gravity subtracts), and every timer or
/// counter in this class counts Update calls, that is frames.
/// </summary>
public class Game_MyCtrl : MonoBehaviour
{
    // プレイヤーパラメータ
    float pfjh; // ジャンプ時の垂直移動速度
    /// <summary>
    /// Gravity step per frame on foot; it also scales jump speed, swim strokes, terminal speed (24
    /// * pffd) and the speed thresholds that choose the in-air sprite.
    /// </summary>
    float pffd; // 空中での垂直移動速度

    /// <summary>
    /// Top horizontal speed on foot; liquid caps it at half.
    /// </summary>
    float pfrs; // 走行速度
    /// <summary>
    /// Horizontal acceleration and braking per frame: the full value on plain ground, divided by 2,
    /// 10, 20, 60 or 90 in liquid, in the air or on ice, depending on the character.
    /// </summary>
    float pfrd; // 減速を除く力

    /// <summary>
    /// Points removed by each point-consuming shot, halved by integer division when equip[1] is
    /// set, so 6 becomes 3 and 2 becomes 1.
    /// </summary>
    int pfshotc; // ショットコスト

    /// <summary>
    /// 0 or 1; it selects the input row in Game_GetButton.btn, the slot in Game_WarpJudge's
    /// per-player arrays, the half of each sprite sheet, and the range of attack IDs.
    /// </summary>
    int myid; // プレイヤーID


    // 攻撃
    int myatn; // 0 : なし　1 : 弾　2 : ポイント攻撃　3 : 羽　4 : 乗り物の弾
    /// <summary>
    /// Frames since the attack began: most shots release at 4 and end at 12, the wing attack ends
    /// at 24 and ride shots at 36, and some level 2 attacks pause at 6 or 7 while a button is held.
    /// </summary>
    int myatt; // 0～12 : 6～に判定発生
    /// <summary>
    /// Chosen from buttons 0 and 1 (which Submarine uses to rise and sink) while myatt is below 4;
    /// character 1 fires a lowered shot when it is 2.
    /// </summary>
    int myath; // 攻撃方向 0 : ←↑→ 1 : ←　2 : →

    /// <summary>
    /// -1 when idle; for character 0 at level 2 it counts held frames while the attack waits at 6,
    /// then counts back down while the attack waits at 7, so hold time sets how long the attack
    /// stays out.
    /// </summary>
    int myatcl; // チェインのための数値
    /// <summary>
    /// Grows while button 6 is held; a release at 20 or more fires a point attack, and 90 or more
    /// turns that shot into the three-part charged version.
    /// </summary>
    int myatch; // 攻撃チャージ

    /// <summary>
    /// Advanced by one, wrapping at 16, whenever an attack ends; shots receive myid * 16 + myatid,
    /// so myid 0 uses 0-15 and myid 1 uses 16-31.
    /// </summary>
    int myatid; // 発射された攻撃のID (0～15)


    // ダメージ判定
    int mydam; // ダメージ中
    /// <summary>
    /// Counted down only after mydam reaches 0; it also drives the flashing tint.
    /// </summary>
    int mymutd; // 無敵時間
    /// <summary>
    /// The death branch in Update treats mycvx == 0 as the first frame of a new death, so code that
    /// starts a death also clears mycvx.
    /// </summary>
    int mydie; // 0 : 生存　1 : やられ　2 : 溶岩突入　3 : 落下中
    

    // 移動
    int myj; // 0 : 接地している　1～ : 飛行中
    /// <summary>
    /// Coyote timer: refilled to 6 while grounded and decremented while airborne, so walking off a
    /// ledge still leaves 5 frames in which a jump is accepted.
    /// </summary>
    int myj_hojoc; // ジャンプホールド用
    /// <summary>
    /// While true, the gravity step holds vertical speed at 0 instead of subtracting pffd.
    /// </summary>
    bool myhovf; // ホバーフラグ
    /// <summary>
    /// Refilled to 60 on landing on a lift and on reset, and set to 0 when a hover is released, so
    /// a glide happens once per airtime and lasts at most 60 frames.
    /// </summary>
    int myhovc; // ホバーカウント

    /// <summary>
    /// While set, jumps from the coyote window and the release brake are skipped and gravity uses
    /// the fixed 0.1875 step; touching liquid clears it.
    /// </summary>
    bool myfg; // 落下防止LRがおしぱなし中の連続床すり抜け禁止
    /// <summary>
    /// While set, jumping, attacking, charging and steering are ignored and gravity uses 0.1875 per
    /// frame; ResetStatus sets it for a mid-game join.
    /// </summary>
    bool myjoin; // 途中参加ふわふわ
    /// <summary>
    /// Selects the slow ice acceleration rates; landing on a lift clears it.
    /// </summary>
    bool myice; // 氷中
    /// <summary>
    /// Recomputed at the end of every movement routine from Game_StageInit.lakeh; 1 covers the 16
    /// units just below the surface.
    /// </summary>
    int mylake; // 液体判定 0 : なし 1 : 液面の位置 2 : 完全に水中

    /// <summary>
    /// Added as myconv * 1.25 to this frame's displacement and then cleared, so a conveyor has to
    /// set it again on every frame.
    /// </summary>
    int myconv; // ベルトコンベアの速度(3段階)
    
    /// <summary>
    /// +1 or -1, used as a sign: sprites are mirrored when it is -1 and shots spawn at myx plus an
    /// offset times myh.
    /// </summary>
    int myh; // myの向いている方向

    /// <summary>
    /// Frames left on buffered presses: slots 0-2 for buttons 4-6, slot 3 a cooldown after a
    /// charge-release shot, slot 4 for button 0; a press writes 6, and consumers write 0.
    /// </summary>
    int[] btn_hojoc = new int[5]; // ボタンホールド用

    /// <summary>
    /// Index 0 counts down to the next blink, index 1 steps the walk cycle, and index 2 counts down
    /// the 7-frame turn pose.
    /// </summary>
    int[] anit = { -1, -1, -1 }; // 0 : まばたき　1 : 走行アニメ　2 : シェイプチェンジアニメ


    // 座標
    float myx;
    /// <summary>
    /// myx, myy are the character's origin in world units; rendering subtracts the scroll offset.
    /// </summary>
    float myy;


    // ベクトル
    float myvx;
    /// <summary>
    /// myvx, myvy hold this frame's whole displacement: cleared at the start of Update, then filled
    /// with conveyor, wind, lift and finally the character's own velocity.
    /// </summary>
    float myvy;

    /// <summary>
    /// The character's own velocity, kept between frames; the collision step may change it, for
    /// example when a wall or floor stops the character.
    /// </summary>
    float mycvx;
    float mycvy;


    // 動く床 / 沈む床 / 当たり判定用
    float[] bghx = new float[9];
    /// <summary>
    /// bghx and bghy hold nine probe offsets from the origin for the collision step; SetChara sets
    /// them per character and then pulls them inward.
    /// </summary>
    float[] bghy = new float[9];

    // 乗っている動く床 / ベルトコンベア
    GameObject mylift;


    // イシソリー
    GameObject myride;


    // 壁押
    bool mybv;


    // キャラ画像
    Sprite[,] Chr = new Sprite[2, 18];

    /// <summary>
    /// Ride sprites: 0 normal, 1 blink, 2 hit.
    /// </summary>
    Sprite[] rideChr = new Sprite[3];


    // アニメーション用
    int anic; // 0 : 通常　1 : まばたき　...


    // あたりはんてい
    float px, py;
    /// <summary>
    /// Collider offset (px, py) and size (w, h), reread from myBC each frame, so they are the
    /// reduced sizes SetChara stored rather than the nominal body box.
    /// </summary>
    float w, h;


    // 座標更新式用
    Game_SpHitBG SHB;


    // コンポーネント
    SpriteRenderer mySR;
    BoxCollider2D myBC;


    // 外部スクリプト
    Game_EnemyBorn enpEB;

    Game_WarpJudge bgWJ;


    // SE用
    SoundManager soundM;

    /// <summary>
    /// Sheets shared by every instance and filled once: index 2c holds character c's body frames
    /// and 2c + 1 its six ride frames.
    /// </summary>
    public static List<Sprite[]> b_Chr = new List<Sprite[]>(8);


    /// <summary>
    /// Runs one frame. While gamef is 0 it only shows the idle sprite. Otherwise, unless paused or
    /// in dialogue, it handles shape change, death, input buffers, movement, charge sounds, hit
    /// timers, external velocity, collision and animation, in that order.
    /// </summary>
    void Update()
    {
        int i;
        int ridechr = 0;

        // Shows the first body sprite unflipped and opaque, clearing any flash tint or death fade
        // left from earlier play.
        if (Game_WarpJudge.gamef == 0)
        {
            mySR.sprite = Chr[0, 0];

            mySR.flipX = false;
            mySR.flipY = false;

            mySR.color = new Color(1f, 1f, 1f, 1f);


            return;
        }


        if (Game_WarpJudge.gamef == 1)
        {
            // Read back from the collider so the values SetChara stored are used by the lava and
            // liquid tests and returned by GetColP.
            px = myBC.offset.x;
            py = myBC.offset.y;
            w = myBC.size.x;
            h = myBC.size.y;


            // Keeps last frame's displacement, or whatever SetVec stored since then, for character
            // 2's laser before the per-frame sum is cleared.
            Vector2 throwp = new Vector2(myvx, myvy);

            myvx = 0f;
            myvy = 0f;


            // イシソリー
            if (myride == null)
            {
                ridechr = 0;
            } else {
                // Enemy numbers 33 to 36 map to rides 1 to 4 (Buggy, Hopper, Submarine, Heli); 0
                // means on foot.
                ridechr = myride.GetComponent<Game_EnemyCtrl>().GetNum() - 33 + 1;
            }


            // 姿勢変更
            if (!Game_WarpJudge.pausef && !Game_WarpJudge.talkf)
            {
            // A press of button 8 with equip[3] set cycles the character.
            if (Game_GetButton.btn[myid, 1, 8] == true && Game_WarpJudge.equip[3] == true)
            {
                // Character 1's probes and collider sit 2 units lower relative to its origin, so
                // the origin is lowered before switching away from it and raised after switching
                // to it, which keeps the feet at the same height.
                if (Game_WarpJudge.mychara[myid] == 1)
                {
                    myy -= 2;
                }


                // Stage 73 before its goal is cleared forces character 0; elsewhere the order is
                // 0, 1, 2, 3 and back, since 3 + 1 = 4 wraps to 0.
                if (Game_WarpJudge.stage == 73 && Game_WarpJudge.goalf[Game_WarpJudge.stage] == false)
                {
                    Game_WarpJudge.mychara[myid] = 0;

                } else{
                    Game_WarpJudge.mychara[myid] += 1;

                    Game_WarpJudge.mychara[myid] %= 4;
                }


                if (Game_WarpJudge.mychara[myid] == 1)
                {
                    myy += 2;
                }


                soundM.sePlay(50, 0.375f * Title_ButtonCtrl.sevol);


                for (i = 0; i < 6; i++)
                {
                    // Spawns six kind-75 objects at the character, with first parameters 4, 12,
                    // 20, 28, 36, 44 and the new character as the last parameter.
                    enpEB.EnemyBorn(-1, 75, myx, myy,  null, new float[] {i * 8 + 4, 3, 0, Game_WarpJudge.mychara[myid]});
                }


                // SetChara reloads stats, probes, collider and sprites; any attack, charge or
                // hover in progress is then cancelled so nothing from the old character carries
                // over.
                SetChara();

                myatn = 0;
                myatt = 0;
                myatch = 0;
                myhovf = false;
            }
            
            // しんでます
            if (mydie != 0)
            {
                // 死んだ1フレーム目
                if (mycvx == 0)
                {
                    // Each case sets a nonzero mycvx (even 1/128), so this setup runs only on the
                    // first death frame.
                    switch (mydie)
                    {
                        // やられ
                        case 1 :
                            // Knocked back opposite to the facing at 1 unit per frame and thrown
                            // upward at 4.5.
                            mycvx = -myh * 1f;

                            mycvy = 4.5f;


                            mySR.color = new Color(1f, 1f, 1f, 1f);

                            break;


                        // 溶岩
                        case 2 :
                            // Sinks at 1 per frame; the tiny sideways speed only makes mycvx
                            // nonzero.
                            mycvx = -myh * (1f / 128);

                            mycvy = -1;


                            mySR.color = new Color(1f, 1f, 1f, 1f);

                            break;


                        // 落下中
                        case 3 :
                            mycvx = -myh * (1f / 128);

                            mycvy = 0;


                            // A fall death hides the sprite by setting alpha to zero.
                            mySR.color = new Color(1f, 1f, 1f, 0);

                            break;
                    }


                    // flipX is set here because the animation code at the end of Update is not
                    // reached while dead.
                    mySR.flipX = (myh == -1);


                    // game over
                    if (myid == 0)
                    {
                        // Only myid 0 stops the music and starts the miss sequence with a 180
                        // count; myid 1 reacts to missf further down.
                        soundM.bgmStop();
                        Game_WarpJudge.missf = true;
                        Game_WarpJudge.missc = 180;
                    }
                }


                // Death sprite: frame 15 for character 0, 17 for character 2, 14 for the others,
                // or the ride's hit frame while riding.
                if(ridechr == 0)
                {
                    switch (Game_WarpJudge.mychara[myid])
                    {
                        // 山ノさん : ジャンプ
                        case 0 :
                            mySR.sprite = Chr[0, 15];

                            break;


                        // リンリン : ジャンプ
                        case 2 :
                            mySR.sprite = Chr[0, 17];

                            break;


                        default :
                            mySR.sprite = Chr[0, 14];

                            break;
                    }
                } else {
                    // イシソリー : 撃たれた時 
                    mySR.sprite = rideChr[2];
                }


                if (mydie == 1)
                {
                    // 4.5 / 24 = 0.1875 per frame, so the knock-up peaks after 24 frames.
                    mycvy -= 4.5f / 24;
                }


                // No collision while dead: velocity goes straight into the position.
                myvx += mycvx;
                myvy += mycvy;

                myx += myvx;
                myy += myvy;
                // Screen mapping: the scroll and the 200, 120 screen centre are removed, the
                // result is rounded to half-unit steps and divided by 100, e.g. an offset of 50.3
                // gives round(100.6) / 200 = 1.01.
                transform.position = new Vector3(Mathf.Round((myx - Game_FieldScrl.scrx - 200) * 2) / 200, Mathf.Round((myy - Game_FieldScrl.scry - 120) * 2) / 200, 0);


                // 爆発飛び散るやつ
                if (mydie == 1 && ((((int)(mycvy / 0.1875f) + 480) % 6) == 5))
                {
                    // mycvy moves in exact steps of 0.1875, so mycvy / 0.1875 is an integer;
                    // adding 480 keeps it positive for C#'s sign-keeping %, and a remainder of 5
                    // comes every 6 frames: 23 on the first frame (503 % 6 = 5), then 17, 11, 5,
                    // -1 (479 % 6 = 5).
                    enpEB.EnemyBorn(-1, 75, myx + px, myy + py, null, new float[]{0, 0, 0, 4});
                }


                // 戻る
                if (mydie == 1 && myy - Game_FieldScrl.scry <= 0
                || mydie == 2 && (myy - Game_FieldScrl.scry < -32 || myy < Game_StageInit.lakeh - 32)
                || mydie == 3 && myid == 1)
                {
                    // The death ends when a knock-up reaches the bottom of the view, when lava
                    // sinking reaches 32 below the view or below the surface, and immediately for
                    // a fall by myid 1.
                    if (mydie == 1)
                    {
                        soundM.sePlay(49, 0.375f * Title_ButtonCtrl.sevol);


                        for (i = 0; i < 6; i++)
                        {
                            enpEB.EnemyBorn(-1, 75, myx + px, myy + py,  null, new float[] {i * 8 + 4, 3, 0, 4});
                        }
                    }


                    // myid 0 stays in state 3 and keeps moving with its last velocity while the
                    // miss sequence started above runs.
                    if (myid == 0)
                    {
                        mydie = 3;

                        return;
                    }


                    // Character -1 makes SetChara destroy this object, so myid 1 leaves the game
                    // here.
                    Game_WarpJudge.mychara[myid] = -1;
                    Game_WarpJudge.mylife[myid] = 6;
                    Game_WarpJudge.mylevel[myid] = 0;


                    SetChara();
                }

                return;
            }


            if (myj == 0)
            {
                // Refilled while grounded; see myj_hojoc.
                myj_hojoc = 6;

            } else if (myj_hojoc > 0)
                {
                    myj_hojoc -= 1;
                }


            // ボタン時間取得
            for (i = 0; i < 3; i++)
            {
                // Each buffer is decremented first and refilled on a press, so a press reads 6 on
                // its own frame and stays usable for the next 5 frames unless a consumer zeroes
                // it.
                if (btn_hojoc[i] > 0)
                {
                    btn_hojoc[i] -= 1;
                }

                if (Game_GetButton.btn[myid, 1, i + 4] == true)
                {
                    btn_hojoc[i] = 6;
                }
            }


            // The cooldown pauses while a point attack runs, so it only runs out once that attack
            // is over.
            if (btn_hojoc[3] > 0 && myatn != 2)
            {
                btn_hojoc[3] -= 1;
            }


            // Button 0's buffer is not used in this class; other scripts read it through
            // GetBtnHojoDoor.
            if (btn_hojoc[4] > 0)
            {
                btn_hojoc[4] -= 1;
            }

            if (Game_GetButton.btn[myid, 1, 0] == true)
            {
                btn_hojoc[4] = 6;
            }


            // どうやっていどう
            switch(ridechr)
            {
                // Each routine updates mycvx, mycvy and the attack state for this frame; a ride
                // routine that dismounts returns early and skips its own physics on that frame.
                case 0 :
                    Normal(throwp);

                    break;


                case 1 :
                    Buggy();

                    break;


                case 2 :
                    Hopper();

                    break;


                case 3 :
                    Submarine();

                    break;


                case 4 :
                    Heli();

                    break;
            }


            // With equip[2] the charge grows by 2 and holds only even values, so those tests use
            // even remainders. Both cases sound every 3 frames at 90 or more and every 6 frames
            // from 10, e.g. 12 charge units at 2 per frame is 6 frames.
            if (myatn != 2 && mydam <= 0)
            {
                if (Game_WarpJudge.equip[2] == true)
                {
                    if (myatch >= 90)
                    {
                        if (myatch % 6 == 2)
                        {
                            soundM.sePlay(19, 0.375f * Title_ButtonCtrl.sevol);
                        }
                    } else if(myatch >= 10 && myatch % 12 == 2)
                        {
                            soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol);
                        }
                } else {
                    if (myatch >= 90)
                    {
                        if (myatch % 3 == 1)
                        {
                            soundM.sePlay(19, 0.375f * Title_ButtonCtrl.sevol);
                        }
                    } else if(myatch >= 10 && myatch % 6 == 1)
                        {
                            soundM.sePlay(18, 0.375f * Title_ButtonCtrl.sevol);
                        }
                }
            }


            // 被撃者
            if (mydam > 0)
            {
                // Hitstun runs first; invincibility only counts down after it ends.
                mydam -= 1;
            } else if (mymutd > 0)
                {
                    mymutd -= 1;

                    // An 8-frame tint cycle from mymutd / 2 % 4: 0 is white, 2 dark grey, 1 and 3
                    // light grey, e.g. 5 / 2 = 2 gives dark grey; the cycle ends on white when
                    // mymutd reaches 0.
                    if (mymutd / 2 % 4 == 0)
                    {
                        mySR.color = new Color(1f, 1f, 1f, 1f);
                    } else if (mymutd / 2 % 4 == 2)
                    {
                        mySR.color = new Color(0.5f, 0.5f, 0.5f, 1f);

                    } else
                    {
                        mySR.color = new Color(0.75f, 0.75f, 0.75f, 1f);
                    }
                }


            // コンベア
            myvx += myconv * 1.25f;

            // Cleared after use; each conveyor level adds 1.25 units per frame.
            myconv = 0;


            // 風の影響を受ける
            if (myj == 0)
            {
                // Wind pushes harder in the air: windp times 1.5 on the ground and 2.5 airborne.
                myvx += Game_FieldScrl.windp * 1.5f;
            } else {
                myvx += Game_FieldScrl.windp * 2.5f;
            }


            // 足場
            if (mylift != null)
            {
                // myj still at 1 means the character was airborne until now and has just landed on
                // the lift, so the landing sound plays once.
                if (myj == 1)
                {
                    // ジャンプして足場移動に乗った
                    if (Game_WarpJudge.mychara[myid] == 2)
                    {
                        soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                    } else {
                        soundM.sePlay(9, 0.375f * Title_ButtonCtrl.sevol);
                    }
                }



                // Standing on a lift grounds the character, refills the hover, and clears the fall
                // guard, join float and ice before the lift's own velocity is added.
                mycvy = 0;

                myj = 0;
                myhovf = false;
                myhovc = 60;


                myfg = false;
                myjoin = false;
                myice = false; /* floorの方が処理がちゃう */

                Vector2 liftvec = mylift.GetComponent<Game_EnemyCtrl>().GetVec();

                myvx += liftvec.x;
                myvy += liftvec.y;
            }


            // リタイヤ敗北
            if (myid == 1 && Game_WarpJudge.missf == true)
            {
                // When myid 0 has missed, myid 1 is forced into a knock-up death; clearing mycvx
                // lets next frame's death setup run.
                myatn = 0;
                myatt = 0;


                mydie = 1;
                mycvx = 0;

                mylift = null;
            }


            // さぁぶっとべろ
            myvx += mycvx;
            // The own velocity is added last, so the collision step sees the full step.
            myvy += mycvy;


            // The first argument is -1 for myid 0 and -2 for myid 1. The results replace position
            // and own velocity, the lift carried into the next frame, and the wall-push flag.
            SHB.SpHitBG(-myid - 1, myx, myy, myvx, myvy, mycvx, mycvy, mylift, mybv, px, py, w, h, bghx, bghy);


            myx = SHB.ret_x;
            myy = SHB.ret_y;

            mycvx = SHB.ret_cvx;
            mycvy = SHB.ret_cvy;

            mylift = SHB.ret_lift;

            mybv = SHB.ret_bv;


            // Same half-unit screen mapping as in the death branch, using the resolved position.
            transform.position = new Vector3(Mathf.Round((myx - Game_FieldScrl.scrx - 200) * 2) / 200, Mathf.Round((myy - Game_FieldScrl.scry - 120) * 2) / 200, 0);


            // 見た目
            anit[0] -= 1;

            // The next blink comes after 180 to 299 frames; the blink pose shows while this
            // counter is below 3.
            if (anit[0] < 0)
            {
                anit[0] = Random.Range(180, 300);
            }


            // The walk cycle lasts 18 frames for character 2 and 30 for the others; dividing by 3
            // or 5 later gives phases 0-5.
            if (Game_WarpJudge.mychara[myid] == 2) // リンリンはスピードが速い
            {
                anit[1] = (anit[1] + 1) % 18;
            } else {
                anit[1] = (anit[1] + 1) % 30;
            }


            // Counts down the turn pose started by a change of facing.
            if (anit[2] > 0)
            {
                anit[2] -= 1;
            }


            if (myride == null)
            {
                // The damage pose is 15 for character 0, 17 for character 2 and 14 for characters
                // 1 and 3.
                if (mydam > 0)
                {
                    switch (Game_WarpJudge.mychara[myid])
                    {
                        // 山ノさん : ジャンプ
                        case 0 :
                            anic = 15;

                            break;


                        // クンクン : ジャンプ
                        case 1 :
                            anic = 14;

                            break;


                        // リンリン : ジャンプ
                        case 2 :
                            anic = 17;

                            break;


                        // サブマリン
                        case 3 :
                            anic = 14;

                            break;
                    }
                } else {
                    // anic packs the choice: % 100 is the frame index, the 100 bit mirrors X, the
                    // 200 bit mirrors Y, and / 400 selects row 0 or the alternate row 1 of Chr.
                    if (myatn == 0) // 攻撃中じゃない
                    {
                        // Only myj == 1 counts as airborne here.
                        if (myj == 1) // 空中　落下中の方が画像早く変わる
                        {
                            // Character 2 has six air poses, one per band of mycvy between 8, 4,
                            // 0, -4 and -8 times pffd.
                            if (Game_WarpJudge.mychara[myid] == 2) // リンリンのみ特別処理
                            {
                                if (mylake == 0)
                                {
                                    // With pffd 0.28125, mycvy 1.5 is below 2.25 but at least
                                    // 1.125, so the pose is 9.
                                    if (mycvy >= 8 * pffd)
                                    {
                                        anic = 8;

                                    } else if (mycvy >= 4 * pffd)
                                        {
                                            anic = 9;

                                        } else if (mycvy >= 0 * pffd)
                                            {
                                                anic = 10;

                                            } else if (mycvy >= -4 * pffd)
                                                {
                                                    anic = 11;

                                                } else if (mycvy >= -8 * pffd)
                                                    {
                                                        anic = 12;

                                                    } else
                                                    {
                                                        anic = 13;
                                                    }
                                } else {
                                    // In liquid only the rising pose 8 and the falling pose 13 are
                                    // used.
                                    if (mycvy >= 0 * pffd)
                                    {
                                        anic = 8;

                                    } else
                                    {
                                        anic = 13;
                                    }
                                }
                            } else {
                                // Other characters use three air poses: rising faster than 3 *
                                // pffd, near the top, and falling faster than 3 * pffd.
                                if (mycvy > 3 * pffd)
                                {
                                    anic = 8;

                                } else if (mycvy >= -3 * pffd)
                                    {
                                        anic = 9;

                                    } else
                                    {
                                        anic = 10;
                                    }
                            }
                        } else {
                            // A turn started within the last 7 frames shows frame 3 before walking
                            // or standing resumes.
                            if (anit[2] > 0) // シェイプチェンジ
                            {
                                anic = 3;
                            } else {
                                // Standing still shows the idle frame, or the blink frame during
                                // the last 3 frames of the blink countdown.
                                if (mycvx == 0)
                                {
                                    if (anit[0] < 3)
                                    {
                                        anic = 1; // まばたき
                                    } else {
                                        anic = 0; // 通常
                                    }
                                } else {
                                    switch (Game_WarpJudge.mychara[myid])
                                    {
                                        // 山ノさん, クンクン : 足踏みスピード同じ
                                        case 0 :
                                        case 1 :
                                        default :
                                            // Phases 0-5 map to frames 4, 5, 4, 6, 7, 6, so each
                                            // step passes through 4 and 6 twice.
                                            switch (anit[1] / 5)
                                            {
                                                case 0 :
                                                case 2 :
                                                    anic = 4; // 歩き 1

                                                    break;

                                                case 1 :
                                                    anic = 5; // 歩き 2

                                                    break;

                                                case 3 :
                                                case 5 :
                                                    anic = 6; // 歩き 3

                                                    break;

                                                case 4 :
                                                    anic = 7; // 歩き 4

                                                    break;
                                            }

                                            break;

                                        // リンリン : 足踏みスピード速い
                                        case 2 :
                                            // The same frame order as above, at 3 frames per phase
                                            // over the 18-frame cycle.
                                            switch (anit[1] / 3)
                                            {
                                                case 0 :
                                                case 2 :
                                                    anic = 4; // 歩き 1

                                                    break;

                                                case 1 :
                                                    anic = 5; // 歩き 2

                                                    break;

                                                case 3 :
                                                case 5 :
                                                    anic = 6; // 歩き 3

                                                    break;

                                                case 4 :
                                                    anic = 7; // 歩き 4

                                                    break;
                                            }

                                            break;

                                        // サブマリン : 足踏みスピード遅い
                                        case 3 :
                                            // Character 3 uses frames 4, 5, 6, 5, 4, 7 over phases
                                            // 0-5.
                                            switch (anit[1] / 5)
                                            {
                                                case 0 :
                                                case 4 :
                                                    anic = 4; // 歩き 1

                                                    break;

                                                case 1 :
                                                case 3 :
                                                    anic = 5; // 歩き 2

                                                    break;

                                                case 2 :
                                                    anic = 6; // 歩き 3

                                                    break;

                                                case 5 :
                                                    anic = 7; // 歩き 4

                                                    break;
                                            }

                                            break;
                                    }
                                }
                            }
                        }
                    } else {
                        // The wing attack cycles frames 9-12, moving on every 2 steps of myatt.
                        if (myatn == 3)
                        {
                            anic = (myatt / 2) % 4 + 9; // 羽
                        } else {
                            // Character 2 uses frames 14, 15 and 16 for myatt below 2, from 2 to
                            // 3, and after that; the others use 11, 12 and 13, except character
                            // 0's level 2 bullet attack, which shows 14 from myatt 4 on.
                            if (Game_WarpJudge.mychara[myid] == 2)
                            {
                                if (myatt < 2)
                                {
                                    anic = 14;
                                } else if (myatt < 4)
                                    {
                                        anic = 15;
                                    } else
                                    {
                                        anic = 16;
                                    }
                            } else if (Game_WarpJudge.mychara[myid] == 0 && Game_WarpJudge.mylevel[myid] == 2 && myatn == 1 && myatt >= 4)
                                {
                                    anic = 14;
                                } else {
                                    if (myatt < 2)
                                    {
                                        anic = 11;
                                    } else if (myatt < 4)
                                        {
                                            anic = 12;
                                        } else
                                        {
                                            anic = 13;
                                        }
                                }
                        }
                    }
                }


                // 攻撃チャージ
                if (myatch >= 90)
                {
                    // From 90 the alternate row shows when charge % 4 is 2 or 3, and from 10 to 89
                    // when charge % 6 is 4 or 5. Adding 400 leaves the frame and flip bits alone,
                    // e.g. 405 is row 1, frame 5, no flip.
                    if (myatch % 4 >= 2)
                    {
                        anic += 400;
                    }
                } else if (myatch >= 10 && myatch % 6 >= 4)
                    {
                        anic += 400;
                    }


                // Row 1 holds the alternate set SetChara picked for the current background.
                mySR.sprite = Chr[anic / 400, anic % 100];
            } else
            {
                // イシソリー
                if (mydam > 0)
                {
                    // Ride pose: hit while in hitstun, otherwise blink or normal.
                    anic = 2;
                } else if (anit[0] < 3)
                    {
                        anic = 1;
                    } else
                    {
                        anic = 0;
                    }
                // anic is below 100 here, so only the facing flips the ride sprite.
                mySR.sprite = rideChr[anic % 100];
            }


            // The anic bits mirror first, then facing left mirrors again with XOR, so a frame
            // already mirrored by anic shows unmirrored when facing left.
            mySR.flipX = ((anic / 100) % 2 == 1);
            mySR.flipY = ((anic / 200) % 2 == 1);
            mySR.flipX ^= (myh == -1);
            }
        }
    }


    /// <summary>
    /// On-foot step. In order: jump or swim stroke, the release brake, character 3's hover, the
    /// running attack and its spawns, starting attacks and charge, horizontal acceleration,
    /// gravity, and last the lava or liquid test. throwpV2 is passed on to character 2's lasers.
    /// </summary>
    void Normal(Vector2 throwpV2)
    {
        // ジャンプ
        if (btn_hojoc[0] > 0 && myjoin == false)
        {
            // Fully submerged, each buffered press is a swim stroke of 12 * pffd, capped at 18 *
            // pffd, e.g. +2.25 up to 3.375 with pffd 0.1875; it also ends a join float.
            if (mylake == 2)
            {
                // 液中で浮けた!
                if (Game_WarpJudge.mychara[myid] == 2)
                {
                    soundM.sePlay(12, 0.375f * Title_ButtonCtrl.sevol);

                } else {
                    soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
                }

                myjoin = false;
                myj = 1;
                myj_hojoc = 0;

                mycvy += 12 * pffd;

                if (mycvy > 18 * pffd)
                {
                    mycvy = 18 * pffd;
                }

                mylift = null;
                btn_hojoc[0] = 0;
            } else if ((myj == 0 || mylake == 1 || (myj_hojoc > 0 && myfg == false))) // 地上、液面、または足場を離れた直後
                    {
                        // A jump is accepted only when no attack is running; otherwise the
                        // buffered press waits out its remaining frames.
                        if (myatn == 0) // 攻撃中でない
                        {
                            if (Game_WarpJudge.mychara[myid] == 2)
                            {
                                // リンリン
                                soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);  

                            } else {
                                soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
                            }

                            myj = 1;
                            myj_hojoc = 0;

                            // Jump speed is pfjh * pffd: 6.375 for character 0, 5.25 for character
                            // 1, 7.171875 for character 2 and 5.8125 for character 3.
                            mycvy = pfjh * pffd;
                            mylift = null;
                            btn_hojoc[0] = 0;
                        }
                    }
        }


        // ボタンを離すと上昇が弱まる
        if (Game_GetButton.btn[myid, 0, 4] == false && mycvy > 0) // 上向きジャンプ中(落下してるときは最初からpffd)
        {
            // Releasing button 4 while rising takes an extra pffd per frame (half that in liquid),
            // so the jump is cut short; setting myj also marks any upward launch as airborne.
            myj = 1;

            // The fall guard and the join float skip the release brake.
            if (myfg == false && myjoin == false)
            {
                if (mylake != 0)
                {
                    mycvy -= pffd / 2;
                } else {
                    mycvy -= pffd;
                }
            }
        }


        // ホバーふわふわ
        if (Game_WarpJudge.mychara[myid] == 3 && myj == 1 && myjoin == false && mycvy <= 0 && mylake == 0)
        {
            // Hover needs button 4 held and the jump buffer at 3 or less: a jump that consumed the
            // press zeroed it, while an unused mid-air press has to age 3 frames first.
            if (Game_GetButton.btn[myid, 0, 4] == true && btn_hojoc[0] <= 3)
            {
                if (myhovc > 0)
                {
                    myhovf = true;
                } else {
                    myhovf = false;
                }
            } else {
                // Letting go mid-hover empties the hover budget, so the glide cannot be restarted
                // before landing.
                if (myhovf == true)
                {
                    myhovc = 0;
                }

                myhovf = false;
            }
        } else {
            myhovf = false;
        }


        // こうげき〜
        if (myatn != 0)
        {
            // The loop counter j is reused for the wing spread and the three charged shots.
            int j = 0;


            // Wing attack: sounds at 6, 12 and 18 at falling volume, eight kind-58 objects with
            // second parameter -4 to 3 at frame 6 on level 2, and the end at 24.
            if (myatn == 3)
            {
                myatt += 1;

                if (myatt == 6)
                {
                    soundM.sePlay(13, 0.28125f * Title_ButtonCtrl.sevol);
                } else if (myatt == 12)
                    {
                        soundM.sePlay(13, 0.1875f * Title_ButtonCtrl.sevol);
                    } else if (myatt == 18)
                        {
                            soundM.sePlay(13, 0.09375f * Title_ButtonCtrl.sevol);
                        }


                if (myatt == 6 && Game_WarpJudge.mylevel[myid] == 2)
                {
                    for (j = -4; j < 4; j++)
                    {
                        enpEB.EnemyBorn(-1, 58, myx, myy - 6, null, new float[]{myid * 16 + myatid, j});
                    }
                }


                // Ending the wing attack advances the attack ID like other attacks but leaves
                // myatcl alone.
                if (myatt >= 24)
                {
                    myatn = 0;
                    myatt = 0;
                    myatid = (myatid + 1) % 16;
                }
            } else {
                if (myatn == 1)
                {
                    if (myatt >= 6)
                    {
                        // Character 0 at level 2 waits at 6 while button 5 stays held, raising
                        // myatcl from -1 up to 9 (10 frames at most). It then waits at 7 while
                        // myatcl counts back below 0 and jumps to 12, so the extend and retract
                        // phases take equal time.
                        if (Game_WarpJudge.mychara[myid] == 0 && Game_WarpJudge.mylevel[myid] == 2) // テンペスト
                        {
                            if (myatt == 6)
                            {
                                if (Game_GetButton.btn[myid, 0, 5] == false || myatcl > 8)
                                {
                                    myatt += 1;
                                } else {
                                    myatcl += 1;
                                }
                            } else {
                                myatcl -= 1;

                                if (myatcl < 0)
                                {
                                    myatt = 12;
                                }
                            }
                        } else if (Game_WarpJudge.mychara[myid] == 3 && Game_WarpJudge.mylevel[myid] == 2) // スパーク
                        {
                            // Character 3 at level 2 waits at 6 for as long as button 5 is held,
                            // with no limit, and ends at 12 on release.
                            if (Game_GetButton.btn[myid, 0, 5] == false)
                            {
                                myatt = 12;
                            }
                        } else
                        {
                            myatt += 1;
                        }
                    } else
                    {
                        myatt += 1;
                    }
                } else
                {
                    myatt += 1;
                }


                // Until the release frame the direction follows buttons 0 and 1. Character 2 at
                // level 1 or more in the air can turn a bullet attack into the wing attack with
                // button 1, restarting the timer at 0.
                if (myatt < 4) // 攻撃発射可能タイミング
                {
                    if (myj == 1 && Game_WarpJudge.mychara[myid] == 2 && Game_WarpJudge.mylevel[myid] >= 1 && myatn == 1)
                    {
                        if (Game_GetButton.btn[myid, 0, 1] == true)
                        {
                            soundM.sePlay(13, 0.375f * Title_ButtonCtrl.sevol);

                            myatn = 3;
                            myatt = 0;

                        }
                    } else if(Game_GetButton.btn[myid, 0, 0] == true && Game_GetButton.btn[myid, 0, 1] == false)
                    {
                        // 左
                        myath = 1;

                    } else if (Game_GetButton.btn[myid, 0, 0] == false && Game_GetButton.btn[myid, 0, 1] == true)
                        {
                            // 右
                            myath = 2;


                        } else
                        {
                            // それ以外（左右同時 or なにも押してない）
                            myath = 0;
                        }
                }


                // Release frame for myatn 1 and 2.
                if (myatt == 4) // 攻撃発射 （羽はタイミング違うのでこれに入ってない）
                {
                    // Bullet attacks spawn at this point only at level 2 and only for characters 1
                    // and 2.
                    if (myatn == 1)
                    {
                        if (Game_WarpJudge.mylevel[myid] == 2)
                        {
                            if (Game_WarpJudge.mychara[myid] == 1)
                            {
                                enpEB.EnemyBorn(-1, 56, myx + 38 * myh, myy - 2, null, new float[]{myid * 16 + myatid, myh});

                            } else if (Game_WarpJudge.mychara[myid] == 2)
                                {
                                    // Character 2's second parameter is (myh - 1) * 2: 0 facing
                                    // right, -4 facing left.
                                    enpEB.EnemyBorn(-1, 58, myx + 10 * myh, myy - 6, null, new float[]{myid * 16 + myatid, (myh - 1) * 2});
                                }
                        }
                    } else
                        {
                            // ポイント消費攻撃
                            if (Game_WarpJudge.equip[1])
                            {
                                // ポイント半減
                                Game_WarpJudge.point = Mathf.Max(Game_WarpJudge.point - pfshotc / 2, 0);
                            } else {
                                // Points never fall below 0, e.g. 5 points minus a cost of 6 gives
                                // 0.
                                Game_WarpJudge.point = Mathf.Max(Game_WarpJudge.point - pfshotc, 0);
                            }


                            // Redraws the point display after the deduction.
                            bgWJ.DrawPoint();


                            // Below 90 charge one shot is spawned; at 90 or more three, told apart
                            // by the third parameter 1-3 (2-4 for character 1).
                            if (myatch < 90)
                            {
                                switch (Game_WarpJudge.mychara[myid])
                                {
                                    // 山ノさんショット
                                    case 0 :
                                        enpEB.EnemyBorn(-1, 55, myx + 10 * myh, myy,  null, new float[]{myid * 16 + myatid, myh, 0});

                                        break;


                                    // クンクンショット
                                    case 1 :
                                        // With myath 2, character 1 spawns 12 units lower with
                                        // parameter 1; otherwise it passes this object to
                                        // EnemyBorn with parameter 0.
                                        if (myath == 2)
                                        {
                                        enpEB.EnemyBorn(-1, 57, myx + 10 * myh, myy - 2 - 12,  null, new float[]{myid * 16 + myatid, myh, 1});
                                        } else {
                                            enpEB.EnemyBorn(-1, 57, myx + 10 * myh, myy - 2,  gameObject, new float[]{myid * 16 + myatid, myh, 0});
                                        }

                                        break;


                                    // リンリンレーザー
                                    case 2 :
                                        // The laser also gets the displacement kept at the start
                                        // of Update.
                                        enpEB.EnemyBorn(-1, 59, myx + 10 * myh, myy - 6,  null, new float[]{myid * 16 + myatid, myh, 0, throwpV2.x, throwpV2.y});

                                        break;


                                    // サブマリン波形棒
                                    case 3 :
                                        enpEB.EnemyBorn(-1, 61, myx + 10 * myh, myy,  null, new float[]{myid * 16 + myatid, myh, 0});

                                        break;
                                }
                            } else
                            {
                                // チャージ攻撃
                                switch (Game_WarpJudge.mychara[myid])
                                {
                                    // 山ノさん
                                    case 0 :
                                        // Three shots share a position and differ only in the
                                        // third parameter.
                                        for (j = 0; j < 3; j++)
                                        {
                                            enpEB.EnemyBorn(-1, 55 , myx + 10 * myh, myy,  null, new float[]{myid * 16 + myatid, myh, j + 1});
                                        }

                                        break;


                                    // クンクン
                                    case 1 :
                                        for (j = 0; j < 3; j++)
                                        {
                                            enpEB.EnemyBorn(-1, 57, myx + 10 * myh, myy - 2,  null, new float[]{myid * 16 + myatid, myh, j + 2});
                                        }

                                        break;


                                    // リンリン
                                    case 2 :
                                        for (j = 0; j < 3; j++)
                                        {
                                            enpEB.EnemyBorn(-1, 59, myx + 10 * myh, myy - 6,  null, new float[]{myid * 16 + myatid, myh, j + 1, throwpV2.x, throwpV2.y});
                                        }

                                        break;


                                    // サブマリン
                                    case 3 :
                                        for (j = 0; j < 3; j++)
                                        {
                                            enpEB.EnemyBorn(-1, 61, myx + 10 * myh, myy,  null, new float[]{myid * 16 + myatid, myh, j + 1});
                                        }

                                        break;
                                }
                            }


                            // The charge is spent by the shot, including a tapped shot that fired
                            // with a small charge.
                            myatch = 0;
                        }
                }


                // こうげき終了
                if (myatt >= 12)
                {
                    // Ends bullet and point attacks: the chain count returns to -1 and the next
                    // attack gets the next ID.
                    myatn = 0;
                    myatt = 0;

                    myatcl = -1;
                    myatid = (myatid + 1) % 16; // 発射された攻撃のIDは16種類ある
                }
            }
        }


        // こうげき開始
        if (myatn == 0 && myjoin == false)
        {
            // A buffered button-5 press starts an attack; character 2 at level 1 or more in the
            // air with button 1 held gets the wing attack instead of a bullet.
            if (btn_hojoc[1] > 0)
            {
                soundM.sePlay(13, 0.375f * Title_ButtonCtrl.sevol);


                // The wing path leaves myath as it was; only the bullet path reads the direction
                // buttons.
                if (myj == 1 && Game_WarpJudge.mychara[myid] == 2 && Game_WarpJudge.mylevel[myid] >= 1 && Game_GetButton.btn[myid, 0, 1])
                {
                    myatn = 3;
                } else {
                    myatn = 1;

                    if (Game_GetButton.btn[myid, 0, 0] == true && Game_GetButton.btn[myid, 0, 1] == false)
                    {
                        // 左
                        myath = 1;

                    } else if(Game_GetButton.btn[myid, 0, 0] == false && Game_GetButton.btn[myid, 0, 1] == true)
                        {
                            // 右
                            myath = 2;

                        } else
                        {
                            // それ以外（左右同時 or なにも押してない）
                            myath = 0;
                        }
                }


                btn_hojoc[1] = 0;
            }


            // Point attacks need points; with none, any charge is dropped.
            if (Game_WarpJudge.point > 0)
            {
                // Fires on a buffered button-6 press outside the cooldown, or on releasing button
                // 6 with at least 20 charge. A tap fires at once, and a later release fires the
                // charged shot.
                if ((btn_hojoc[2] > 0 && btn_hojoc[3] <= 0) || (Game_GetButton.btn[myid, 0, 6] == false && myatch >= 20))
                {
                    // The release path starts the cooldown so that a fresh press right after it
                    // does not fire a second shot.
                    if (Game_GetButton.btn[myid, 0, 6] == false && myatch >= 20)
                    {
                        btn_hojoc[3] = 6;
                    }


                    if (myatch < 90)
                    {
                        soundM.sePlay(14, 0.375f * Title_ButtonCtrl.sevol);

                    } else
                    {
                        soundM.sePlay(15, 0.375f * Title_ButtonCtrl.sevol);
                    }


                    myatn = 2;

                    if (Game_GetButton.btn[myid, 0, 0] == true && Game_GetButton.btn[myid, 0, 1] == false)
                    {
                        // 左
                        myath = 1;

                    } else if(Game_GetButton.btn[myid, 0, 0] == false && Game_GetButton.btn[myid, 0, 1] == true)
                        {
                            // 右
                            myath = 2;

                        } else
                        {
                            // それ以外（左右同時 or なにも押していない）
                            myath = 0;
                        }


                    btn_hojoc[2] = 0;
                } else if (Game_GetButton.btn[myid, 0, 6] == false && 20 > myatch && myatch > 0)
                {
                    // チャージ中に離しちゃった
                    myatch = 0;
                }
            } else
            {
                // ポイントがない
                myatch = 0;
            }
        }


        // Charge builds while button 6 is held, also during a bullet attack, but not during a
        // point attack or the join float; 90 takes 90 frames, or 45 with equip[2].
        if (Game_GetButton.btn[myid, 0, 6] == true && myatn != 2 && myjoin == false)
        {
            if (Game_WarpJudge.equip[2] == true)
            {
                myatch += 2;
            } else {
                myatch += 1;
            }
        }


        // いどう
        if ((myatn == 0 || myj == 1) && myjoin == false)
        {
                // Steering works when no attack runs or when airborne; a grounded attack only
                // brakes.
                if (Game_GetButton.btn[myid, 0, 2] == true)
                {
                    // Facing changes only when no attack runs, so shots in flight keep the
                    // attack's facing.
                    if (myatn == 0 && myh != -1)
                    {
                        anit[2] = 7;

                        myh = -1;
                    }


                    // Character 2 gains a tenth of pfrd per frame (0.325, so 10 frames to full
                    // speed), a twentieth in liquid up to half speed, and a ninetieth on ice.
                    if (Game_WarpJudge.mychara[myid] == 2)
                    {
                        if (mylake != 0)
                        {
                            mycvx = Mathf.Max(mycvx - pfrd / 20, -pfrs / 2);
                        } else if (myice == true)
                            {
                                mycvx = Mathf.Max(mycvx - pfrd / 90, -pfrs);
                            } else
                            {
                                mycvx = Mathf.Max(mycvx - pfrd / 10, -pfrs);
                            }
                    } else
                    {
                        // From standstill, other characters reach full speed in one frame on plain
                        // ground (0 to -2.5 for character 0), in 10 frames in the air and 60 on
                        // ice, and gain half of pfrd in liquid up to half speed. An attack in the
                        // air falls through to the full rate.
                        if (mylake != 0)
                        {
                            mycvx = Mathf.Max(mycvx - pfrd / 2, -pfrs / 2);
                        } else if (myice == true)
                            {
                                mycvx = Mathf.Max(mycvx - pfrd / 60, -pfrs);
                            } else if (myj == 1 && myatn == 0)
                            {
                                mycvx = Mathf.Max(mycvx - pfrd / 10, -pfrs);
                            } else
                            {
                                mycvx = Mathf.Max(mycvx - pfrd, -pfrs);
                            }
                    }
                } else if (Game_GetButton.btn[myid, 0, 3] == true)
                {
                    if (myatn == 0 && myh != 1)
                    {
                        anit[2] = 7;

                        myh = 1;
                    }


                    if (Game_WarpJudge.mychara[myid] == 2)
                    {
                        if (mylake != 0)
                        {
                            mycvx = Mathf.Min(mycvx + pfrd / 20, pfrs / 2);
                        } else if (myice == true)
                            {
                                mycvx = Mathf.Min(mycvx + pfrd / 90, pfrs);
                            } else
                            {
                                mycvx = Mathf.Min(mycvx + pfrd / 10, pfrs);
                            }
                    } else
                    {
                        if (mylake != 0)
                        {
                            mycvx = Mathf.Min(mycvx + pfrd / 2, pfrs / 2);
                        } else if (myice == true)
                            {
                                mycvx = Mathf.Min(mycvx + pfrd / 60, pfrs);
                            } else if (myj == 1 && myatn == 0)
                            {
                                mycvx = Mathf.Min(mycvx + pfrd / 10, pfrs);
                            } else
                            {
                                mycvx = Mathf.Min(mycvx + pfrd, pfrs);
                            }
                    }
                } else if (mycvx > 0)
                {
                    // With no direction held, speed brakes toward 0 at the same rate as
                    // acceleration and is clamped so it never changes sign.
                    if (Game_WarpJudge.mychara[myid] == 2)
                    {
                        if (mylake > 0)
                        {
                            mycvx = Mathf.Max(mycvx - pfrd / 20, 0);
                        } else if (myice == true)
                            {
                                mycvx = Mathf.Max(mycvx - pfrd / 90, 0);
                            } else
                            {
                                mycvx = Mathf.Max(mycvx - pfrd / 10, 0);
                            }
                    } else
                    {
                        if (mylake != 0)
                        {
                            mycvx = Mathf.Max(mycvx - pfrd / 2, 0);
                        } else if (myice == true)
                            {
                                mycvx = Mathf.Max(mycvx - pfrd / 60, 0);
                            } else if (myj == 1 && myatn == 0)
                            {
                                mycvx = Mathf.Max(mycvx - pfrd / 10, 0);
                            } else
                            {
                                mycvx = Mathf.Max(mycvx - pfrd, 0);
                            }
                    }
                } else if (mycvx < 0)
                {
                    if (Game_WarpJudge.mychara[myid] == 2)
                    {
                        if (mylake != 0)
                        {
                            mycvx = Mathf.Min(mycvx + pfrd / 20, 0);
                        } else if (myice == true)
                            {
                                mycvx = Mathf.Min(mycvx + pfrd / 90, 0);
                            } else
                            {
                                mycvx = Mathf.Min(mycvx + pfrd / 10, 0);
                            }
                    } else
                    {
                        if (mylake != 0)
                        {
                            mycvx = Mathf.Min(mycvx + pfrd / 2, 0);
                        } else if (myice == true)
                            {
                                mycvx = Mathf.Min(mycvx + pfrd / 60, 0);
                            } else if (myj == 1 && myatn == 0)
                            {
                                mycvx = Mathf.Min(mycvx + pfrd / 10, 0);
                            } else
                            {
                                mycvx = Mathf.Min(mycvx + pfrd, 0);
                            }
                    }
                }
        } else if (mycvx > 0)
            {
                // Steering is locked, so only braking applies.
                if (Game_WarpJudge.mychara[myid] == 2)
                {
                    if (mylake != 0)
                    {
                        mycvx = Mathf.Max(mycvx - pfrd / 20, 0);
                    } else if (myice == true)
                        {
                            mycvx = Mathf.Max(mycvx - pfrd / 90, 0);
                        } else
                        {
                            mycvx = Mathf.Max(mycvx - pfrd / 10, 0);
                        }
                } else
                {
                    if (mylake != 0)
                    {
                        mycvx = Mathf.Max(mycvx - pfrd / 2, 0);
                    } else if (myice == true)
                        {
                            mycvx = Mathf.Max(mycvx - pfrd / 60, 0);
                        } else if (myj == 1 && myatn == 0)
                        {
                            mycvx = Mathf.Max(mycvx - pfrd / 10, 0);
                        } else
                        {
                            mycvx = Mathf.Max(mycvx - pfrd, 0);
                        }
                }
            } else if (mycvx < 0)
            {
                if (Game_WarpJudge.mychara[myid] == 2)
                {
                    if (mylake != 0)
                    {
                        mycvx = Mathf.Min(mycvx + pfrd / 20, 0);
                    } else if (myice == true)
                        {
                            mycvx = Mathf.Min(mycvx + pfrd / 90, 0);
                        } else
                        {
                            mycvx = Mathf.Min(mycvx + pfrd / 10, 0);
                        }
                } else
                {
                    if (mylake != 0)
                    {
                        mycvx = Mathf.Min(mycvx + pfrd / 2, 0);
                    } else if (myice == true)
                        {
                            mycvx = Mathf.Min(mycvx + pfrd / 60, 0);
                        } else if (myj == 1 && myatn == 0)
                        {
                            mycvx = Mathf.Min(mycvx + pfrd / 10, 0);
                        } else
                        {
                            mycvx = Mathf.Min(mycvx + pfrd, 0);
                        }
                }
            }


        // 重力
        if (myfg == true || myjoin == true)
        {
            // The fall guard and the join float use a fixed 0.1875 step whatever pffd is, with the
            // same -24 * pffd limit.
            mycvy -= 0.1875f;

            if (mycvy < (-24f * pffd))
            {
                mycvy = -24f * pffd;
            }
        } else if (mylake > 0) // 液中
            {
                // In liquid gravity is halved and terminal speed is 12 * pffd.
                mycvy -= pffd / 2;


                if (mycvy < -12f * pffd)
                {
                    mycvy = -12f * pffd;
                }
            } else if (myhovf == true)
            {
                // Hovering holds vertical speed at 0 and spends one hover frame; the sound repeats
                // every 4 frames.
                mycvy = 0;
                myhovc -= 1;


                if (myhovc % 4 == 3)
                {
                    soundM.sePlay(16, 0.375f * Title_ButtonCtrl.sevol);
                }
            } else
            {
                // Terminal speed is 24 * pffd: 4.5 for pffd 0.1875, 6.75 for character 2.
                mycvy -= pffd;

                if (mycvy < (-24f * pffd))
                {
                    mycvy = -24f * pffd;
                }
            }


        // 溶岩突入判定
        if (Game_StageInit.laken != 0)
        {
            // Lava (laken nonzero) is tested at the collider's bottom edge, myy + py - h / 2; a
            // negative lakeh turns the test off.
            if (myy + py - h / 2 <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
            {
                if (mydie == 0)
                {
                    // A spring bounces the character off the lava instead of killing it, but not
                    // during the fall guard or join float, nor when lakeh is 3072 (32 * 96) or
                    // more.
                    if (Game_WarpJudge.spring > 0 && !myfg && !myjoin && Game_StageInit.lakeh < 32f * 96)
                    {
                        // 浮く
                        soundM.sePlay(56, 0.375f * Title_ButtonCtrl.sevol);

                        // The character is placed with its bottom edge on the surface, launched at
                        // 8.25 with no hover left, and given 180 frames of invincibility.
                        myy = Game_StageInit.lakeh - py + h / 2;
                        mycvy = 8.25f;

                        myj = 1;

                        myhovf = false;
                        myhovc = 0;

                        mylift = null;

                        myfg = true; // 連続浮上防止

                        mymutd = 180;


                        Game_WarpJudge.spring -= 1;
                        
                        return;
                    }


                    // Lava empties the life gauge at once and starts a lava death; mycvx = 0 lets
                    // the death setup run next frame.
                    soundM.sePlay(22, 0.375f * Title_ButtonCtrl.sevol);


                    Game_WarpJudge.mylife[myid] = 0;
                    bgWJ.DrawGuage(myid);


                    // しんでます
                    myatn = 0;
                    myatt = 0;
                    mydie = 2;
                    mycvx = 0;

                    mylift = null;
                }

                // Returns whenever the character is in lava, even if already dead, so the liquid
                // state is not updated.
                return;
            }
        } else
        {
            // Liquid is tested at the collider centre, myy + py: within 16 units below lakeh
            // counts as the surface, deeper as submerged, e.g. with lakeh 100 a centre at 90 is
            // surface and at 80 submerged.
            if (myy + py <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
            {
                if (Game_StageInit.lakeh - 16 < myy + py)
                {
                    // Entering from the air stops vertical motion with a splash; coming up from
                    // submerged to the surface gives a 6 * pffd hop.
                    if (mylake == 0)
                    {
                        soundM.sePlay(20, 0.375f * Title_ButtonCtrl.sevol);

                        mycvy = 0;
                    } else
                    {
                        if (mylake == 2)
                        {
                            mycvy = 6 * pffd;
                        }
                    }

                    mylake = 1;
                } else
                {
                    mylake = 2;
                }

                // Any liquid contact clears the fall guard.
                myfg = false;
            } else
            {
                // Out of liquid, including stages where lakeh is negative.
                mylake = 0;
            }
        }
    }


    /// <summary>
    /// Ride 1: a fixed 5.8125 jump, 3.75 top speed reached in one frame on the ground, and 36-frame
    /// shot spacing. Hopper and Heli repeat its dismount and shot code.
    /// </summary>
    void Buggy()
    {
        // ジャンプ
        if ((Game_GetButton.btn[myid, 1, 4] == true && Game_GetButton.btn[myid, 0, 0] == true) || (Game_GetButton.btn[myid, 0, 4] == true && Game_GetButton.btn[myid, 1, 0] == true))
        {
            // Dismount: button 4 pressed while button 0 is held, or the reverse. Submerged it is a
            // swim stroke, otherwise a normal jump unless the fall guard is on; either way attack
            // and charge are cleared and the ride is released.
            if (mylake == 2)
            {
                // 液中で浮けた!
                if (Game_WarpJudge.mychara[myid] == 2)
                {
                    soundM.sePlay(12, 0.375f * Title_ButtonCtrl.sevol);

                } else {
                    soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
                }

                myatn = 0;
                myatt = 0;

                myatcl = -1;
                myatch = 0;

                myjoin = false;
                myj = 1;
                myj_hojoc = 0;

                mycvy += 12 * pffd;

                if (mycvy > 18 * pffd)
                {
                    mycvy = 18 * pffd;
                }

                mylift = null;
                btn_hojoc[0] = 0;

                // The ride is detached through SetParent(null) before the reference is dropped.
                myride.GetComponent<Game_EnemyCtrl>().SetParent(null);
                myride = null;
            } else if (myfg == false)
                {
                    if (Game_WarpJudge.mychara[myid] == 2)
                    {
                        // リンリン
                        soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);  

                    } else {
                        soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
                    }

                    myatn = 0;
                    myatt = 0;

                    myatcl = -1;
                    myatch = 0;

                    myj = 1;
                    myj_hojoc = 0;

                    mycvy = pfjh * pffd;
                    mylift = null;
                    btn_hojoc[0] = 0;


                    myride.GetComponent<Game_EnemyCtrl>().SetParent(null);
                    myride = null;
                }
        }


        // After a dismount the rest of this routine is skipped, so the ride's physics do not run
        // on that frame.
        if (myride == null)
        {
            return;
        }


        if (btn_hojoc[0] > 0 && myjoin == false)
        {
            // A ride jump from the ground or within the coyote window; only the dismount path sets
            // the character's jump speed.
            if (myj == 0 || (myj_hojoc > 0 && myfg == false)) // 地上、または足場を離れた直後
            {
                if (Game_WarpJudge.mychara[myid] == 2)
                {
                    // リンリン
                    soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);  

                } else {
                    soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
                }

                myj = 1;
                myj_hojoc = 0;

                // Fixed launch speed independent of the character.
                mycvy = 5.8125f;
                mylift = null;
                btn_hojoc[0] = 0;
            }
        }


        // ボタンを離すと上昇が弱まる
        if (Game_GetButton.btn[myid, 0, 4] == false && mycvy > 0) // 上向きジャンプ中
        {
            // Releasing button 4 while rising removes an extra 0.1875 per frame.
            myj = 1;

            if (myfg == false && myjoin == false)
            {
                mycvy -= 0.1875f;
            }
        }


        myhovf = false;


        // こうげき〜
        if (myatn != 0)
        {
            myatt += 1;
            

            // 弾を発射
            if (myatt == 1)
            {
                // A kind-62 shot spawns on the first attack frame, 2 units higher for character 1,
                // with the character as the third parameter.
                if (Game_WarpJudge.mychara[myid] == 1)
                {
                    enpEB.EnemyBorn(-1, 62, myx + 10 * myh, myy - 10,  null, new float[]{myid * 16 + myatid, myh, Game_WarpJudge.mychara[myid]});
                } else {
                    enpEB.EnemyBorn(-1, 62, myx + 10 * myh, myy - 8,  null, new float[]{myid * 16 + myatid, myh, Game_WarpJudge.mychara[myid]});
                }
            }


            // Ending at 36 keeps shots at least 36 frames apart.
            if (myatt >= 36)
            {
                myatn = 0;
                myatt = 0;

                myatid = (myatid + 1) % 16;
            }
        }


        // こうげき開始
        if (myatn == 0 && myjoin == false)
        {
            if (btn_hojoc[1] > 0)
            {
                // 弾発射
                soundM.sePlay(14, 0.375f * Title_ButtonCtrl.sevol);


                // myatn 4 marks a ride shot with a fixed direction of 0.
                myatn = 4;
                myath = 0;


                btn_hojoc[1] = 0;
            }
        }


        // Chain and charge are cleared every frame, so point attacks cannot be charged while
        // riding.
        myatcl = -1;
        myatch = 0;

        // ふわふわしてないときの移動
        // イシソリーは動いた瞬間速いよお
        if (myjoin == false)
        {
            if (Game_GetButton.btn[myid, 0, 2] == true)
            {
                if (myh != -1)
                {
                    anit[2] = 7;
                }

                myh = -1;


                // In the air speed changes by 0.375 per frame up to 3.75; on the ground it reaches
                // 3.75 in one frame and stops in one frame.
                if (myj == 1)
                {
                    mycvx = Mathf.Max(mycvx - (0.1875f * 2), -(3f * 1.25f));
                } else {
                    mycvx = Mathf.Max(mycvx - (3f * 1.25f), -(3f * 1.25f));
                }
            } else if (Game_GetButton.btn[myid, 0, 3] == true)
            {
                if (myh != 1)
                {
                    anit[2] = 7;
                }

                myh = 1;


                if (myj == 1)
                {
                    mycvx = Mathf.Min(mycvx + (0.1875f * 2), (3f * 1.25f));
                } else {
                    mycvx = Mathf.Min(mycvx + (3f * 1.25f), (3f * 1.25f));
                }
            } else if (mycvx > 0)
            {
                if (myj == 1)
                {
                    mycvx = Mathf.Max(mycvx - (0.1875f * 2), 0);
                } else {
                    mycvx = Mathf.Max(mycvx - (3f * 1.25f), 0);
                }
            } else if (mycvx < 0)
            {
                if (myj == 1)
                {
                    mycvx = Mathf.Min(mycvx + (0.1875f * 2), 0);
                } else {
                    mycvx = Mathf.Min(mycvx + (3f * 1.25f), 0);
                }
            }
        } else if (mycvx > 0)
            {
                if (myj == 1)
                {
                    mycvx = Mathf.Max(mycvx - (0.1875f * 2), 0);
                } else {
                    mycvx = Mathf.Max(mycvx - (3f * 1.25f), 0);
                }
            } else if (mycvx < 0)
            {
                if (myj == 1)
                {
                    mycvx = Mathf.Min(mycvx + (0.1875f * 2), 0);
                } else {
                    mycvx = Mathf.Min(mycvx + (3f * 1.25f), 0);
                }
            }


        // 重力
        mycvy -= 0.1875f;
        // Gravity 0.1875 per frame with a -4.5 limit.
        if (mycvy < -4.5f)
        {
            mycvy = -4.5f;
        }


        // 溶岩突入判定
        if (Game_StageInit.laken != 0)
        {
            // Same lava and spring handling as on foot.
            if (myy + py - h / 2 <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
            {
                if (mydie == 0)
                {
                    if (Game_WarpJudge.spring > 0 && !myfg && !myjoin && Game_StageInit.lakeh < 32f * 96)
                    {
                        // 浮く
                        soundM.sePlay(56, 0.375f * Title_ButtonCtrl.sevol);

                        myy = Game_StageInit.lakeh - py + h / 2;
                        mycvy = 8.25f;

                        myj = 1;

                        myhovf = false;
                        myhovc = 0;

                        mylift = null;

                        myfg = true; // 連続浮上防止

                        mymutd = 180;


                        Game_WarpJudge.spring -= 1;

                        return;
                    }


                    soundM.sePlay(22, 0.375f * Title_ButtonCtrl.sevol);


                    Game_WarpJudge.mylife[myid] = 0;
                    bgWJ.DrawGuage(myid);


                    // しんでます
                    myatn = 0;
                    myatt = 0;
                    mydie = 2;
                    mycvx = 0;
                
                    mylift = null;
                
                    return;
                }
            }
        } else
        {
            // Only the liquid state changes: entering keeps the current vertical speed, and the
            // fall guard is left as it is.
            if (myy + py <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
            {
                if (Game_StageInit.lakeh - 16 < myy + py)
                {
                    if (mylake == 0)
                    {
                        // 潜水艦と同じ効果音
                        soundM.sePlay(20, 0.375f * Title_ButtonCtrl.sevol);
                    }

                    mylake = 1;
                } else
                {
                    mylake = 2;
                }
            } else
            {
                mylake = 0;
            } 
        }
    }


    /// <summary>
    /// Ride 2: a high fixed jump, a slow ground crawl, fast air movement and immediate stops.
    /// </summary>
    void Hopper()
    {
        // ジャンプ
        if ((Game_GetButton.btn[myid, 1, 4] == true && Game_GetButton.btn[myid, 0, 0] == true) || (Game_GetButton.btn[myid, 0, 4] == true && Game_GetButton.btn[myid, 1, 0] == true))
        {
            if (mylake == 2)
            {
                // 液中で浮けた!
                if (Game_WarpJudge.mychara[myid] == 2)
                {
                    soundM.sePlay(12, 0.375f * Title_ButtonCtrl.sevol);

                } else {
                    soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
                }

                myatn = 0;
                myatt = 0;

                myatcl = -1;
                myatch = 0;

                myjoin = false;
                myj = 1;
                myj_hojoc = 0;

                mycvy += 12 * pffd;

                if (mycvy > 18 * pffd)
                {
                    mycvy = 18 * pffd;
                }

                mylift = null;
                btn_hojoc[0] = 0;

                myride.GetComponent<Game_EnemyCtrl>().SetParent(null);
                myride = null;
            } else if (myfg == false)
                {
                    if (Game_WarpJudge.mychara[myid] == 2)
                    {
                        // リンリン
                        soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);  

                    } else {
                        soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
                    }

                    myatn = 0;
                    myatt = 0;

                    myatcl = -1;
                    myatch = 0;

                    myj = 1;
                    myj_hojoc = 0;

                    mycvy = pfjh * pffd;
                    mylift = null;
                    btn_hojoc[0] = 0;


                    myride.GetComponent<Game_EnemyCtrl>().SetParent(null);
                    myride = null;
                }
        }


        // After a dismount the ride's physics are skipped for this frame.
        if (myride == null)
        {
            return;
        }


        if (btn_hojoc[0] > 0 && myjoin == false)
        {
            if (myj == 0 || (myj_hojoc > 0 && myfg == false)) // 地上、または足場を離れた直後
            {
                if (Game_WarpJudge.mychara[myid] == 2)
                {
                    // リンリン
                    soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);  

                } else {
                    soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
                }

                myj = 1;
                myj_hojoc = 0;

                // Fixed launch speed of 8.0625, higher than Buggy's.
                mycvy = 8.0625f;
                mylift = null;
                btn_hojoc[0] = 0;
            }
        }


        // ボタンを離すと上昇が弱まる
        if (Game_GetButton.btn[myid, 0, 4] == false && mycvy > 0) // 上向きジャンプ中
        {
            myj = 1;

            if (myfg == false && myjoin == false)
            {
                mycvy -= 0.1875f;
            }
        }


        myhovf = false;

        
        // こうげき〜
        if (myatn != 0)
        {
            myatt += 1;
            

            // 弾を発射
            if (myatt == 1)
            {
                if (Game_WarpJudge.mychara[myid] == 1)
                {
                    enpEB.EnemyBorn(-1, 62, myx + 10 * myh, myy - 10,  null, new float[]{myid * 16 + myatid, myh, Game_WarpJudge.mychara[myid]});
                } else {
                    enpEB.EnemyBorn(-1, 62, myx + 10 * myh, myy - 8,  null, new float[]{myid * 16 + myatid, myh, Game_WarpJudge.mychara[myid]});
                }
            }


            if (myatt >= 36)
            {
                myatn = 0;
                myatt = 0;

                myatid = (myatid + 1) % 16;
            }
        }


        // こうげき開始
        if (myatn == 0 && myjoin == false)
        {
            if (btn_hojoc[1] > 0)
            {
                // 弾発射
                soundM.sePlay(14, 0.375f * Title_ButtonCtrl.sevol);


                myatn = 4;
                myath = 0;


                btn_hojoc[1] = 0;
            }
        }


        myatcl = -1;
        myatch = 0;

        // ふわふわしてないときの移動
        if (myjoin == false)
        {
            if (Game_GetButton.btn[myid, 0, 2] == true)
            {
                if (myh != -1)
                {
                    anit[2] = 7;
                }

                myh = -1;


                // In the air speed reaches 2.5 in one frame, on the ground only 0.75.
                if (myj == 1)
                {
                    mycvx = Mathf.Max(mycvx - 2.5f, -2.5f);
                } else {
                    mycvx = Mathf.Max(mycvx - 0.75f, -0.75f);
                }
            } else if (Game_GetButton.btn[myid, 0, 3] == true)
            {
                if (myh != 1)
                {
                    anit[2] = 7;
                }

                myh = 1;


                if (myj == 1)
                {
                    mycvx = Mathf.Min(mycvx + 2.5f, 2.5f);
                } else {
                    mycvx = Mathf.Min(mycvx + 0.75f, 0.75f);
                }
            } else if (mycvx > 0)
            {
                // Braking removes 2.5 per frame, enough to stop from any speed in one frame.
                mycvx = Mathf.Max(mycvx - 2.5f, 0);
            } else if (mycvx < 0)
            {
                mycvx = Mathf.Min(mycvx + 2.5f, 0);
            }
        } else if (mycvx > 0)
            {
                mycvx = Mathf.Max(mycvx - 2.5f, 0);
            } else if (mycvx < 0)
            {
                mycvx = Mathf.Min(mycvx + 2.5f, 0);
            }


        // 重力
        mycvy -= 0.1875f;
        // Gravity 0.1875 per frame with a -5.625 limit.
        if (mycvy < -5.625f)
        {
            mycvy = -5.625f;
        }
        

        // 溶岩突入判定
        if (Game_StageInit.laken != 0)
        {
            // Same lava and spring handling as on foot.
            if (myy + py - h / 2 <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
            {
                if (mydie == 0)
                {
                    if (Game_WarpJudge.spring > 0 && !myfg && !myjoin && Game_StageInit.lakeh < 32f * 96)
                    {
                        // 浮く
                        soundM.sePlay(56, 0.375f * Title_ButtonCtrl.sevol);

                        myy = Game_StageInit.lakeh - py + h / 2;
                        mycvy = 8.25f;

                        myj = 1;

                        myhovf = false;
                        myhovc = 0;

                        mylift = null;

                        myfg = true; // 連続浮上防止

                        mymutd = 180;


                        Game_WarpJudge.spring -= 1;
                        
                        return;
                    }


                    soundM.sePlay(22, 0.375f * Title_ButtonCtrl.sevol);


                    Game_WarpJudge.mylife[myid] = 0;
                    bgWJ.DrawGuage(myid);


                    // しんでます
                    myatn = 0;
                    myatt = 0;
                    mydie = 2;
                    mycvx = 0;
                
                    mylift = null;
                
                    return;
                }
            }
        } else
        {
            // Only the liquid state changes, as in Buggy.
            if (myy + py <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
            {
                if (Game_StageInit.lakeh - 16 < myy + py)
                {
                    if (mylake == 0)
                    {
                        // 潜水艦と同じ効果音
                        soundM.sePlay(20, 0.375f * Title_ButtonCtrl.sevol);
                    }

                    mylake = 1;
                } else
                {
                    mylake = 2;
                }
            } else
            {
                mylake = 0;
            }
        }
    }


    /// <summary>
    /// Ride 3: any buffered jump press dismounts, buttons 0 and 1 steer vertically in liquid, and
    /// gravity applies only out of liquid; there is no lava test.
    /// </summary>
    void Submarine()
    {
        // ジャンプ
        if (btn_hojoc[0] > 0)
        {
            // Submerged, the dismount is a swim stroke; otherwise it is a normal jump unless the
            // fall guard is on.
            if (mylake == 2)
            {
                // 液中で浮けた!
                if (Game_WarpJudge.mychara[myid] == 2)
                {
                    soundM.sePlay(12, 0.375f * Title_ButtonCtrl.sevol);

                } else {
                    soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
                }

                myatn = 0;
                myatt = 0;

                myatcl = -1;
                myatch = 0;

                myjoin = false;
                myj = 1;
                myj_hojoc = 0;

                mycvy += 12 * pffd;

                if (mycvy > 18 * pffd)
                {
                    mycvy = 18 * pffd;
                }

                mylift = null;
                btn_hojoc[0] = 0;

                myride.GetComponent<Game_EnemyCtrl>().SetParent(null);
                myride = null;
            } else if (myfg == false)
                {
                    if (Game_WarpJudge.mychara[myid] == 2)
                    {
                        // リンリン
                        soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);  

                    } else {
                        soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
                    }

                    myatn = 0;
                    myatt = 0;

                    myatcl = -1;
                    myatch = 0;

                    myj = 1;
                    myj_hojoc = 0;

                    mycvy = pfjh * pffd;
                    mylift = null;
                    btn_hojoc[0] = 0;


                    myride.GetComponent<Game_EnemyCtrl>().SetParent(null);
                    myride = null;
                }
        }


        // After a dismount the ride's physics are skipped for this frame.
        if (myride == null)
        {
            return;
        }


        myhovf = false;

        
        // こうげき〜
        if (myatn != 0)
        {
            myatt += 1;
            

            // 弾を発射
            if (myatt == 1)
            {
                if (Game_WarpJudge.mychara[myid] == 1)
                {
                    enpEB.EnemyBorn(-1, 62, myx + 10 * myh, myy - 10,  null, new float[]{myid * 16 + myatid, myh, Game_WarpJudge.mychara[myid]});
                } else {
                    enpEB.EnemyBorn(-1, 62, myx + 10 * myh, myy - 8,  null, new float[]{myid * 16 + myatid, myh, Game_WarpJudge.mychara[myid]});
                }
            }


            if (myatt >= 36)
            {
                myatn = 0;
                myatt = 0;

                myatid = (myatid + 1) % 16;
            }
        }


        // こうげき開始
        if (myatn == 0 && myjoin == false)
        {
            if (btn_hojoc[1] > 0)
            {
                // 弾発射
                soundM.sePlay(14, 0.375f * Title_ButtonCtrl.sevol);


                myatn = 4;
                myath = 0;


                btn_hojoc[1] = 0;
            }
        }


        myatcl = -1;
        myatch = 0;

        // ふわふわしてないときの移動
        if (myjoin == false)
        {
            // Button 1 in liquid sinks at 0.175 per frame down to -1.75; on land it does nothing.
            if (Game_GetButton.btn[myid, 0, 1] == true)
            {
                if (mylake != 0) // 水中
                {
                    mycvy = Mathf.Max(mycvy - 0.35f / 2, -(3.5f / 2));
                }
            } else if (Game_GetButton.btn[myid, 0, 0] == true)
            {
                // Button 0 submerged rises at 0.175 per frame up to 1.75 and marks the ride
                // airborne.
                if (mylake == 2) // 液中
                {
                    myj = 1;
                    myj_hojoc = 0;
                    mycvy = Mathf.Min(mycvy + 0.35f / 2, (3.5f / 2));
                } else if (mylake == 1) // 液面ジャンプ
                    {
                        // At the surface it leaps at 5.8125 unless already rising at 1.875 or
                        // more, so a leap is not restarted while it is still climbing.
                        if (mycvy < 3.75f / 2)
                        {
                            if (Game_WarpJudge.mychara[myid] == 2)
                            {
                                // リンリン
                                soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);  

                            } else {
                                soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
                            }

                            myj = 1;
                            myj_hojoc = 0;

                            mycvy = 5.8125f;
                            mylift = null;
                        }
                    }
            } else if (mylake == 2) // ふわふわ
                {
                    // Without vertical input a submerged sub settles to a slow sink of 1/128 per
                    // frame, approached from either side in steps of 0.175.
                    if (mycvy > -1f / 128)
                    {
                        mycvy = Mathf.Max(mycvy - 0.35f / 2, -1f / 128);
                    } else if (mycvy < 0)
                        {
                            mycvy = Mathf.Min(mycvy + 0.35f / 2, -1f / 128);
                        }
                } else if (mylake == 1) // 液面
                    {
                        // At the surface, upward speeds below 1.875 are dropped and sinking eases
                        // to 0, so it floats; faster upward speeds such as a leap are kept.
                        if (mycvy > 0)
                        {
                            if (mycvy < 3.75f / 2)
                            {
                                mycvy = 0;
                            }
                        } else if (mycvy < 0)
                            {
                                mycvy = Mathf.Min(mycvy + 0.35f / 2, 0);
                            }
                    } else if (mycvy > 0)
                        {
                            // Above liquid, rising loses an extra 0.1875 per frame on top of
                            // gravity.
                            mycvy -= 0.1875f;
                        }


            if (Game_GetButton.btn[myid, 0, 2] == true)
            {
                if (myh != -1)
                {
                    anit[2] = 7;
                }

                myh = -1;


                // Horizontal: 0.175 per frame up to 1.75 in liquid, 0.075 up to 0.75 on land,
                // braking at the same rates.
                if (mylake != 0)
                {
                    mycvx = Mathf.Max(mycvx - (0.35f / 2), -(3.5f / 2));
                } else {
                    mycvx = Mathf.Max(mycvx - (0.15f / 2), -(1.5f / 2));
                }
            } else if (Game_GetButton.btn[myid, 0, 3] == true)
            {
                if (myh != 1)
                {
                    anit[2] = 7;
                }

                myh = 1;


                if (mylake != 0)
                {
                    mycvx = Mathf.Min(mycvx + (0.35f / 2), (3.5f / 2));
                } else {
                    mycvx = Mathf.Min(mycvx + (0.15f / 2), (1.5f / 2));
                }
            } else if (mycvx > 0)
            {
                if (mylake != 0)
                {
                    mycvx = Mathf.Max(mycvx - (0.35f / 2), 0);
                } else {
                    mycvx = Mathf.Max(mycvx - (0.15f / 2), 0);
                }
            } else if (mycvx < 0)
            {
                if (mylake != 0)
                {
                    mycvx = Mathf.Min(mycvx + (0.35f / 2), 0);
                } else {
                    mycvx = Mathf.Min(mycvx + (0.15f / 2), 0);
                }
            }
        } else
        {
            // During the join float only the settling and braking run, with no steering.
            if (mylake == 2) // ふわふわ
            {
                if (mycvy > -1f / 128)
                {
                    mycvy = Mathf.Max(mycvy - 0.35f / 2, -1f / 128);
                } else if (mycvy < 0)
                    {
                        mycvy = Mathf.Min(mycvy + 0.35f / 2, -1f / 128);
                    }
            } else if (mylake == 1) // 液面
                {
                    if (mycvy > 0)
                    {
                        if (mycvy < 3.75f / 2)
                        {
                            mycvy = 0;
                        }
                    } else if (mycvy < 0)
                        {
                            mycvy = Mathf.Min(mycvy + 0.35f / 2, 0);
                        }
                } else if (mycvy > 0)
                    {
                        mycvy -= 0.1875f;
                    }

            if (mycvx > 0)
            {
                if (mylake != 0)
                {
                    mycvx = Mathf.Max(mycvx - (0.35f / 2), 0);
                } else {
                    mycvx = Mathf.Max(mycvx - (0.15f / 2), 0);
                }
            } else if (mycvx < 0)
            {
                if (mylake != 0)
                {
                    mycvx = Mathf.Min(mycvx + (0.35f / 2), 0);
                } else {
                    mycvx = Mathf.Min(mycvx + (0.15f / 2), 0);
                }
            }
        }


        // Gravity 0.1875 with a -4.5 limit applies only out of liquid.
        if (mylake == 0)
        {
            mycvy -= 0.1875f;
            if (mycvy < -4.5f)
            {
                mycvy = -4.5f;
            }
        }


        // Same centre-based liquid test as on foot; any liquid contact clears the fall guard.
        if (myy + py <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
        {
            if (Game_StageInit.lakeh - 16 < myy + py)
            {
                if (mylake == 0)
                {
                    soundM.sePlay(20, 0.375f * Title_ButtonCtrl.sevol);

                    mycvy = 0;
                } else
                {
                    if (mylake == 2)
                    {
                        // Coming up from submerged gives 1.125, which is below 1.875, so without
                        // input the surface rule zeroes it on the next frame.
                        mycvy = 1.125f;
                    }
                }

                mylake = 1;
            } else
            {
                mylake = 2;
            }

            myfg = false;
        } else
        {
            mylake = 0;
        }
    }


    /// <summary>
    /// Ride 4: each buffered jump press flaps upward, even in the air, with slow gravity and a
    /// gentle fall limit; there is no lava test.
    /// </summary>
    void Heli()
    {
        // ジャンプ
        if ((Game_GetButton.btn[myid, 1, 4] == true && Game_GetButton.btn[myid, 0, 0] == true) || (Game_GetButton.btn[myid, 0, 4] == true && Game_GetButton.btn[myid, 1, 0] == true))
        {
            // Same dismount as Buggy and Hopper.
            if (mylake == 2)
            {
                // 液中で浮けた!
                if (Game_WarpJudge.mychara[myid] == 2)
                {
                    soundM.sePlay(12, 0.375f * Title_ButtonCtrl.sevol);

                } else {
                    soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
                }

                myatn = 0;
                myatt = 0;

                myatcl = -1;
                myatch = 0;

                myjoin = false;
                myj = 1;
                myj_hojoc = 0;

                mycvy += 12 * pffd;

                if (mycvy > 18 * pffd)
                {
                    mycvy = 18 * pffd;
                }

                mylift = null;
                btn_hojoc[0] = 0;

                myride.GetComponent<Game_EnemyCtrl>().SetParent(null);
                myride = null;
            } else if (myfg == false)
                {
                    if (Game_WarpJudge.mychara[myid] == 2)
                    {
                        // リンリン
                        soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);  

                    } else {
                        soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
                    }

                    myatn = 0;
                    myatt = 0;

                    myatcl = -1;
                    myatch = 0;

                    myj = 1;
                    myj_hojoc = 0;

                    mycvy = pfjh * pffd;
                    mylift = null;
                    btn_hojoc[0] = 0;


                    myride.GetComponent<Game_EnemyCtrl>().SetParent(null);
                    myride = null;
                }
        }


        if (myride == null)
        {
            return;
        }


        // A flap adds 2.25, capped at 3.375, and needs no ground contact, so repeated presses keep
        // climbing.
        if (btn_hojoc[0] > 0 && myjoin == false)
        {
            if (Game_WarpJudge.mychara[myid] == 2)
            {
                // リンリン
                soundM.sePlay(12, 0.375f * Title_ButtonCtrl.sevol);  

            } else {
                soundM.sePlay(8, 0.375f * Title_ButtonCtrl.sevol);
            }

            myjoin = false;
            myj = 1;
            myj_hojoc = 0;

            mycvy += 2.25f;

            if (mycvy > 3.375f)
            {
                mycvy = 3.375f;
            }

            mylift = null;
            btn_hojoc[0] = 0;
        }


        // ボタンを離すと上昇が弱まる
        if (Game_GetButton.btn[myid, 0, 4] == false && mycvy > 0) // 上向きジャンプ中
        {
            myj = 1;

            // Releasing button 4 while rising removes an extra 0.09375 per frame.
            if (myfg == false && myjoin == false)
            {
                mycvy -= 0.375f / 4;
            }
        }


        myhovf = false;

        
        // こうげき〜
        if (myatn != 0)
        {
            myatt += 1;
            

            // 弾を発射
            if (myatt == 1)
            {
                if (Game_WarpJudge.mychara[myid] == 1)
                {
                    enpEB.EnemyBorn(-1, 62, myx + 10 * myh, myy - 10,  null, new float[]{myid * 16 + myatid, myh, Game_WarpJudge.mychara[myid]});
                } else {
                    enpEB.EnemyBorn(-1, 62, myx + 10 * myh, myy - 8,  null, new float[]{myid * 16 + myatid, myh, Game_WarpJudge.mychara[myid]});
                }
            }


            if (myatt >= 36)
            {
                myatn = 0;
                myatt = 0;

                myatid = (myatid + 1) % 16;
            }
        }


        // こうげき開始
        if (myatn == 0 && myjoin == false)
        {
            if (btn_hojoc[1] > 0)
            {
                // 弾発射
                soundM.sePlay(14, 0.375f * Title_ButtonCtrl.sevol);


                myatn = 4;
                myath = 0;


                btn_hojoc[1] = 0;
            }
        }


        myatcl = -1;
        myatch = 0;

        // ふわふわしてないときの移動
        if (myjoin == false)
        {
            if (Game_GetButton.btn[myid, 0, 2] == true)
            {
                if (myh != -1)
                {
                    anit[2] = 7;
                }

                myh = -1;


                // Accelerates and brakes at 0.1875 per frame up to 1.875, so full speed takes 10
                // frames.
                mycvx = Mathf.Max(mycvx - 0.1875f, -1.875f);
            } else if (Game_GetButton.btn[myid, 0, 3] == true)
            {
                if (myh != 1)
                {
                    anit[2] = 7;
                }

                myh = 1;


                mycvx = Mathf.Min(mycvx + 0.1875f, 1.875f);
            } else if (mycvx > 0)
            {
                mycvx = Mathf.Max(mycvx - 0.1875f, 0);
            } else if (mycvx < 0)
            {
                mycvx = Mathf.Min(mycvx + 0.1875f, 0);
            }
        } else if (mycvx > 0)
            {
                mycvx = Mathf.Max(mycvx - 0.1875f, 0);
            } else if (mycvx < 0)
            {
                mycvx = Mathf.Min(mycvx + 0.1875f, 0);
            }


        // Gravity 0.09375 per frame with a -2.25 limit.
        mycvy -= 0.375f / 4;
        if (mycvy < -4.5f / 2)
        {
            mycvy = -4.5f / 2;
        }
        

        // Only the liquid state changes here.
        if (myy + py <= Game_StageInit.lakeh && Game_StageInit.lakeh >= 0)
        {
            if (Game_StageInit.lakeh - 16 < myy + py)
            {
                if (mylake == 0)
                {
                    // 潜水艦と同じ効果音
                    soundM.sePlay(20, 0.375f * Title_ButtonCtrl.sevol);
                }

                mylake = 1;
            } else
            {
                mylake = 2;
            }
        } else
        {
            mylake = 0;
        }
    }


    /// <summary>
    /// Applies the character in Game_WarpJudge.mychara[myid]. It fills the shared sprite cache once
    /// and destroys a myid 1 object whose character is -1. Otherwise it sets stats, probe offsets,
    /// the LiftCol strip, the collider and both sprite rows.
    /// </summary>
    public void SetChara()
    {
        int i;

        int d_Chr = 0;


        // The character display is updated first, before the cache load and the possible destroy.
        bgWJ.ChangeMyChr(myid);


        // 記憶
        if (b_Chr.Count == 0)
        {
            Sprite[] loadsp;

            // Loads every sprite under that Resources folder once; the frames are then picked out
            // by name.
            loadsp = Resources.LoadAll<Sprite>("Images/gchara/");


            {
                Sprite[] sp0 = new Sprite[64];
                for(i = 0; i < 64; i++)
                {
                    // A name with no match leaves null; the lambda reads i while Find runs, inside
                    // the same loop step.
                    sp0[i] = System.Array.Find(loadsp, sprite => sprite.name.Equals("pl00_" + i));
                }

                b_Chr.Add(sp0);
            }

            {
                Sprite[] sp0 = new Sprite[6];
                for(i = 0; i < 6; i++)
                {
                    sp0[i] = System.Array.Find(loadsp, sprite => sprite.name.Equals("pl00_r_" + i));
                }

                b_Chr.Add(sp0);
            }

            {
                Sprite[] sp0 = new Sprite[60];
                for(i = 0; i < 60; i++)
                {
                    sp0[i] = System.Array.Find(loadsp, sprite => sprite.name.Equals("pl01_" + i));
                }

                b_Chr.Add(sp0);
            }

            {
                Sprite[] sp0 = new Sprite[6];
                for(i = 0; i < 6; i++)
                {
                    sp0[i] = System.Array.Find(loadsp, sprite => sprite.name.Equals("pl01_r_" + i));
                }

                b_Chr.Add(sp0);
            }

            {
                Sprite[] sp0 = new Sprite[72];
                for(i = 0; i < 72; i++)
                {
                    sp0[i] = System.Array.Find(loadsp, sprite => sprite.name.Equals("pl02_" + i));
                }

                b_Chr.Add(sp0);
            }

            {
                Sprite[] sp0 = new Sprite[6];
                for(i = 0; i < 6; i++)
                {
                    sp0[i] = System.Array.Find(loadsp, sprite => sprite.name.Equals("pl02_r_" + i));
                }

                b_Chr.Add(sp0);
            }

            {
                Sprite[] sp0 = new Sprite[60];
                for(i = 0; i < 60; i++)
                {
                    sp0[i] = System.Array.Find(loadsp, sprite => sprite.name.Equals("pl03_" + i));
                }

                b_Chr.Add(sp0);
            }

            {
                Sprite[] sp0 = new Sprite[6];
                for(i = 0; i < 6; i++)
                {
                    sp0[i] = System.Array.Find(loadsp, sprite => sprite.name.Equals("pl03_r_" + i));
                }

                b_Chr.Add(sp0);
            }
        }


        if ((myid == 1 && Game_WarpJudge.mychara[myid] == -1))
        {
            Destroy(this.gameObject);

            return;
        }


        // 背景に合わせた画像
        switch (Game_StageInit.bbg)
        {
            // Backgrounds 2, 4, 5 and 11-15 select alternate set 0, all others set 1, for row 1 of
            // Chr.
            case 2 :
            case 4 :
            case 5 :
            case 11 :
            case 12 :
            case 13 :
            case 14 :
            case 15 :
                d_Chr = 0;

                break;


            default :
                d_Chr = 1;

                break;
        }


        switch (Game_WarpJudge.mychara[myid])
        {
            // 山ノさん
            case 0 :
                // Character 0: jump 6.375, gravity 0.1875, speed 2.5 reached in one frame on the
                // ground, cost 2.
                pfjh = 34;
                pffd = 0.1875f;
                pfrs = 2.5f;
                pfrd = 2.5f;

                pfshotc = 2;

                bghx = new float[9] {-10, 9, -10, 9, -10, -10, 9, 9,  0};
                bghy = new float[9] {-20, -20, 19, 19, -20, 19, -20, 19,  0};


                px = 0f;
                py = 0f;

                w = 20;
                h = 40;


                // 16 frames per set: myid 0 takes sheet entries 0-15, myid 1 16-31, and row 1
                // takes 32-47 or 48-63 by d_Chr, filling the 64-sprite sheet.
                for (i = 0; i < 16; i++)
                {
                    Chr[0, i] = b_Chr[Game_WarpJudge.mychara[myid] * 2][i + myid * 16];
                    Chr[1, i] = b_Chr[Game_WarpJudge.mychara[myid] * 2][i + d_Chr * 16 + 32];
                }

                // Ride frames 0-2 for myid 0, 3-5 for myid 1.
                for (i = 0; i < 3; i++)
                {
                    rideChr[i] = b_Chr[Game_WarpJudge.mychara[myid] * 2 + 1][i + myid * 3];
                }

                break;


            // クンクン
            case 1 :
                // Character 1: lower jump (5.25) and the highest point cost except character 2's.
                pfjh = 28;
                pffd = 0.1875f;
                pfrs = 2.5f;
                pfrd = 2.5f;

                pfshotc = 6;

                bghx = new float[9] {-10, 9, -10, 9, -10, -10, 9, 9,  0};
                // Probes and collider sit 2 lower than character 0's; with the 2-unit raise
                // applied when switching to character 1, the feet end up at the same height.
                bghy = new float[9] {-22, -22, 17, 17, -22, 17, -22, 17, -2};


                px = 0f;
                py = -2;

                w = 20;
                h = 40;


                for (i = 0; i < 15; i++)
                {
                    Chr[0, i] = b_Chr[Game_WarpJudge.mychara[myid] * 2][i + myid * 15];
                    Chr[1, i] = b_Chr[Game_WarpJudge.mychara[myid] * 2][i + d_Chr * 15 + 30];
                }

                for (i = 0; i < 3; i++)
                {
                    rideChr[i] = b_Chr[Game_WarpJudge.mychara[myid] * 2 + 1][i + myid * 3];
                }

                break;


            // リンリン
            case 2 :
                // Character 2: the highest gravity (0.28125), a 7.171875 jump, speed 3.25 built up
                // over 10 frames, cost 10.
                pfjh = 25.5f;
                pffd = 0.28125f;
                pfrs = 3.25f;
                pfrd = 3.25f;

                pfshotc = 10;

                // A shorter body: the top probes are at 3, and the collider is centred 6 below the
                // origin.
                bghx = new float[9] {-10, 9, -10, 9, -10, -10, 9, 9,  0};
                bghy = new float[9] {-20, -20, 3, 3, -20, 3, -20, 3,  0};


                px = 0f;
                py = -6;

                w = 16;
                h = 28;


                // 18 frames per set: 0-17 or 18-35, and row 1 takes 36-53 or 54-71.
                for (i = 0; i < 18; i++)
                {
                    Chr[0, i] = b_Chr[Game_WarpJudge.mychara[myid] * 2][i + myid * 18];
                    Chr[1, i] = b_Chr[Game_WarpJudge.mychara[myid] * 2][i + d_Chr * 18 + 36];
                }

                for (i = 0; i < 3; i++)
                {
                    rideChr[i] = b_Chr[Game_WarpJudge.mychara[myid] * 2 + 1][i + myid * 3];
                }

                break;

            case 3 : // サブマリン
                // Character 3: the only one that hovers; jump 5.8125, cost 4.
                pfjh = 31;
                pffd = 0.1875f;
                pfrs = 2.5f;
                pfrd = 2.5f;

                pfshotc = 4;

                bghx = new float[9] {-10, 9, -10, 9, -10, -10, 9, 9,  0};
                bghy = new float[9] {-20, -20, 19, 19, -20, 19, -20, 19,  0};


                px = 0f;
                py = 0f;

                w = 20;
                h = 40;


                for (i = 0; i < 15; i++)
                {
                    Chr[0, i] = b_Chr[Game_WarpJudge.mychara[myid] * 2][i + myid * 15];
                    Chr[1, i] = b_Chr[Game_WarpJudge.mychara[myid] * 2][i + d_Chr * 15 + 30];
                }

                for (i = 0; i < 3; i++)
                {
                    rideChr[i] = b_Chr[Game_WarpJudge.mychara[myid] * 2 + 1][i + myid * 3];
                }

                break;
        }
        

        // Probes are pulled inward: the bottom corners (0, 1) by 2 across, the top corners (2, 3)
        // by 6 across, the side points (4-7) by 6 vertically. Character 0 ends with x {-8, 7, -4,
        // 3, -10, -10, 9, 9, 0} and y {-20, -20, 19, 19, -14, 13, -14, 13, 0}.
        bghx[0] += 2;
        bghx[1] -= 2;
        bghx[2] += 6;
        bghx[3] -= 6;
        
        bghy[4] += 6;
        bghy[5] -= 6;
        bghy[6] += 6;
        bghy[7] -= 6;
        
        // LiftCol becomes a strip one unit tall just under the bottom probes and as wide as their
        // span; for character 0 it is centred at (0, -21) and 16 wide.
        transform.Find("LiftCol").localPosition = new Vector3((bghx[0] + bghx[1] + 1) / 2, (bghy[0] + bghy[1]) / 2 - 1,  0);
        transform.Find("LiftCol").GetComponent<BoxCollider2D>().size = new Vector2(Mathf.Abs(-bghx[0] + bghx[1]) + 1, 1);


        // The collider is 10 smaller each way than the nominal box, e.g. 10 by 30 for character 0;
        // Update reads these values back into w and h.
        w -= 10;
        h -= 10;

        myBC.offset = new Vector2(px, py);
        myBC.size = new Vector2(w, h);
    }



    /// <summary>
    /// Puts the character at a start tile with all state cleared, or with joinf drops it in
    /// floating at raw coordinates with invincibility. The first call also creates the collision
    /// helper and caches the components and the scene objects found by name.
    /// </summary>
    public void ResetStatus(bool joinf, float startx, float starty)
    {
        // mySR being null marks the first call.
        if (mySR == null)
        {
            SHB = new Game_SpHitBG();

            mySR = GetComponent<SpriteRenderer>();
            myBC = GetComponent<BoxCollider2D>();

            enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();

            bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();

            soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
        }


        // Unity's Destroy takes effect later, so if SetChara removes this object the rest of the
        // reset still runs on this call.
        SetChara();


        myatn = 0;
        myatt = 0;
        myath = 0;
        
        myatcl = -1;
        myatch = 0;

        myatid = 0;


        mydam = 0;
        mymutd = 0;
        mydie = 0;


        myj = 0;
        myj_hojoc = 0;
        myhovf = false;
        myhovc = 60;


        myfg = false;
        myjoin = false;
        // A fresh start uses the ice acceleration until something clears it, such as landing on a
        // lift.
        myice = true;
        
        
        myh = 1;
        
        // Start tiles are 24 units, with rows counted from the top: x is the tile centre, and y
        // flips the row against the field height, e.g. fldh 20 and starty 3 give (20 - 1 - 3) * 24
        // + 20 = 404.
        myx = startx * 24f + 12f;
        myy = (Game_StageInit.fldh - 1 - starty) * 24f + 20f;
        if (Game_WarpJudge.mychara[myid] == 1)
        {
            myy += 2;
        }


        myvx = 0;
        myvy = 0;
        
        mycvx = 0;
        mycvy = 0;
        
        mylift = null;
        
        myride = null;
        
        mybv = false;


        myj_hojoc = 0;

        int i;

        for (i = 0; i < 5; i++)
        {
            btn_hojoc[i] = 0;
        }


        // A joining character floats with 120 frames of invincibility, rising at 3.75 and losing
        // 0.1875 per frame, so it climbs for 20 frames.
        if (joinf == true)
        {
            mymutd = 120;
            
            myj = 1;
            myjoin = true;
            
            // The facing is copied from myid 0's object, found by its clone name.
            myh = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>().GetHoko();
            
            mycvy = 3.75f;
            
            myx = startx;
            myy = starty;
            
            if (Game_WarpJudge.mychara[myid] == 1)
            {
                myy += 2;
            }
        }


        // 弾初期化
        enpEB.EnemyBorn(-1, 51, myx, myy,  gameObject, new float[]{myid * 16 + myatid});
        // Together with the kind-51 spawn above, these spawns pass this object; kind 53 is placed
        // 20 units in front.
        enpEB.EnemyBorn(-1, 52, myx, myy,  gameObject, new float[]{myid * 16 + myatid});
        enpEB.EnemyBorn(-1, 53, myx + 20 * myh, myy - 2,  gameObject, new float[]{0});


        // Two kind-54 objects with parameters 0 and 1.
        for (i = 0; i < 2; i++)
        {
            enpEB.EnemyBorn(-1, 54, myx, myy,  gameObject, new float[]{i});
        }
    }


    /// <summary>
    /// Call before ResetStatus; myid picks the input row, sprite half and attack-ID range.
    /// </summary>
    public void SetID(int val)
    {
        myid = val;
    }


    /// <summary>
    /// 0 cancels the attack; the value selects which attack branch Normal or a ride routine runs
    /// next frame.
    /// </summary>
    public void SetAttackNum(int val)
    {
        myatn = val;
    }

    public void SetAttackTime(int val)
    {
        myatt = val;
    }

    public void SetAttackHoko(int val)
    {
        myath = val;
    }

    public void SetAttackChainLength(int val)
    {
        myatcl = val;
    }

    public void SetAttackCharge(int val)
    {
        myatch = val;
    }

    public void SetAttackID(int val)
    {
        myatid = val;
    }

    /// <summary>
    /// Frames of hitstun; the damage pose shows and invincibility waits until it reaches 0.
    /// </summary>
    public void SetDamage(int val)
    {
        mydam = val;
    }

    /// <summary>
    /// Starts the flashing tint once any hitstun has ended.
    /// </summary>
    public void SetMuteki(int val)
    {
        mymutd = val;
    }

    /// <summary>
    /// Nonzero starts the death branch; its first-frame setup runs only if mycvx is 0 at that
    /// point.
    /// </summary>
    public void SetDie(int val)
    {
        mydie = val;
    }

    public void SetJump(int val)
    {
        myj = val;
    }

    public void SetHoverFlug(bool val)
    {
        myhovf = val;
    }

    /// <summary>
    /// Hover frames left for character 3.
    /// </summary>
    public void SetHoverCount(int val)
    {
        myhovc = val;
    }

    /// <summary>
    /// Liquid contact clears it again; a spring bounce sets it.
    /// </summary>
    public void SetFallGuard(bool val)
    {
        myfg = val;
    }

    public void SetJoin(bool val)
    {
        myjoin = val;
    }
    
    public void SetIce(bool val)
    {
        myice = val;
    }
    
    public void SetLake(int val)
    {
        mylake = val;
    }
    
    /// <summary>
    /// Consumed and cleared by the next Update, so it must be set on every frame.
    /// </summary>
    public void SetConveyor(int val)
    {
        myconv = val;
    }


    public void SetHoko(int val)
    {
        myh = val;
    }
    
    /// <summary>
    /// Sets the origin; character 1's origin sits 2 units higher than the others' for the same foot
    /// height.
    /// </summary>
    public void SetPos(Vector2 val)
    {
        myx = val.x;
        myy = val.y;
    }


    /// <summary>
    /// Kept as the throw vector for character 2's laser at the next Update, then cleared.
    /// </summary>
    public void SetVec(Vector2 val)
    {
        myvx = val.x;
        myvy = val.y;
    }
    
    /// <summary>
    /// Setting x to 0 alongside SetDie lets the death setup run.
    /// </summary>
    public void SetCVec(Vector2 val)
    {
        mycvx = val.x;
        mycvy = val.y;
    }


    /// <summary>
    /// A non-null lift grounds the character and adds its velocity each frame; the collision step
    /// may replace it.
    /// </summary>
    public void SetLift(GameObject val)
    {
        mylift = val;
    }
    
    /// <summary>
    /// Enemy numbers 33-36 select ride routines 1-4; dismounting calls SetParent(null) on the ride
    /// and clears this field.
    /// </summary>
    public void SetRide(GameObject val)
    {
        myride = val;
    }


    public int GetID()
    {
        return myid;
    }


    /// <summary>
    /// Current character's gravity step.
    /// </summary>
    public float GetPfFallDash()
    {
        return pffd;
    }


    public int GetAttackNum()
    {
        return myatn;
    }

    public int GetAttackTime()
    {
        return myatt;
    }

    public int GetAttackHoko()
    {
        return myath;
    }

    /// <summary>
    /// -1 when no chain is running.
    /// </summary>
    public int GetAttackChainLength()
    {
        return myatcl;
    }

    public int GetAttackCharge()
    {
        return myatch;
    }

    /// <summary>
    /// 0-15; shots carry myid * 16 plus this value.
    /// </summary>
    public int GetAttackID()
    {
        return myatid;
    }

    public int GetDamage()
    {
        return mydam;
    }

    public int GetMuteki()
    {
        return mymutd;
    }

    public int GetDie()
    {
        return mydie;
    }

    public int GetJump()
    {
        return myj;
    }

    public bool GetHoverFlug()
    {
        return myhovf;
    }

    public int GetHoverCount()
    {
        return myhovc;
    }

    public bool GetFallGuard()
    {
        return myfg;
    }

    public bool GetJoin()
    {
        return myjoin;
    }
    
    public bool GetIce()
    {
        return myice;
    }
    
    /// <summary>
    /// 0 out of liquid, 1 at the surface, 2 submerged.
    /// </summary>
    public int GetLake()
    {
        return mylake;
    }
    
    public int GetConveyor()
    {
        return myconv;
    }
    
    /// <summary>
    /// +1 or -1.
    /// </summary>
    public int GetHoko()
    {
        return myh;
    }


    public Vector2 GetPos()
    {
        return new Vector2(myx, myy);
    }
    


    /// <summary>
    /// This frame's displacement during Update, or the last frame's between Updates.
    /// </summary>
    public Vector2 GetVec()
    {
        return new Vector2(myvx, myvy);
    }
    
    /// <summary>
    /// The character's own velocity, as left by the collision step.
    /// </summary>
    public Vector2 GetCVec()
    {
        return new Vector2(mycvx, mycvy);
    }


    public GameObject GetLift()
    {
        return mylift;
    }
    
    public GameObject GetRide()
    {
        return myride;
    }


    /// <summary>
    /// Frames left (0-6) on the buffered button-0 press.
    /// </summary>
    public int GetBtnHojoDoor()
    {
        return btn_hojoc[4];
    }


    /// <summary>
    /// 0 and 1 return the collider offset, 2 and 3 its reduced width and height; any other value
    /// returns 0.
    /// </summary>
    public float GetColP(int pt)
    {
        switch (pt)
        {
            case 0 :
                return px;


            case 1 :
                return py;


            case 2 :
                return w;


            case 3 :
                return h;


            default :
                return 0;
        }
    }

    /// <summary>
    /// The instance is shared, so its ret_ fields hold the results of the latest SpHitBG call.
    /// </summary>
    public Game_SpHitBG GetSHB()
    {
        return SHB;
    }
}
