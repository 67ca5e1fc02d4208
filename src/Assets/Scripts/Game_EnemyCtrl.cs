/*
 * Runs one spawned object each frame. Update reads the collider into a hitbox. Unless the game is
 * paused or in conversation, it then hands control to a behaviour method chosen by the type number
 * enn, or, during damage stiffness, applies a fixed fall through SHB.SpHitBG. Each behaviour keeps
 * its state in the shared fields and the ena and anit arrays, and initialises itself when the
 * frame counter ent is 0. It builds a per-frame displacement from carried velocity plus gravity,
 * lets SpHitBG resolve it, and reads the ret_ results back at once. Update then removes the object
 * when it leaves the scroll window, turns its pixel position into a world transform snapped to
 * half pixels, and counts down the damage, invincibility and per-slot timers. The W_ methods
 * implement enemies that walk, shoot, leap or spawn others, and hand over to DeadZako once endie
 * is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;  
using System.Linq;

public partial class Game_EnemyCtrl : MonoBehaviour
{
    /// <summary>
    /// enn is the type number that Update's switch maps to a behaviour method; types 51–62 keep
    /// running their behaviour even while endam is positive, unlike every other type.
    /// </summary>
    private int enid, enn;
    /// <summary>
    /// When true and endam is positive, Update zeroes the object's velocity and lets SpHitBG drop
    /// it under a type-specific fall instead of running its behaviour.
    /// </summary>
    private bool enhitb;
    /// <summary>
    /// enx and eny are the position in field pixels; envx and envy are rebuilt from zero every
    /// frame as that frame's displacement, while encvx and encvy carry velocity from frame to frame
    /// and come back adjusted from SpHitBG.
    /// </summary>
    private float enx, eny, envx, envy, encvx, encvy;
    /// <summary>
    /// Selects, in each W_ method, between the live logic and DeadZako; in Update's stiffness
    /// branch a set endie skips all movement and sprite work.
    /// </summary>
    private bool endie;
    /// <summary>
    /// Frames since spawn; each behaviour initialises itself when it reads 0, and the counter only
    /// advances on frames that pass the dispatch condition, so stiffness delays periodic actions
    /// such as the 90-frame re-aim.
    /// </summary>
    private int ent;
    /// <summary>
    /// Cleared by W_Large at spawn and whenever its second state ends.
    /// </summary>
    private bool eng;
    /// <summary>
    /// enlife is the life set at spawn (1 to 8 for the W_ types); endam counts frames of damage
    /// stiffness, during which most types stop their behaviour and the sprite shakes.
    /// </summary>
    private int enlife, endam;
    /// <summary>
    /// enmutd counts invincibility frames and drives the grey flicker in Update; enmutg is a
    /// separate countdown that Update lowers by one per frame.
    /// </summary>
    private int enmutd, enmutg;
    private GameObject enlift; // 足場
    private GameObject enp; // 親
    /// <summary>
    /// Passed into every SpHitBG call and replaced with ret_bv afterwards, so its value carries
    /// across frames.
    /// </summary>
    private bool enbv;

    // ANI
    private int anic;

    // HIT
    private float px, py;
    /// <summary>
    /// px, py, w and h form the hitbox handed to SpHitBG; Update reloads them from enBC each frame,
    /// and a behaviour may overwrite both them and the collider, as W_Purple does during its
    /// attack.
    /// </summary>
    private float w, h;

    /// <summary>
    /// Once set, Update returns right after the behaviour call, skipping the off-screen check,
    /// positioning and all timer countdowns.
    /// </summary>
    private bool destroyf;
    /// <summary>
    /// Sprite frames indexed by anic; each behaviour picks an index, and Update's stiffness branch
    /// uses the last two entries for types 49 and 41–50.
    /// </summary>
    private Sprite[] Chr;
    /// <summary>
    /// SpHitBG returns nothing directly; its results sit in ret_x, ret_y, ret_cvx, ret_cvy,
    /// ret_lift and ret_bv on this shared object, so every caller copies them straight after the
    /// call.
    /// </summary>
    private Game_SpHitBG SHB;
    private Game_MyCtrl myMC;
    private SpriteRenderer enSR;
    private BoxCollider2D enBC;
    private Game_EnemyBorn enpEB;
    private BGParent mainBGP;
    private Game_WarpJudge bgWJ;
    private SoundManager soundM;

    /// <summary>
    /// The order is fixed: hitbox refresh, behaviour or stiffness fall, removal check, transform
    /// placement, then timers; placing the transform after the behaviour means the sprite shows the
    /// position computed this frame.
    /// </summary>
    void Update ()
    {
        // Unless this shared flag is 1, nothing happens at all, timers included.
        if(Game_WarpJudge.gamef == 1)
        {
            // The hitbox starts each frame from the collider, so an offset or size a behaviour
            // wrote to enBC on the previous frame is picked up here.
            px = enBC.offset.x;
            py = enBC.offset.y;
            w = enBC.size.x;
            h = enBC.size.y;

            // A local scale of 0.01 counts as neutral; any other scale multiplies the size by
            // scale × 100, e.g. a scale of 0.02 turns a width of 20 into 40.
            if(transform.localScale.x != 0.01f)
            {
                w *= transform.localScale.x * 100;
            }
            if(transform.localScale.y != 0.01f)
            {
                h *= transform.localScale.y * 100;
            }

            // Pause,会話中はすべて止める
            if(Game_WarpJudge.pausef == false && Game_WarpJudge.talkf == false)
            {

                // 敵なら
                if(endam <= 0 || (51 <= enn && enn < 63))
                {
                    // Types 0 and 1 share W_Green and 33–36 share Ride; a number outside 0–77 runs
                    // no behaviour but still goes through the removal check and positioning below.
                    switch(enn)
                    {
                        case 0:
                        case 1:
                            W_Green();
                            break;
                        case 2:
                            W_Cyan();
                            break;
                        case 3:
                            W_Red();
                            break;
                        case 4:
                            W_Purple();
                            break;
                        case 5:
                            W_Yellow();
                            break;
                        case 6:
                            W_Large();
                            break;
                        case 7:
                            W_Small();
                            break;
                        case 8:
                            W_Ware();
                            break;
                        case 9:
                            D_Green();
                            break;
                        case 10:
                            D_Red();
                            break;
                        case 11:
                            G_Pink();
                            break;
                        case 12:
                            G_Teal();
                            break;
                        case 13:
                            S_Yellow();
                            break;
                        case 14:
                            S_Red();
                            break;
                        case 15:
                            S_Purple();
                            break;
                        case 16:
                            E_Red();
                            break;
                        case 17:
                            E_Cyan();
                            break;
                        case 18:
                            F_Vert();
                            break;
                        case 19:
                            Drill();
                            break;
                        case 20:
                            Mushroom();
                            break;
                        case 21:
                            Daruma();
                            break;
                        case 22:
                            F_Yellow();
                            break;
                        case 23:
                            F_Red();
                            break;
                        case 24:
                            F_Purple();
                            break;
                        case 25:
                            Chinp();
                            break;
                        case 26:
                            Press();
                            break;
                        case 27:
                            Gas_Cannon();
                            break;
                        case 28:
                            B_Small();
                            break;
                        case 29:
                            B_Large();
                            break;
                        case 30:
                            Icicle();
                            break;
                        case 31:
                            Lift();
                            break;
                        case 32:
                            Snake();
                            break;
                        case 33:
                        case 34:
                        case 35:
                        case 36:
                            Ride();
                            break;
                        case 37:
                            Item();
                            break;
                        case 38:
                            Door();
                            break;
                        case 39:
                            Check();
                            break;
                        case 40:
                            Goal();
                            break;
                        case 41:
                            Boss_0();
                            break;
                        case 42:
                            Boss_1();
                            break;
                        case 43:
                            Boss_2();
                            break;
                        case 44:
                            Boss_3();
                            break;
                        case 45:
                            Boss_4();
                            break;
                        case 46:
                            Boss_5();
                            break;
                        case 47:
                            Boss_6();
                            break;
                        case 48:
                            Boss_7();
                            break;
                        case 49:
                            Boss_8();
                            break;
                        case 50:
                            Boss_9();
                            break;
                        case 51:
                            My_Sword();
                            break;
                        case 52:
                            My_Sentan();
                            break;
                        case 53:
                            My_Chain();
                            break;
                        case 54:
                            My_Jet();
                            break;
                        case 55:
                            My_Shot_0();
                            break;
                        case 56:
                            My_Fire();
                            break;
                        case 57:
                            My_Shot_1();
                            break;
                        case 58:
                            My_Wind();
                            break;
                        case 59:
                            My_Shot_2();
                            break;
                        case 60:
                            My_Clash();
                            break;
                        case 61:
                            My_Shot_3();
                            break;
                        case 62:
                            My_Shot_4();
                            break;
                        case 63:
                            W_Red_Shot();
                            break;
                        case 64:
                            D_Red_Shot();
                            break;
                        case 65:
                            G_Pink_Shot();
                            break;
                        case 66:
                            Boss_0_Boomerang();
                            break;
                        case 67:
                            Boss_1_Laser();
                            break;
                        case 68:
                            Boss_3_Shot();
                            break;
                        case 69:
                            Boss_4_Laser();
                            break;
                        case 70:
                            Boss_5_Missile();
                            break;
                        case 71:
                            Boss_6_Bomb();
                            break;
                        case 72:
                            Boss_8_Quake();
                            break;
                        case 73:
                            Boss_9_Sword();
                            break;
                        case 74:
                            Effect_Hit();
                            break;
                        case 75:
                            Effect_Clash();
                            break;
                        case 76:
                            Effect_Brake();
                            break;
                        case 77:
                            Effect_Wind();
                            break;
                    }
                }
                else
                {
                    // 敵ではない時(アイテム、プレイヤーが持っている敵、スプライトHit)

                    // 死んでいなければ
                    if(endie == false)
                    {
                        // Type 6 under stiffness slides with horizontal speed ena[3] × 1.5 plus a
                        // 0.1875 px fall and is passed to SpHitBG as type 106; this happens
                        // whether or not enhitb is set.
                        if(enn == 6)
                        {
                            envx = 0;
                            envy = 0;

                            // 水平速度計算
                            envx += ena[3] * 1.5f;
                            
                            // 重力
                            envy -= 3 * 0.0625f;

                            // OffsetLift gets true here unconditionally, unlike the behaviours,
                            // which pass true only when vertical speed was 0 before gravity.
                            OffsetLift(true);

                            // HIT確認
                            SHB.SpHitBG(enn + 100, 
                                        enx, eny, 
                                        envx, envy, 
                                        0, -3 * 0.0625f, 
                                        enlift, enbv, 
                                        px, py, w, h, 
                                        bghx, bghy);

                            enx = SHB.ret_x;
                            eny = SHB.ret_y;
                            enlift = SHB.ret_lift;
                            enbv = SHB.ret_bv;
                        }
                        else if(enhitb == true)
                        {
                            // With enhitb set, the carried velocity is ignored: the displacement
                            // is only the type's fixed fall, chosen below.
                            envx = 0;
                            envy = 0;

                            OffsetLift(true);

                            // HIT確認
                            if(enn == 17)
                            {
                                // Fall per frame by type: 17 drops 0.375 px; 20, 28, 30, 43, 49,
                                // 128 and 143 drop 0.28125; 35 and 36 drop 0.09375; 65 drops
                                // 0.125; every other type drops 0.1875.
                                SHB.SpHitBG(enn,
                                            enx, eny,
                                            envx, envy,
                                            0, -6 * 0.0625f,
                                            enlift, enbv,
                                            px, py, w, h,
                                            bghx, bghy);
                            }
                            else if(enn == 20 || enn == 28 || enn == 128 || enn == 30 || enn == 43 || enn == 49 || enn == 143)
                            {
                                SHB.SpHitBG(enn,
                                            enx, eny,
                                            envx, envy,
                                            0, -4.5f * 0.0625f,
                                            enlift, enbv,
                                            px, py, w, h,
                                            bghx, bghy);
                            }
                            else if(enn == 35 || enn == 36)
                            {
                                SHB.SpHitBG(enn,
                                            enx, eny,
                                            envx, envy,
                                            0, -1.5f * 0.0625f,
                                            enlift, enbv,
                                            px, py, w, h,
                                            bghx, bghy);
                            }
                            else if(enn == 65)
                            {
                                SHB.SpHitBG(enn,
                                            enx, eny,
                                            envx, envy,
                                            0, -2 * 0.0625f,
                                            enlift, enbv,
                                            px, py, w, h,
                                            bghx, bghy);
                            }
                            else
                            {
                                SHB.SpHitBG(enn, 
                                            enx, eny, 
                                            envx, envy, 
                                            0, -3 * 0.0625f, 
                                            enlift, enbv, 
                                            px, py, w, h, 
                                            bghx, bghy);
                            }

                            // ret_cvx and ret_cvy are not read here, so encvx and encvy keep their
                            // pre-damage values for when the behaviour resumes.
                            enx = SHB.ret_x;
                            eny = SHB.ret_y;
                            enlift = SHB.ret_lift;
                            enbv = SHB.ret_bv;
                        }
                        
                        // Unko
                        if(enn == 21)
                        {
                            // Type 21's frame follows its remaining life as Chr[enlife + 6],
                            // floored at 0, so life 1 shows frame 7 and life −6 or below shows
                            // frame 0. It faces the player and does not flip when level with it,
                            // because Mathf.Sign(0) is 1.
                            anic = Mathf.Max(enlife + 6, 0);

                            enSR.sprite = Chr[anic];
                            enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1;
                            enSR.flipY = false;
                        }

                        else if(enn == 49)
                        {
                            // While stunned, type 49 shows the second-to-last frame and the other
                            // bosses 41–50 the last one, so their Chr arrays need at least two
                            // frames.
                            anic = Chr.Length - 2;
                            
                            enSR.sprite = Chr[anic];
                        }

                        // ボス
                        else if(41 <= enn && enn < 51)
                        {
                            anic = Chr.Length - 1;
                            
                            enSR.sprite = Chr[anic];
                        }
                    }
                }

                // 消滅条件
                if(destroyf)
                {
                    // A flagged object stops here, so it neither moves on screen nor runs down its
                    // timers this frame.
                    return;
                }

                // Objects standing on a lift are never removed by the checks below.
                if(enlift == null)
                {
                    // 飛ぶシュリケン
                    if(enn == 15)
                    {
                        // Type 15 is judged by ena[2] and ena[3] instead of enx/eny. The window is
                        // 400 by 240 pixels from the scroll origin with a 144-pixel margin on
                        // every side, so an x offset from −144 to 544 keeps it alive.
                        if(ena[2] - Game_FieldScrl.scrx < -144 || 544 < ena[2] - Game_FieldScrl.scrx ||
                           ena[3] - Game_FieldScrl.scry < -144 || 384 < ena[3] - Game_FieldScrl.scry)
                        {
                            DestroyEnemy(false);
                            
                            return;
                        }
                    }

                    else if(enn == 28 && ena[1] == 0)
                    {
                        // Type 28 with ena[1] == 0 is measured against the whole field, fldw × 24
                        // by fldh × 24 pixels, with the same 144 margin, instead of the screen.
                        if(enx < -144 || Game_StageInit.fldw * 24 + 144 < enx ||
                           eny < -144 || Game_StageInit.fldh * 24 + 144 < eny)
                        {
                            DestroyEnemy(false);
                            
                            return;
                        }
                    }

                    else if(enn == 31 && (int)ena[0] % 25 < 20)
                    {
                        // Type 31 is judged by ena[1] and ena[2] in phases where (int)ena[0] % 25
                        // is below 20; phase 22 falls through to the enx/eny test below, and its
                        // other phases are never removed here.
                        if(ena[1] - Game_FieldScrl.scrx < -144 || 544 < ena[1] - Game_FieldScrl.scrx ||
                           ena[2] - Game_FieldScrl.scry < -144 || 384 < ena[2] - Game_FieldScrl.scry)
                        {
                            DestroyEnemy(false);
                            
                            return;
                        }
                    }

                    else
                    {
                        // 敵を持っている時は消えない
                        if(!(33 <= enn && enn < 37 && enp != null))
                        {
                            // A carried type 33–36 (enp set) is kept. Otherwise the screen test
                            // covers types below 31, type 31 in phase 22, 33–40, bosses 41–50 only
                            // once endie is set, 55–62, and 63 and up except 66, 73, and 69 while
                            // ena[0] is 0. Types 32 and 51–54 are never removed here.
                            if(enn < 31 || (enn == 31 && (int)ena[0] % 25 == 22) || 
                               (33 <= enn && enn < 41) ||
                               (41 <= enn && enn < 51 && endie) ||
                               (55 <= enn && enn < 63) ||
                               (63 <= enn && enn != 66 && (enn != 69 || ena[0] != 0) && enn != 73)) // 魔王戦一部はupdateで削除制御
                            {
                                if(enx - Game_FieldScrl.scrx < -144 || 544 < enx - Game_FieldScrl.scrx ||
                                   eny - Game_FieldScrl.scry < -144 || 384 < eny - Game_FieldScrl.scry)
                                {
                                    // The return after DestroyEnemy(false) keeps the code below
                                    // from touching the object in its removal frame.
                                    DestroyEnemy(false);
                                    
                                    return;
                                }
                            }
                        }
                    }
                }

                // 実際に動かす
                if(endam <= 0)
                {
                    // Field pixels become world units: subtract the scroll and the 200/120 half
                    // screen so the screen centre is 0, double and round to snap to half pixels,
                    // then scale by 0.005, i.e. 0.01 unit per pixel. Example: enx − scrx = 250.3
                    // gives 50.3 → 100.6 → 101 → 0.505.
                    transform.position = new Vector3((Mathf.Round((enx - Game_FieldScrl.scrx - 200) * 2) * 0.005f),
                                                     (Mathf.Round((eny - Game_FieldScrl.scry - 120) * 2) * 0.005f),
                                                       0);
                }
                else
                {
                    // During stiffness the sprite is drawn one pixel right on even endam and one
                    // pixel left on odd endam, a two-frame shake that leaves enx unchanged.
                    if(endam % 2 == 0)
                    {
                        transform.position = new Vector3((Mathf.Round((enx + 1 - Game_FieldScrl.scrx - 200) * 2) * 0.005f),
                                                         (Mathf.Round((eny - Game_FieldScrl.scry - 120) * 2) * 0.005f),
                                                           0);
                    }
                    else
                    {
                        transform.position = new Vector3((Mathf.Round((enx - 1 - Game_FieldScrl.scrx - 200) * 2) * 0.005f),
                                                         (Mathf.Round((eny - Game_FieldScrl.scry - 120) * 2) * 0.005f),
                                                           0);
                    }
                }

                // 敵ならば回転
                if(endam <= 0 || (51 <= enn && enn < 63))
                {
                    // Uses the dispatch condition, so an ordinary enemy's ent stands still while
                    // it is stiff.
                    ent++;
                }

                // ダメージ硬直
                if(endam > 0)
                {
                    // Invincibility only counts down once stiffness has ended, because this is an
                    // else-if.
                    endam--;
                }

                // 無敵時間
                else if(enmutd > 0)
                {
                    enmutd--;
                    // The flicker follows enmutd / 2 % 4: 0 gives full colour, 2 half grey, and 1
                    // or 3 give 0.75 grey, each shade lasting two frames; e.g. enmutd 5 → 2 → half
                    // grey. The final value 0 lands on full colour.
                    if(enmutd/2 % 4 == 0)enSR.color = new Color(1,1,1,1);
                    else if(enmutd/2 % 4 == 2)enSR.color = new Color(0.5f,0.5f,0.5f,1);
                    else enSR.color = new Color(0.75f,0.75f,0.75f,1);
                }

                // Unlike enmutd, this counts down even during stiffness.
                if(enmutg > 0)
                {
                    enmutg--;
                }

                // All 32 enmuta entries count down to 0 independently each frame.
                for(int i = 0; i < 32; i++)
                {
                    if(enmuta[i] > 0)
                    {
                        enmuta[i]--;
                    }
                }
            }
        }
    }
    #region W:ザコ

    /// <summary>
    /// Types 0 and 1. Type 0 walks from spawn at 1.25 px per frame. Type 1 waits (ena[1] 1) until
    /// the player comes within 72 px on both axes, then, after a 20-frame rise (ena[1] 2), walks
    /// toward the player and re-enables its collider.
    /// </summary>
    private void W_Green()
    {
        if(ent == 0)
        {
            // 歩きか確認
            enlife = 1;
            if(enn == 0)
            {
                ena[1] = 0;
                ena[2] = 0;

                // An ena[0] of 1 or −1 fixes the starting direction and any other value aims at
                // the player; it is then cleared to 0.
                if(ena[0] == 1)
                {
                    encvx = 5 * 0.25f;
                }
                else if(ena[0] == -1)
                {
                    encvx = -5 * 0.25f;
                }
                else
                {
                    encvx = Mathf.Sign(myMC.GetPos().x - enx) * 5 * 0.25f;
                }
                ena[0] = 0;
            }
            else
            {
                ena[1] = 1;
                ena[2] = 0;

                encvx = 0;
            }
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        // ANI
        if(endie == false)
        {
            // Walk cycle: anit[0] runs 0–27, and /7 gives quarters 0–3 that show frames 0, 1, 2,
            // 1, seven frames each.
            anit[0] = (anit[0] + 1) % 28;

            switch((int)ena[1])
            {
                case 0:
                    switch(anit[0] / 7)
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

                    enSR.flipX = encvx < 0;
                    break;
                case 1:
                    anic = 7;

                    enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1;
                    break;
                case 2:
                    // The rise frames follow the timer as read before this frame's decrement:
                    // ena[2] 20 gives 19 / 4 + 3 = 7 and ena[2] 1 gives 3, so frames 7 down to 3
                    // play over the 20 frames.
                    anic = ((int)ena[2] - 1) / 4 + 3;

                    enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1;
                    break;
            }
            
            enSR.sprite = Chr[anic];
            enSR.flipY = false;
        }

        // 生きていたら
        if(endie == false)
        {
            switch((int)ena[1])
            {
                case 1:
                    // The check runs after the animation, so the first rise frame appears on the
                    // next Update.
                    if(Mathf.Abs(myMC.GetPos().x - enx) < 72 && Mathf.Abs(myMC.GetPos().y - eny) < 72)
                    {
                        ena[1] = 2;
                        ena[2] = 20;
                    }
                    break;
                case 2:
                    ena[2]--;
                    if(ena[2] <= 0)
                    {
                        ena[1] = 0;
                        ena[2] = 0;

                        encvx = Mathf.Sign(myMC.GetPos().x - enx) * 5 * 0.25f;

                        // Re-enabling the collider is tied to leaving the rise state.
                        enBC.enabled = true;
                    }
                    break;
            }

            // 重力
            encvy -= 3 * 0.0625f;

            // Gravity adds −0.1875 px per frame to the carried vertical speed, capped at −3.375
            // (−54/16), which is reached after 18 frames of falling.
            if(encvy < -54 * 0.0625f)
            {
                encvy = -54 * 0.0625f;
            }

            // The flag is true only when encvy was exactly 0 before this frame's gravity.
            OffsetLift(encvy == -3 * 0.0625f);

            // 水平速度計算
            envx += encvx;
            // envx and envy were zeroed at the top, so the displacement is just the carried
            // velocity, which SpHitBG resolves into position, velocity, lift and bv.
            envy += encvy;

            // HIT確認
            SHB.SpHitBG(enn, 
                        enx, eny, 
                        envx, envy, 
                        encvx, encvy, 
                        enlift, enbv, 
                        px, py, w, h, 
                        bghx, bghy);

            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }

        // 死んでいたら
        else
        {
            // Once endie is set, no animation or movement from this method runs; DeadZako takes
            // over.
            DeadZako();
        }
    }

    /// <summary>
    /// Type 2 walks at 1.75 px per frame, starting in ena[0]'s direction or toward the player, and
    /// turns toward the player every 90 frames of ent while its vertical speed is 0.
    /// </summary>
    private void W_Cyan()
    {
        if(ent == 0)
        {
            enlife = 2;

            if(ena[0] == 1)
            {
                encvx = 7 * 0.25f;
            }
            else if(ena[0] == -1)
            {
                encvx = -7 * 0.25f;
            }
            else
            {
                encvx = Mathf.Sign(myMC.GetPos().x - enx) * 7 * 0.25f;
            }
            ena[0] = 0;

            encvy = 0;
        }

        envx = 0;
        envy = 0;

        // ANI
        if(endie == false)
        {
            anit[0] = (anit[0] + 1) % 28;

            // The walk frames show only while encvy is exactly 0; any other vertical speed shows
            // frame 3.
            if(encvy == 0)
            {
                switch(anit[0] / 7)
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
            }
            else
            {
                anic = 3;
            }

            enSR.sprite = Chr[anic];
            enSR.flipX = encvx < 0;
            enSR.flipY = false;
        }

        // 生きていたら
        if(endie == false)
        {
            if(encvy == 0)
            {
                // Restores the speed to 1.75 with the current sign if SpHitBG changed its size; a
                // speed of 0 comes back as +1.75, because Mathf.Sign(0) is 1.
                if(Mathf.Abs(encvx) != 7 * 0.25f)
                {
                    encvx = Mathf.Sign(encvx) * 7 * 0.25f;
                }

                // ent > 0 leaves out the spawn frame, which has already aimed.
                if(ent > 0 && ent % 90 == 0)
                {
                    encvx = Mathf.Sign(myMC.GetPos().x - enx) * 7 * 0.25f;
                }
            }

            // 重力
            encvy -= 3 * 0.0625f;

            if(encvy < -54 * 0.0625f)
            {
                encvy = -54 * 0.0625f;
            }

            OffsetLift(encvy == -3 * 0.0625f);

            // 水平速度計算
            envx += encvx;
            envy += encvy;

            // HIT確認
            SHB.SpHitBG(enn, 
                        enx, eny, 
                        envx, envy, 
                        encvx, encvy, 
                        enlift, enbv, 
                        px, py, w, h, 
                        bghx, bghy);

            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }

        // 死んでいたら
        else
        {
            DeadZako();
        }
    }

    /// <summary>
    /// Type 3 stands still and always faces the player. Each time its timer runs out while the
    /// player is within 48 px vertically, it fires a type 63 shot and reloads for 90 frames.
    /// </summary>
    private void W_Red()
    {
        if(ent == 0)
        {
            enlife = 2;

            ena[2] = 0;
            encvx = 0;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        // ANI
        if(endie == false)
        {
            // Frame 1 shows for the first 30 frames after firing, while the timer is 90 down to
            // 61.
            if(ena[2] > 60)
            {
                anic = 1;
            }
            else
            {
                anic = 0;
            }

            enSR.sprite = Chr[anic];
            enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1;
            enSR.flipY = false;
        }

        // 生きていたら
        if(endie == false)
        {
            ena[2]--;
            // The timer keeps falling below 0 while the player is out of vertical range, so the
            // shot goes out on the first frame the player comes into range.
            if(ena[2] <= 0 && Mathf.Abs(myMC.GetPos().y - eny) < 48)
            {
                soundM.sePlay(28, 0.375f * Title_ButtonCtrl.sevol);
                // The shot spawns 10 px toward the player and 4 px down. The second array entry is
                // 0 when the player is to the right or level (sign 1) and 24 when to the left
                // (sign −1).
                enpEB.EnemyBorn(-1, 63, enx + 5 * 2 * Mathf.Sign(myMC.GetPos().x - enx), eny - 2 * 2, null, new float[]{0, (-Mathf.Sign(myMC.GetPos().x - enx) + 1) * 12, 3});
                ena[2] = 90;
            }

            // 重力
            encvy -= 3 * 0.0625f;

            if(encvy < -54 * 0.0625f)
            {
                encvy = -54 * 0.0625f;
            }

            OffsetLift(encvy == -3 * 0.0625f);

            // 水平速度計算
            envx += encvx;
            envy += encvy;

            // HIT確認
            SHB.SpHitBG(enn, 
                        enx, eny, 
                        envx, envy, 
                        encvx, encvy, 
                        enlift, enbv, 
                        px, py, w, h, 
                        bghx, bghy);

            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }

        // 死んでいたら
        else
        {
            DeadZako();
        }
    }

    /// <summary>
    /// Type 4 walks at 1.75 px per frame. When the player comes within 36 px on both axes, it stops
    /// for a 20-frame attack (ena[1] 1), repeats the attack while the player stays close, and
    /// otherwise walks toward the player again.
    /// </summary>
    private void W_Purple()
    {
        if(ent == 0)
        {
            enlife = 2;

            if(ena[0] == 1)
            {
                encvx = 7 * 0.25f;
            }
            else if(ena[0] == -1)
            {
                encvx = -7 * 0.25f;
            }
            else
            {
                encvx = Mathf.Sign(myMC.GetPos().x - enx) * 7 * 0.25f;
            }
            ena[0] = 0;

            encvy = 0;
        }

        envx = 0;
        envy = 0;

        // ANI
        if(endie == false)
        {
            anit[0] = (anit[0] + 1) % 28;

            switch((int)ena[1])
            {
                case 0:
                    switch(anit[0] / 7)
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

                    enSR.flipX = encvx < 0;
                    break;
                case 1:
                    // Attack frames use the timer before this frame's decrement: 16–20 and 0–3
                    // show frame 3, 12–15 and 4–7 frame 4, and 8–11 frame 5.
                    if(ena[2] > 15 || 3 >= ena[2])
                    {
                        anic = 3;
                    }
                    else if(ena[2] > 11 || 7 >= ena[2])
                    {
                        anic = 4;
                    }
                    else
                    {
                        anic = 5;
                    }

                    enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1;
                    break;
            }
            
            enSR.sprite = Chr[anic];
            enSR.flipY = false;
        }

        // 生きていたら
        if(endie == false)
        {
            switch((int)ena[1])
            {
                case 0:
                    if(Mathf.Abs(myMC.GetPos().x - enx) < 36 && Mathf.Abs(myMC.GetPos().y - eny) < 36)
                    {
                        soundM.sePlay(29, 0.375f * Title_ButtonCtrl.sevol);
                        ena[1] = 1;
                        ena[2] = 20;

                        encvx = 0;
                        encvy = 0;
                    }
                    break;
                case 1:
                    ena[2]--;

                    // In the wind-up and recovery (timer above 15 or at most 3) the hitbox is 20
                    // by 40 and centred; otherwise it widens to 40 by 40 and shifts 10 px toward
                    // the player. The values feed this frame's SpHitBG and go into enBC for Update
                    // next frame. The last write, at timer 0, leaves the narrow box, and walking
                    // does not change it.
                    if(ena[2] > 15 || 3 >= ena[2])
                    {
                        px = 0f * 2;
                        py = 0;

                        w = 20f;
                        h = 40f;
                    }
                    else
                    {
                        px = Mathf.Sign(myMC.GetPos().x - enx) * 5f * 2;
                        py = 0;

                        w = 40f;
                        h = 40f;
                    }

                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    // When the timer runs out, the distance is checked again: if the player is
                    // still close it attacks again, otherwise it walks toward the player.
                    if(ena[2] <= 0)
                    {
                        if(Mathf.Abs(myMC.GetPos().x - enx) < 36 && Mathf.Abs(myMC.GetPos().y - eny) < 36)
                        {
                            soundM.sePlay(29, 0.375f * Title_ButtonCtrl.sevol);
                            ena[1] = 1;
                            ena[2] = 20;

                            encvx = 0;
                            encvy = 0;
                        }
                        else
                        {
                            ena[1] = 0;
                            ena[2] = 0;

                            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 7 * 0.25f;
                            encvy = 0;
                        }
                    }
                    break;
            }

            // The 90-frame re-aim applies only while walking (ena[1] 0) with encvy at exactly 0.
            if(encvy == 0 && ent > 0 && ent % 90 == 0 && ena[1] == 0)
            {
                encvx = Mathf.Sign(myMC.GetPos().x - enx) * 7 * 0.25f;
            }

            // 重力
            encvy -= 3 * 0.0625f;

            if(encvy < -54 * 0.0625f)
            {
                encvy = -54 * 0.0625f;
            }

            OffsetLift(encvy == -3 * 0.0625f);

            // 水平速度計算
            envx += encvx;
            envy += encvy;

            // HIT確認
            SHB.SpHitBG(enn, 
                        enx, eny, 
                        envx, envy, 
                        encvx, encvy, 
                        enlift, enbv, 
                        px, py, w, h, 
                        bghx, bghy);

            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }

        // 死んでいたら
        else
        {
            DeadZako();
        }
    }

    /// <summary>
    /// Type 5 walks at 2.25 px per frame and re-aims every 60 frames. When the player is within 48
    /// px horizontally but more than 72 px away vertically, it leaps toward them and swings back,
    /// then waits 120 frames before it can leap again.
    /// </summary>
    private void W_Yellow()
    {
        if(ent == 0)
        {
            enlife = 2;

            ena[1] = 0;
            ena[2] = 0;
            // This method adds no gravity, so encvy stays at whatever the walk and SpHitBG leave
            // it.
            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 9 * 0.25f;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        // ANI
        if(endie == false)
        {
            // A faster cycle: anit[0] runs 0–7, and /2 shows frames 0, 1, 2, 1 for two frames
            // each.
            anit[0] = (anit[0] + 1) % 8;

            switch(anit[0] / 2)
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

            // walk
            if(ena[1] == 0)
            {
                enSR.flipX = encvx < 0;
            }

            // jump
            else
            {
                enSR.flipX = Mathf.Sign(myMC.GetPos().x - enx) == -1;
            }
            
            enSR.sprite = Chr[anic];
            enSR.flipY = false;
        }

        // 生きていたら
        if(endie == false)
        {
            switch((int)ena[1])
            {
                case 0:
                    ena[2]--;

                    // ena[2] keeps falling below 0 while no leap is possible, so the first chance
                    // after the cooldown triggers one.
                    if(ena[2] <= 0 && Mathf.Abs(myMC.GetPos().x - enx) < 48 && Mathf.Abs(myMC.GetPos().y - eny) > 72)
                    {
                        soundM.sePlay(30, 0.375f * Title_ButtonCtrl.sevol);

                        if(Mathf.Sign(myMC.GetPos().y - eny) == -1)
                        {
                            ena[1] = 1;
                        }
                        else
                        {
                            ena[1] = 2;
                        }
                        ena[2] = 0;

                        encvx = 0;
                        // The starting speed of ±8.4375 points toward the player; ena[1] 1 means
                        // the player is below, 2 means above.
                        encvy = 8.4375f * Mathf.Sign(myMC.GetPos().y - eny);
                    }

                    // 指定間隔で水平プレイヤー追従
                    else if(ent > 0 && ent % 60 == 0)
                    {
                        encvx = Mathf.Sign(myMC.GetPos().x - enx) * 9 * 0.25f;
                    }

                    // The walk goes through SpHitBG with no gravity term; after a leap encvy
                    // starts again from 0.
                    envx += encvx;
                    envy += encvy;

                    // HIT確認
                    SHB.SpHitBG(enn, 
                                enx, eny, 
                                envx, envy, 
                                encvx, encvy, 
                                enlift, enbv, 
                                px, py, w, h, 
                                bghx, bghy);

                    enx = SHB.ret_x;
                    eny = SHB.ret_y;
                    encvx = SHB.ret_cvx;
                    encvy = SHB.ret_cvy;
                    enlift = SHB.ret_lift;
                    enbv = SHB.ret_bv;
                    break;
                case 1:
                    // 落とす
                    encvy += 0.28125f;
                    // State 1 starts at −8.4375 and gains 0.28125 each frame, so in 60 frames it
                    // slows, reverses and reaches 8.4375; the next frame passes that and ends the
                    // leap. The velocities over those 60 frames sum to +8.4375, so the enemy ends
                    // 8.4375 px above its starting height.
                    if(encvy > 8.4375f)
                    {
                        ena[1] = 0;
                        ena[2] = 120;

                        encvx = Mathf.Sign(myMC.GetPos().x - enx) * 9 * 0.25f;
                        encvy = 0;
                    }

                    envx += encvx;
                    envy += encvy;

                    // During the leap the position is moved directly, without SpHitBG, so enlift
                    // and enbv are not updated.
                    enx += envx;
                    eny += envy;
                    break;
                case 2:
                    // のぼる
                    encvy -= 0.28125f;
                    // Mirror of state 1: it starts at +8.4375, loses 0.28125 per frame, and ends
                    // 8.4375 px below its starting height.
                    if(encvy < -8.4375f)
                    {
                        ena[1] = 0;
                        ena[2] = 120;

                        encvx = Mathf.Sign(myMC.GetPos().x - enx) * 9 * 0.25f;
                        encvy = 0;
                    }

                    envx += encvx;
                    envy += encvy;

                    enx += envx;
                    eny += envy;
                    break;
            }
        }

        // 死んでいたら
        else
        {
            DeadZako();
        }
    }

    /// <summary>
    /// Type 6 has five hits of life and walks at 1.25 px per frame. In its second state (ena[1] 1)
    /// it plays its own animation while ena[2] counts down, then walks again in the same direction.
    /// </summary>
    private void W_Large()
    {
        if(ent == 0)
        {
            enlife = 5;

            ena[1] = 0;
            ena[2] = 0;
            eng = false;

            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 5 * 0.25f;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        // ANI
        if(endie == false)
        {
            anit[0] = (anit[0] + 1) % 28;
            // anit[1] runs 0–15, and /4 shows frames 3, 4, 5, 4 for the second state.
            anit[1] = (anit[1] + 1) % 16;

            switch((int)ena[1])
            {
                case 0:
                    switch(anit[0] / 7)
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
                case 1:
                    switch(anit[1] / 4)
                    {
                        case 0:
                            anic = 3;
                            break;
                        case 2:
                            anic = 5;
                            break;
                        default:
                            anic = 4;
                            break;
                    }
                    break;
            }

            enSR.sprite = Chr[anic];
            enSR.flipX = encvx < 0;
            enSR.flipY = false;
        }

        // 生きていたら
        if(endie == false)
        {
            // 突撃用HIT調整
            ena[3] = 0;
            
            // ena[3] was cleared just above on every live frame; Update's stiffness branch for
            // type 6 uses ena[3] × 1.5 as its horizontal speed.
            switch((int)ena[1])
            {
                case 1:
                    ena[2]--;

                    if(ena[2] <= 0)
                    {
                        ena[1] = 0;
                        ena[2] = 0;
                        eng = false;
                        // Keeps the direction but resets the speed to 1.25; a speed of 0 becomes
                        // +1.25, since Mathf.Sign(0) is 1.
                        encvx = Mathf.Sign(encvx) * 5 * 0.25f;
                    }
                    break;
            }

            // 重力
            encvy -= 3 * 0.0625f;

            if(encvy < -54 * 0.0625f)
            {
                encvy = -54 * 0.0625f;
            }

            OffsetLift(encvy == -3 * 0.0625f);

            // 水平速度計算
            envx += encvx;
            envy += encvy;

            // HIT確認
            SHB.SpHitBG(enn, 
                        enx, eny, 
                        envx, envy, 
                        encvx, encvy, 
                        enlift, enbv, 
                        px, py, w, h, 
                        bghx, bghy);

            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }

        // 死んでいたら
        else
        {
            DeadZako();
        }
    }

    /// <summary>
    /// Type 7 walks and falls like W_Cyan but at 2.25 px per frame with a 12-frame cycle. It never
    /// re-aims, so its direction changes only when SpHitBG changes encvx.
    /// </summary>
    private void W_Small()
    {
        if(ent == 0)
        {
            enlife = 5;

            encvx = Mathf.Sign(myMC.GetPos().x - enx) * 9 * 0.25f;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        // ANI
        if(endie == false)
        {
            // anit[0] runs 0–11, and /3 shows frames 0, 1, 2, 1 for three frames each.
            anit[0] = (anit[0] + 1) % 12;

            switch(anit[0] / 3)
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

            enSR.sprite = Chr[anic];
            enSR.flipX = encvx < 0;
            enSR.flipY = false;
        }

        // 生きていたら
        if(endie == false)
        {
            // 重力
            encvy -= 3 * 0.0625f;

            if(encvy < -54 * 0.0625f)
            {
                encvy = -54 * 0.0625f;
            }

            OffsetLift(encvy == -3 * 0.0625f);

            // 水平速度計算
            envx += encvx;
            envy += encvy;

            // HIT確認
            SHB.SpHitBG(enn, 
                        enx, eny, 
                        envx, envy, 
                        encvx, encvy, 
                        enlift, enbv, 
                        px, py, w, h, 
                        bghx, bghy);

            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }

        // 死んでいたら
        else
        {
            DeadZako();
        }
    }

    /// <summary>
    /// Type 8 is a stationary spawner with eight hits of life. Every 120 frames it plays a sound,
    /// and 19 frames later it spawns an enemy of type ena[0] in front of itself.
    /// </summary>
    private void W_Ware()
    {
        if(ent == 0)
        {
            enlife = 8;

            // Facing is reduced to ±1; 0 becomes +1 (right), because Mathf.Sign(0) is 1.
            ena[1] = Mathf.Sign(ena[1]);
            ena[2] = 0;
            encvx = 0;
            encvy = 0;
        }

        envx = 0;
        envy = 0;

        // ANI
        if(endie == false)
        {
            // Frames use the timer before this frame's decrement: up to 47 shows frame 0, 48–56
            // and 111–120 frame 1, and 57–110 frame 2.
            if(48 - 1 >= ena[2])
            {
                anic = 0;
            }
            else if(ena[2] > 110 || 56 >= ena[2])
            {
                anic = 1;
            }
            else
            {
                anic = 2;
            }

            enSR.sprite = Chr[anic];
            enSR.flipX = ena[1] == -1;
            enSR.flipY = false;
        }

        // 生きていたら
        if(endie == false)
        {
            ena[2]--;
            // The timer starts at 0, so on the first frame it drops to −1, plays the sound and
            // restarts at 120. Nineteen frames later it reaches 101 and the child appears 10 px in
            // front and 20 px down, with {facing, 0} as its array, the same ±1 form W_Green,
            // W_Cyan and W_Purple read from ena[0] for their starting direction.
            if(ena[2] == 101)
            {
                enpEB.EnemyBorn(-1, (int)ena[0], enx + 5 * 2 * ena[1], eny - 2 * 10, null, new float[]{ena[1], 0});
            }
            else if(ena[2] <= 0)
            {
                soundM.sePlay(33, 0.375f * Title_ButtonCtrl.sevol);
                ena[2] = 120;
            }

            // 重力
            encvy -= 3 * 0.0625f;

            if(encvy < -54 * 0.0625f)
            {
                encvy = -54 * 0.0625f;
            }

            OffsetLift(encvy == -3 * 0.0625f);

            // 水平速度計算
            envx += encvx;
            envy += encvy;

            // HIT確認
            SHB.SpHitBG(enn, 
                        enx, eny, 
                        envx, envy, 
                        encvx, encvy, 
                        enlift, enbv, 
                        px, py, w, h, 
                        bghx, bghy);

            enx = SHB.ret_x;
            eny = SHB.ret_y;
            encvx = SHB.ret_cvx;
            encvy = SHB.ret_cvy;
            enlift = SHB.ret_lift;
            enbv = SHB.ret_bv;
        }

        // 死んでいたら
        else
        {
            DeadZako();
        }
    }

    #endregion
}
