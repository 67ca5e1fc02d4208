/*
 * Resolves what happens while another 2D collider stays inside this object's trigger, which Unity
 * calls on every physics step for as long as the overlap lasts. After gating on the other object's
 * tag, the ent and GetTimer() timers, the game-running flag and the pause and talk flags, the
 * method runs blocks selected by enhitt[0] and enhitt[1]. These blocks handle touch effects on
 * players (pickups, checkpoint, button, respawn point, or damage to the player), lifts carrying
 * enemies or players, a carrier capturing one player, and damage this object takes from enemies
 * whose parent is a player or whose hit type is 2. It reads and writes shared static state in
 * Game_WarpJudge (score, life, level, coat, tea, checkpoint stage, character indices) and this
 * object's own fields such as ena, enmuta, enp and encvx. Because the call repeats every step,
 * repeated hits are throttled by 48-step slots in enmuta and by the players' invulnerability time.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour {

    //　トリガーで触れた場合
    void OnTriggerStay2D (Collider2D col) {
        // dam starts as {0, 0} on every call. dam[0] carries the index handed to the spawned
        // type-74 object and to DamageEnemy, and dam[1] carries a sign of -1 or 1. checkg is only
        // set in the hit-type-2 block.
        int id;
        int[] dam = new int[2];
        bool checkg = false;

        // Guard against a collider whose object is gone, since every later branch reads
        // col.gameObject.
        if (col.gameObject == null) {
            return;
        }
        // Contact with another enemy is handled only while both the other's GetTimer() and this
        // object's ent are above 0. Any other tag except LiftCol_E also needs ent above 0, so with
        // ent at 0 or below this object still carries enemies through their LiftCol_E colliders
        // but ignores players and pickups.
        if (col.gameObject.tag == "Enemy") {
            if (col.gameObject.GetComponent< Game_EnemyCtrl > ().GetTimer() <= 0 || ent <= 0) {
                return;
            }
        } else if (col.gameObject.tag != "LiftCol_E" && ent <= 0) {
            return;
        }
        // Everything below runs only while gamef is 1; at any other value the contact is ignored.
        if (Game_WarpJudge.gamef == 1) {            // ゲーム中の場合   
            // px and py hold the collider offset, so enx + px and eny + py give the collider
            // centre used by the facing tests and midpoint spawns below. w and h hold the size
            // scaled to the transform.
            px = enBC.offset.x;
            py = enBC.offset.y;
            w = enBC.size.x;
            h = enBC.size.y;
            // Size is multiplied by scale × 100, so 0.01 is the neutral scale and the product
            // would leave w unchanged there. At 0.02, a width of 0.2 becomes 0.2 × 0.02 × 100 =
            // 0.4.
            if (transform.localScale.x != 0.01f) {
                w = w * transform.localScale.x * 100;
            }
            if (transform.localScale.y != 0.01f) {
                h = h * transform.localScale.y * 100;
            }
            // While paused or in conversation the method does nothing more, so no damage, pickups
            // or lift snapping happen in those states.
            if (Game_WarpJudge.pausef == false && Game_WarpJudge.talkf == false) {       // ポーズと会話でない場合

                // enp is the player recorded by a carrier lift. For enemy number 57 with ena[2] at
                // 0 and ent at 30 or more, touching that player scores points and removes this
                // enemy before any other rule runs. With equip[1] the bonus is 3 instead of 6, and
                // the total is capped at 99999, so 99997 + 6 stops at 99999.
                if (enn == 57 && ena[2] == 0 && ent >= 30 && col.gameObject == enp) {       // 運び場ミニの静止プレイヤー側に飛ばされてきたシェスカの場合
                    soundM.sePlay(23, 0.375f * Title_ButtonCtrl.sevol);
                    if (Game_WarpJudge.equip[1] == true) {
                        Game_WarpJudge.point = Mathf.Min(Game_WarpJudge.point + 3, 99999);      // 加算点数（装備ありは3）
                    } else {
                        Game_WarpJudge.point = Mathf.Min(Game_WarpJudge.point + 6, 99999);      // 加算点数（装備なしは6）
                    }
                    bgWJ.DrawPoint();                               // 得点描画
                    DestroyEnemy(false);                            // この敵死亡フラグON
                    return;
                }
                // Enemy number 66 with ena[1] equal to 1 is removed on contact with the recorded
                // enp player, with a sound but no score.
                if (enn == 66 && ena[1] == 1 && col.gameObject == enp) {                     // 運び場ミニの静止プレイヤー側のオレンジの場合
                    soundM.sePlay(35, 0.375f * Title_ButtonCtrl.sevol);
                    DestroyEnemy(false);                            // この敵死亡フラグON
                    return;
                }

                
                // enhitt[0] == 1 means contact acts on players. Only colliders tagged 1P or 2P
                // whose GetDie() is 0 are processed.
                if (enhitt[0] == 1) {                       // 触ると攻撃の場合
                    if (col.gameObject.tag == "1P" || col.gameObject.tag == "2P") {  // プレイヤーの場合
                        Game_MyCtrl clMC = col.gameObject.GetComponent< Game_MyCtrl > ();

                        if (clMC.GetDie() == 0) {     // プレイヤーが死亡じゃない場合

                            // Enemy numbers 37 to 40 are pickups and markers that never hurt the
                            // player; every other number falls to the damage branch at the end of
                            // this chain.
                            if (enn == 37) {                // 宝出現の場合
                                // Below ent 10 the pickup cannot be collected and the contact has
                                // no effect.
                                if (ent >= 10) {                // 死亡後のタイマーが一定の場合
                                    // ena[0] is truncated to int to pick the reward. A value
                                    // outside 0 to 5 gives no reward, but the object is still
                                    // destroyed below.
                                    switch ((int)ena[0]) {
                                        case 0:                 // 宝の種1
                                            soundM.sePlay(23, 0.375f * Title_ButtonCtrl.sevol);
                                            Game_WarpJudge.point = Mathf.Min(Game_WarpJudge.point + 5, 99999);      // 加算点数（5）
                                            bgWJ.DrawPoint();                                                       // 得点描画
                                            break;
                                        case 1:                 // 宝の種2
                                            soundM.sePlay(23, 0.375f * Title_ButtonCtrl.sevol);
                                            Game_WarpJudge.point = Mathf.Min(Game_WarpJudge.point + 50, 99999);     // 加算点数（50）
                                            bgWJ.DrawPoint();                                                       // 得点描画
                                            break;
                                        case 2:                 // 宝の種3
                                            soundM.sePlay(24, 0.375f * Title_ButtonCtrl.sevol);
                                            // Life rises by one for the touching player only,
                                            // capped at 10, so 9 becomes 10 and 10 stays 10.
                                            Game_WarpJudge.mylife[clMC.GetID()] = 
                                                Mathf.Min(Game_WarpJudge.mylife[clMC.GetID()] + 1, 10);           // プレイヤーのライフ回復
                                            bgWJ.DrawGuage(clMC.GetID());                                         // ゲージ描画
                                            break;
                                        case 3:                 // 宝の種4
                                            soundM.sePlay(24, 0.375f * Title_ButtonCtrl.sevol);
                                            Game_WarpJudge.mylife[clMC.GetID()] = 10;                             // プレイヤーのライフ全回復
                                            bgWJ.DrawGuage(clMC.GetID());                                         // ゲージ描画
                                            break;
                                        case 4:                 // 宝の種5
                                            soundM.sePlay(24, 0.375f * Title_ButtonCtrl.sevol);
                                            // Level rises by one, up to 2.
                                            Game_WarpJudge.mylevel[clMC.GetID()] =
                                                Mathf.Min(Game_WarpJudge.mylevel[clMC.GetID()] + 1, 2);           // プレイヤーの段階回復
                                            bgWJ.DrawLevel(clMC.GetID());                                         // ゲージ描画
                                            break;
                                        case 5:                 // 宝の種6
                                            soundM.sePlay(24, 0.375f * Title_ButtonCtrl.sevol);
                                            // Which statuesf flag is set depends on whether the
                                            // current stage equals the checkpoint stage recorded
                                            // by enemy 39 below.
                                            if (Game_WarpJudge.stage == Game_WarpJudge.checkps) {           // 現在のステージがステージの中継値の場合
                                                Game_WarpJudge.statuesf[1] = true;
                                            } else {
                                                Game_WarpJudge.statuesf[0] = true;
                                            }
                                            break;
                                    }
                                    // Unity destroys the object after the current frame. The
                                    // return keeps the rest of this method from treating the
                                    // pickup as a damaging enemy or a lift during this step.
                                    Destroy(this.gameObject);           // 死亡
                                    return;
                                }
                            } else if (enn == 38) {                         // 宝出現ボタンの場合
                                // Only player ID 0 on the ground (GetJump() == 0) with
                                // GetBtnHojoDoor() above 0 can press the button, and only while
                                // ena[1] is 0. Setting ena[1] to 2 keeps later steps of the same
                                // contact from pressing it again.
                                if (clMC.GetID() == 0 && clMC.GetJump() == 0 && ena[1] == 0 && clMC.GetBtnHojoDoor() > 0) {  // プレイヤー1が地面の場合でボタンが光ってない場合
                                    soundM.sePlay(30, 0.375f * Title_ButtonCtrl.sevol);     // 鍵解除ドア音
                                    ena[1] = 2;
                                    ena[2] = 30;                // 光る時間
                                }
                            } else if (enn == 39) {                         // 中継地点の場合
                                if (clMC.GetID() == 0) {                      // プレイヤー1の場合
                                    soundM.sePlay(25, 0.375f * Title_ButtonCtrl.sevol);
                                    // checkps takes the current stage number, which treasure case
                                    // 5 above compares against. The marker is removed so it
                                    // triggers once.
                                    Game_WarpJudge.checkps = Game_WarpJudge.stage;      // 中継地点記録
                                    bgWJ.DrawGuage(clMC.GetID());
                                    Destroy(this.gameObject);                           // 出現オブジェクト死亡
                                    return;
                                }
                            } else if (enn == 40) {                         // 再現ポイントの場合
                                // Only player ID 0 can use the point, and only while ena[1] is 0.
                                if (clMC.GetID() == 0 && ena[1] == 0) {                                 // プレイヤー1の場合でまだ使用してない場合
                                    soundM.sePlay(50, 0.375f * Title_ButtonCtrl.sevol);
                                    // ena[1] stores the character index plus one, so a used point
                                    // never reads as 0 when the index is 0 or more. The spawned
                                    // objects get the index back as ena[1] - 1.
                                    ena[1] = Game_WarpJudge.mychara[clMC.GetID()] + 1;    // 位置記録
                                    ena[2] = 30;

                                    // Six type-75 objects spawn at this position with first
                                    // parameters id * 8 + 4, that is 4, 12, 20, 28, 36 and 44, and
                                    // the same remaining parameters.
                                    for (id = 0; id < 6; id ++) {
                                        enpEB.EnemyBorn(-1, 75, enx, eny, null, new float[] { id * 8 + 4, 3, 0, ena[1] - 1});
                                    }
                                }

                            } else {                                        // 上記以外の場合
                                // A living enemy is either hit by a player riding something, or it
                                // hurts the player. The first two branches need enhitt[1] non-zero
                                // and a ridden object numbered 33 or 34. For 33, the player must
                                // face this collider centre and move faster than this enemy toward
                                // it. For 34, the player must be in a jump with vertical speed
                                // below this enemy's. In those branches the player is never
                                // damaged; all other contacts fall to the player-damage branch.
                                if (endie == false) {               // 敵が生きている場合

                                    // 行商人の荷台に乗っている場合は
                                    if (enhitt[1] != 0 && clMC.GetRide() != null && clMC.GetRide().GetComponent< Game_EnemyCtrl >().GetNum() == 33
                                        && ((clMC.GetHoko() == 1 && clMC.GetPos().x + clMC.GetColP(0) < enx + px && clMC.GetVec().x > envx) || (clMC.GetHoko() == -1 && clMC.GetPos().x + clMC.GetColP(0) > enx + px && clMC.GetVec().x < envx))) { // 触ってダメージの侍女ホッブルが親で、プレイヤーがホッブルと正面かつ加速状態の場合
                                        // enmuta is a per-attacker cooldown indexed by the attack
                                        // slot. Setting it to 48 blocks further hits from that
                                        // slot while it stays above 0, which matters because this
                                        // method repeats every physics step during the overlap.
                                        if (enmuta[clMC.GetAttackID()] <= 0) {                         // ホッブルと攻撃無敵時間が0の場合
                                            dam[0] = Game_WarpJudge.mychara[clMC.GetID()];
                                            if (clMC.GetVec().x == 0) {
                                                dam[1] = (int)Mathf.Sign(enx - clMC.GetPos().x);    // 敵の方向
                                            } else {
                                                dam[1] = (int)Mathf.Sign(clMC.GetVec().x);          // プレイヤーの方向
                                            }
                                            // A type-74 object spawns at the midpoint of the two
                                            // collider centres, with dam[0] as its parameter. For
                                            // example, a player centre x of 104 and an enemy
                                            // centre x of 120 give 112.
                                            enpEB.EnemyBorn(-1, 74, (clMC.GetPos().x + clMC.GetColP(0) + enx + px) / 2, (clMC.GetPos().y + clMC.GetColP(1) + eny + py) / 2, null, new float[] { dam[0] }); // 親指攻撃記録
                                            enmuta[clMC.GetAttackID()] = 48;                               // ホッブルと攻撃無敵時間48α

                                            // With enhitt[1] at 2 or eng true, the hit only plays
                                            // a sound, and even that is skipped while enmutd or
                                            // enmutg is above 0.
                                            if (enhitt[1] == 2 || eng == true) {                // 親指攻撃への反応が無効もしくは攻撃無敵が真の場合
                                                if (enmutd <= 0 && enmutg <= 0) {           // 攻撃無敵がOFFの場合
                                                    soundM.sePlay(48, 0.375f * Title_ButtonCtrl.sevol);
                                                }
                                            } else {                                            // 無敵でない場合はダメージ
                                                if (endie == false && enmutd <= 0 && enmutg <= 0) {            // 死亡判定がOFFかつ攻撃無敵OFFの場合
                                                    // DamageEnemy receives the ridden object, the
                                                    // player's character index, the player's facing and
                                                    // 8. The call is skipped when this enemy is dead or
                                                    // enmutd or enmutg is above 0.
                                                    DamageEnemy(clMC.GetRide().GetComponent< Game_EnemyCtrl >(), Game_WarpJudge.mychara[clMC.GetID()], clMC.GetHoko(), false, 8);    // 敵にダメージ与え
                                                }
                                            }
                                        }
                                    } else if (enhitt[1] != 0 && clMC.GetRide() != null && clMC.GetRide().GetComponent< Game_EnemyCtrl >().GetNum() == 34 && clMC.GetJump() == 1 && clMC.GetVec().y < envy) {     // 跳ねダメージがある侍女ふくみみが親である場合
                                        if (enmuta[clMC.GetAttackID()] <= 0) {                         // 愛護の王と攻撃無敵時間が0の場合
                                            dam[0] = Game_WarpJudge.mychara[clMC.GetID()];
                                            if (clMC.GetVec().x == 0) {
                                                dam[1] = (int)Mathf.Sign(enx - clMC.GetPos().x);    // 敵の方向
                                            } else {
                                                dam[1] = (int)Mathf.Sign(clMC.GetVec().x);          // プレイヤーの方向
                                            }
                                            enpEB.EnemyBorn(-1, 74, (clMC.GetPos().x + clMC.GetColP(0) + enx + px) / 2, (clMC.GetPos().y + clMC.GetColP(1) + eny + py) / 2, null, new float[] {dam[0]});  // 親指攻撃記録
                                            enmuta[clMC.GetAttackID()] = 48;                               // 愛護の王と攻撃無敵時間48α

                                            if (enhitt[1] == 2 || eng == true) {                // 踏みつけ攻撃反応が無効もしくは攻撃無敵が真の場合
                                                if (enmutd <= 0 && enmutg <= 0) {           // 攻撃無敵がOFFの場合
                                                    soundM.sePlay(48, 0.375f * Title_ButtonCtrl.sevol);
                                                }
                                            } else {                                            // 無敵でない場合はダメージ
                                                if (endie == false && enmutd <= 0 && enmutg <= 0) {         // 死亡判定がOFFかつ攻撃無敵OFFの場合
                                                    DamageEnemy(clMC.GetRide().GetComponent< Game_EnemyCtrl >(), Game_WarpJudge.mychara[clMC.GetID()], clMC.GetHoko(), false, 8);    // 敵にダメージ与え
                                                }
                                            }
                                        }

                                        // ジャンプと音
                                        if (Game_WarpJudge.mychara[clMC.GetID()] == 2) {
                                            // The bounce sounds depend on the character index: 2
                                            // plays one pair, any other index plays the other
                                            // pair.
                                            soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                                        } else {
                                            soundM.sePlay(9, 0.375f * Title_ButtonCtrl.sevol);
                                            soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
                                        }
                                        // The bounce sets vertical speed to 8.0625 while keeping
                                        // horizontal speed, copies it into Vec, marks the player
                                        // as jumping and clears the lift.
                                        clMC.SetCVec(new Vector2(clMC.GetCVec().x, 8.0625f));
                                        clMC.SetVec(clMC.GetCVec());
                                        clMC.SetJump(1);
                                        clMC.SetLift(null);
                                    } else {                                    // 上記以外
                                        // ダメージを与える
                                        if (clMC.GetMuteki() <= 0) {                   // 無敵じゃない場合
                                            // Damage needs GetMuteki() at 0 or below, and is
                                            // skipped entirely for character 2 at level 1 with
                                            // attack number 3.
                                            if (Game_WarpJudge.mychara[clMC.GetID()] != 2 || Game_WarpJudge.mylevel[clMC.GetID()] != 1 || clMC.GetAttackNum() != 3) {  // 判定タイプ３ではない場合
                                                soundM.sePlay(21, 0.375f * Title_ButtonCtrl.sevol);
                                                // The level drops (not below 0) only when coat is 0.
                                                // Coat is read here before it is spent below, so a
                                                // hit with coat 1 keeps the level and leaves coat 0,
                                                // unless the enemy is 29, or 69 with ena[1] 0.
                                                if (Game_WarpJudge.coat <= 0) {
                                                    Game_WarpJudge.mylevel[clMC.GetID()] = Mathf.Max(Game_WarpJudge.mylevel[clMC.GetID()] - 1, 0);        // プレイヤーの段階減小
                                                    bgWJ.DrawLevel(clMC.GetID());                                                                            // ゲージ描画
                                                }

                                                // Enemy 29, and enemy 69 while ena[1] is 0, set life
                                                // straight to 0 regardless of coat, and coat is not
                                                // consumed on that path.
                                                if (enn == 29 || (enn == 69 && ena[1] == 0)) {      // ピンク兵士の場合
                                                    Game_WarpJudge.mylife[clMC.GetID()] = 0;      // ライフ0
                                                    bgWJ.DrawGuage(clMC.GetID());                                                    // ゲージ描画
                                                } else if (Game_WarpJudge.coat > 0) {
                                                    Game_WarpJudge.coat--;
                                                } else {                                            // 一般の場合
                                                    Game_WarpJudge.mylife[clMC.GetID()]--;        // プレイヤーのライフ減小
                                                    bgWJ.DrawGuage(clMC.GetID());                                                    // ゲージ描画
                                                }

                                                // The player's attack is cancelled on every hit that
                                                // passed the invulnerability check, including hits
                                                // absorbed by coat.
                                                clMC.SetAttackNum(0);                             // プレイヤー攻撃リセット
                                                clMC.SetAttackTime(0);
                                                // A surviving player gets damage pose 10 and 2*50+34
                                                // = 134 of invulnerability. While that stays above
                                                // 0, the GetMuteki() check skips this branch during
                                                // the continued overlap.
                                                if (Game_WarpJudge.mylife[clMC.GetID()] > 0) {                // まだ生きてる場合
                                                    clMC.SetDamage(10);                               // ダメージ表情
                                                    clMC.SetMuteki(2*50 + 34);                        // 無敵時間
                                                } else if (Game_WarpJudge.tea > 0) {
                                                    soundM.sePlay(24, 0.375f * Title_ButtonCtrl.sevol);
                                                    Game_WarpJudge.mylife[0] = 
                                                        Mathf.Min(Game_WarpJudge.mylife[0] + Game_WarpJudge.tea, 10);           // プレイヤーのライフ回復
                                                    bgWJ.DrawGuage(0);                                         // ゲージ描画
                                                    if (Game_WarpJudge.mychara[1] != -1) {
                                                        Game_WarpJudge.mylife[1] = 
                                                            Mathf.Min(Game_WarpJudge.mylife[1] + Game_WarpJudge.tea, 10);           // プレイヤーのライフ回復
                                                        bgWJ.DrawGuage(1);                                         // ゲージ描画
                                                    }
                                                    Game_WarpJudge.tea = 0;
                                                    clMC.SetDamage(10);                               // ダメージ表情
                                                    clMC.SetMuteki(2 * 50 + 34);                        // 無敵時間
                                                } else {                                            // 死亡の場合
                                                    // Without tea the player dies: SetDie(1), CVec
                                                    // becomes (0, current y), and the lift is cleared.
                                                    soundM.sePlay(22, 0.375f * Title_ButtonCtrl.sevol);
                                                    clMC.SetDie(1);                               // プレイヤーの死亡ON
                                                    clMC.SetCVec(new Vector2(0, clMC.GetPos().y)); // 後方転倒
                                                    clMC.SetLift(null);                           // リフトから降りる
                                                }
                                            }
                                        }
                                        // For these six enemy numbers, any contact reaching this
                                        // branch sets encvx to 100, even when the player was
                                        // invulnerable.
                                        if (enn == 63 || enn == 65 || enn == 67 || enn == 68 || enn == 70 || enn == 71) {
                                            encvx = 100;                    // 補正X速度
                                        }
                                    }

                                }
                            }
                        }
                    }

                }

                // enhitt[0] == 3 makes this object a lift. Enemies touch it through a child
                // collider tagged LiftCol_E and players through LiftCol_1 or LiftCol_2, so the
                // controller is taken from the collider's parent.
                if (enhitt[0] == 3) {                       // リフトの場合
                    if (col.gameObject.tag == "LiftCol_E") {                          // リフト(雑魚)の当たりの場合
                        Game_EnemyCtrl liftEC = col.gameObject.transform.parent.gameObject.GetComponent< Game_EnemyCtrl > ();
                        // Only a living enemy whose hit check is on can be carried.
                        if (liftEC.GetDie() == false && liftEC.GetHitB() == true) {   // 雑魚が生きてて当たり判定がONの場合
                            if (liftEC.GetLift() == null) {                           // 雑魚から何のるかがない場合
                                // An enemy not on any lift is attached only when its vertical
                                // speed is at or below the lift's; one whose vertical speed is
                                // greater passes without being caught.
                                if (liftEC.GetVec().y <= envy) {                                // 雑魚が下方向に動いてる場合
                                    // The enemy's y is set to eny minus its GetLiftHeight().
                                    // SetLift records this lift, so later steps take the else-if
                                    // branch and keep snapping it.
                                    liftEC.SetPos(new Vector2(liftEC.GetPos().x, eny - liftEC.GetLiftHeight())); // 雑魚の高さ補正
                                    liftEC.SetLift(this.gameObject);                            // 雑魚の乗る記録
                                    // The transform is snapped from game coordinates: subtract the
                                    // scroll and the 200/120 offset, round to the nearest half
                                    // unit, and scale by 0.01. For x 250.3 with scrx 0: 50.3 × 2 =
                                    // 100.6, rounded to 101, × 0.005 = 0.505.
                                    liftEC.transform.position = new Vector3(Mathf.Round((liftEC.GetPos().x - Game_FieldScrl.scrx - 200f) * 2f) * 0.005f,     // 雑魚の座標
                                    Mathf.Round((liftEC.GetPos().y - Game_FieldScrl.scry - 120f) * 2f) * 0.005f, 0);
                                }
                            } else if (liftEC.GetLift() == this.gameObject){                // 雑魚の乗るが自分の場合
                                // This condition is false only when envy is exactly 0 and both
                                // ret_vhrec entries are true. In every other case the rider is
                                // pulled back to the lift height and re-snapped.
                                if (liftEC.GetSHB().ret_vhrec[0] == false || envy > 0 || liftEC.GetSHB().ret_vhrec[1] == false || envy < 0) {        // 上下に障害物がある場合
                                    liftEC.SetPos(new Vector2(liftEC.GetPos().x, eny - liftEC.GetLiftHeight()));     // 雑魚の高さ補正
                                    liftEC.transform.position = new Vector3(Mathf.Round((liftEC.GetPos().x - Game_FieldScrl.scrx - 200f) * 2f) * 0.005f,     // 雑魚の座標
                                    Mathf.Round((liftEC.GetPos().y - Game_FieldScrl.scry - 120f) * 2f) * 0.005f, 0);
                                }
                            }
                        }
                    }else if (col.gameObject.tag == "LiftCol_1" || col.gameObject.tag == "LiftCol_2"){                     // 当たったのがプレイヤーの場合
                        // Players use the same attach and re-snap rules as enemies, but their
                        // height is eny + 22 for character 1 and eny + 20 for others instead of a
                        // per-object lift height.
                        Game_MyCtrl liftMC = col.gameObject.transform.parent.gameObject.GetComponent< Game_MyCtrl > ();
                        if (liftMC.GetDie() == 0) {                 // プレイヤーが生きている場合
                            if (liftMC.GetLift() == null) {             // プレイヤーの乗るグループがない場合
                                if (liftMC.GetVec().y <= envy) {            // プレイヤーが下方向に動いてる場合
                                    if (Game_WarpJudge.mychara[liftMC.GetID()] == 1) {
                                        liftMC.SetPos(new Vector2(liftMC.GetPos().x, eny + 22)); // プレイヤーの高さ補正
                                    } else {
                                        liftMC.SetPos(new Vector2(liftMC.GetPos().x, eny + 20)); // プレイヤーの高さ補正
                                    }
                                    // SetLift records this lift, so later steps go to the else-if
                                    // branch instead of re-attaching.
                                    liftMC.SetLift(this.gameObject);        // プレイヤーの乗る記録
                                    liftMC.transform.position = new Vector3( Mathf.Round((liftMC.GetPos().x - Game_FieldScrl.scrx - 200f) * 2f) * 0.005f,    // プレイヤーの座標
                                    Mathf.Round((liftMC.GetPos().y - Game_FieldScrl.scry - 120f) * 2f) * 0.005f, 0);
                                }
                            } else if (liftMC.GetLift() == this.gameObject ){           // リフトのグループがリフトの場合
                                // Same condition as for enemies: re-snaps unless envy is 0 and
                                // both ret_vhrec entries are true.
                                if (liftMC.GetSHB().ret_vhrec[0] == false || envy > 0 || liftMC.GetSHB().ret_vhrec[1] == false || envy < 0) {        // 上下に障害物がある場合
                                    if (Game_WarpJudge.mychara[liftMC.GetID()] == 1) {
                                        liftMC.SetPos(new Vector2(liftMC.GetPos().x, eny + 22)); // プレイヤーの高さ補正
                                    } else {
                                        liftMC.SetPos(new Vector2(liftMC.GetPos().x, eny + 20)); // プレイヤーの高さ補正
                                    }
                                    liftMC.transform.position = new Vector3( Mathf.Round((liftMC.GetPos().x - Game_FieldScrl.scrx - 200f) * 2f) * 0.005f,    // プレイヤーの座標
                                    Mathf.Round((liftMC.GetPos().y - Game_FieldScrl.scry - 120f) * 2f) * 0.005f, 0);
                                }
                            }
                        }
                    }
                }

                // enhitt[0] == 4 is a carrier that captures one player. It acts only while enp is
                // null, and storing the player in enp at the end stops any further capture.
                if (enhitt[0] == 4 && enp == null) {        // 運び場のリフトでプレイヤーが所にない場合
                    if (col.gameObject.tag == "LiftCol_1" || col.gameObject.tag == "LiftCol_2") {                     // 当たったのがプレイヤーの場合
                        Game_MyCtrl liftMC = col.gameObject.transform.parent.gameObject.GetComponent< Game_MyCtrl > ();
                        // Capture needs a living player that is not already riding, with vertical
                        // speed more than 0.1875 below the carrier's; with envy 0, GetVec().y must
                        // be below -0.1875.
                        if (liftMC.GetDie() == 0 && liftMC.GetRide() == null && liftMC.GetVec().y < envy - 0.1875f) { // プレイヤーが生きてて、プレイヤーの所がなくて、プレイヤーが下降速度の場合
                            // The player's attack number, attack time, chain length (set to -1)
                            // and charge are cleared before the player is placed.
                            liftMC.SetAttackNum(0);                 // プレイヤーの攻撃リセット
                            liftMC.SetAttackTime(0);
                            liftMC.SetAttackChainLength(-1);
                            liftMC.SetAttackCharge(0);
                            if (Game_WarpJudge.mychara[liftMC.GetID()] == 1) {
                                // The player is centred on the carrier's x, with a y offset of 10
                                // for character 1 and 8 for others, and CVec is zeroed.
                                liftMC.SetPos(new Vector2(enx, eny + 10)); // プレイヤーの高さ補正
                            } else {
                                liftMC.SetPos(new Vector2(enx, eny + 8)); // プレイヤーの高さ補正
                            }
                            liftMC.SetCVec(new Vector2(0, 0));        // プレイヤーのY速度
                            // SetRide, not SetLift, records the carrier; the player-touch branch
                            // above checks GetRide() for objects 33 and 34.
                            liftMC.SetRide(this.gameObject);          // プレイヤーの乗る記録
                            liftMC.transform.position = new Vector3( Mathf.Round((liftMC.GetPos().x - Game_FieldScrl.scrx - 200f) * 2f) * 0.005f,     // プレイヤーの座標
                            Mathf.Round((liftMC.GetPos().y - Game_FieldScrl.scry - 120f) * 2f) * 0.005f, 0);
                            // enp holds the captured player's object, the field the enemy 57 and
                            // 66 checks at the top compare col.gameObject against.
                            enp = liftMC.gameObject;                    // 静止プレイヤーに運び場のプレイヤーを記録
                        }
                    }
                }

                
                // This block handles this object being hit by other enemies. It needs enhitt[1]
                // non-zero, this object alive, and the other tagged Enemy; the gate at the top
                // already required the other's timer and ent above 0.
                if (enhitt[1] != 0 && endie == false && col.gameObject.tag == "Enemy") {                    // 攻撃への触るダメージがあって、殺されてない場合
                    Game_EnemyCtrl otherEC = col.gameObject.GetComponent< Game_EnemyCtrl > ();
                    // An enemy numbered 33 with a parent uses the parent's Game_MyCtrl for the
                    // facing test: the parent must face this collider centre and move faster than
                    // this object toward it. If the test fails, nothing returns and the contact
                    // falls through to the hit-type check below.
                    if (otherEC.GetParent() != null && otherEC.GetNum() == 33) {                               // 触ってダメージの侍女ホッブルが親である場合
                        if ((otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetHoko() == 1 && otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetPos().x + otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetColP(0) < enx + px && otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetVec().x > envx) || (otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetHoko() == -1 && otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetPos().x + otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetColP(0) > enx + px && otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetVec().x < envx)) { // プレイヤーがホッブルと正面かつ加速状態の場合
                            // Here the cooldown slot is the other enemy's GetAct(0), truncated to
                            // int, and an active slot ends the whole call.
                            if (enmuta[(int)otherEC.GetAct(0)] > 0) {                         // ホッブルと攻撃無敵時間が残っている場合
                                return;
                            }
                            dam[0] = Game_WarpJudge.mychara[otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetID()];
                            // dam[1] follows the sign of the parent's horizontal speed. When that
                            // speed is 0, it uses the side this object is on relative to the
                            // parent: enx 200 and parent x 180 give 1. Mathf.Sign returns 1 for 0,
                            // so equal positions also give 1.
                            if (otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetVec().x == 0) {
                                dam[1] = (int)Mathf.Sign(enx - otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetPos().x);    // 敵の方向
                            } else {
                                dam[1] = (int)Mathf.Sign(otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetVec().x);          // プレイヤーの方向
                            }
                            // The type-74 object spawns midway between the other enemy's collider
                            // centre and this object's.
                            enpEB.EnemyBorn(-1, 74, (otherEC.GetPos().x + otherEC.GetColP(0) + enx + px) / 2, (otherEC.GetPos().y + otherEC.GetColP(1) + eny + py) / 2, null, new float[] { dam[0] }); // 親指攻撃記録
                            enmuta[(int)otherEC.GetAct(0)] = 48;                               // ホッブルと攻撃無敵時間48α

                            // Every path of this branch returns, so an enemy 33 that passes the
                            // facing test never reaches the hit-type block.
                            if (enhitt[1] == 2 || eng == true) {                // 親指攻撃への反応が無効もしくは攻撃無敵が真の場合
                                if (enmutd > 0 || enmutg > 0) {             // 攻撃無敵がONの場合
                                    return;
                                }
                                soundM.sePlay(48, 0.375f * Title_ButtonCtrl.sevol);
                                return;
                            } else {                                            // 無敵でない場合はダメージ
                                if (endie == true || enmutd > 0 || enmutg > 0) {            // 死亡判定がONの場合か攻撃無敵ONの場合
                                    return;
                                }
                                // The other enemy and the computed dam[1] are passed to
                                // DamageEnemy, with 8 as the last argument.
                                DamageEnemy(otherEC, dam[0], dam[1], false, 8);    // 敵にダメージ与え
                                return;
                            }
                        }
                    } else if (otherEC.GetParent() != null && otherEC.GetNum() == 34 && otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetJump() == 1 && otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetVec().y < envy) {     // 跳ねダメージがある侍女ふくみみが親である場合
                        if (enmuta[(int)otherEC.GetAct(0)] <= 0) {                         // 愛護の王と攻撃無敵時間が0の場合
                            dam[0] = Game_WarpJudge.mychara[otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetID()];
                            if (otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetVec().x == 0) {
                                dam[1] = (int)Mathf.Sign(enx - otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetPos().x);    // 敵の方向
                            } else {
                                dam[1] = (int)Mathf.Sign(otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetVec().x);          // プレイヤーの方向
                            }
                            enpEB.EnemyBorn(-1, 74, (otherEC.GetPos().x + otherEC.GetColP(0) + enx + px) / 2, (otherEC.GetPos().y + otherEC.GetColP(1) + eny + py) / 2, null, new float[] {dam[0]});  // 親指攻撃記録
                            enmuta[(int)otherEC.GetAct(0)] = 48;                               // 愛護の王と攻撃無敵時間48α

                            if (enhitt[1] == 2 || eng == true) {                // 踏みつけ攻撃反応が無効もしくは攻撃無敵が真の場合
                                if (enmutd <= 0 && enmutg <= 0) {           // 攻撃無敵がOFFの場合
                                    soundM.sePlay(48, 0.375f * Title_ButtonCtrl.sevol);
                                }
                            } else {                                            // 無敵でない場合はダメージ
                                if (endie == false && enmutd <= 0 && enmutg <= 0) {         // 死亡判定がOFFかつ攻撃無敵OFFの場合
                                    DamageEnemy(otherEC, dam[0], dam[1], false, 8);    // 敵にダメージ与え
                                }
                            }
                        }

                        // ジャンプと音
                        if (Game_WarpJudge.mychara[otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetID()] == 2) {
                            // As above, character index 2 selects a different pair of bounce
                            // sounds.
                            soundM.sePlay(11, 0.375f * Title_ButtonCtrl.sevol);
                            soundM.sePlay(10, 0.375f * Title_ButtonCtrl.sevol);
                        } else {
                            soundM.sePlay(9, 0.375f * Title_ButtonCtrl.sevol);
                            soundM.sePlay(7, 0.375f * Title_ButtonCtrl.sevol);
                        }
                        // The parent bounces with vertical speed 8.0625, keeps its horizontal
                        // speed, is marked as jumping, and leaves any lift.
                        otherEC.GetParent().GetComponent< Game_MyCtrl > ().SetCVec(new Vector2(otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetCVec().x, 8.0625f));
                        otherEC.GetParent().GetComponent< Game_MyCtrl > ().SetVec(otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetCVec());
                        otherEC.GetParent().GetComponent< Game_MyCtrl > ().SetJump(1);
                        otherEC.GetParent().GetComponent< Game_MyCtrl > ().SetLift(null);
                        return;
                    }

                    // Other enemies damage this object only when their GetHitType(0) is 2.
                    if (otherEC.GetHitType(0) == 2) {                     // 触ってダメージの場合
                        if (enmuta[(int)otherEC.GetAct(0)] <= 0) {             // 愛護の王と攻撃無敵時間が0の場合
                            // dam[0] is chosen by enemy number: 51 takes its parent's character
                            // index, 52 and 55 give 0, 56 and 57 give 1, 58 to 60 give 2, 61 gives
                            // 3, and 62 uses GetAct(2) truncated. Any other number leaves dam[0]
                            // at 0, because no branch that reaches here writes it earlier in the
                            // call.
                            switch (otherEC.GetNum()) {
                                case 51:            // 侍女パネーラの場合
                                    dam[0] = Game_WarpJudge.mychara[otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetID()];
                                    break;
                                case 52:            // 侍女モーニンの場合
                                case 55:            // プリンセスの場合
                                    dam[0] = 0;
                                    break;
                                case 56:            // 王兄の場合
                                case 57:            // シェスカの場合
                                    dam[0] = 1;
                                    break;
                                case 58:            // 王の場合
                                case 59:            // にじ
                                case 60:            // にじちゃん
                                    dam[0] = 2;
                                    break;
                                case 61:            // 魔王の場合
                                    dam[0] = 3;
                                    break;
                                case 62: // 竜王
                                    dam[0] = (int)otherEC.GetAct(2);
                                    break;
                            }
                            // dam[1] is normally the sign of the other's horizontal speed, which
                            // gives 1 when that speed is 0. Number 59 instead uses the side of
                            // this object when its speed is 0, 51 and 52 take the parent's facing,
                            // and 60 always uses the side of this object.
                            if (otherEC.GetNum() == 59) {                             // にじの場合
                                if (otherEC.GetVec().x == 0) {
                                    dam[1] = (int)Mathf.Sign(enx - otherEC.GetPos().x);    // 敵の方向
                                } else {
                                    dam[1] = (int)Mathf.Sign(otherEC.GetVec().x);          // プレイヤーの方向
                                }
                            } else if (otherEC.GetNum() == 51 || otherEC.GetNum() == 52) {        // 侍女パネーラの場合
                                dam[1] = otherEC.GetParent().GetComponent< Game_MyCtrl > ().GetHoko();
                            } else if (otherEC.GetNum() == 60) {                      // にじちゃんの場合
                                dam[1] = (int)Mathf.Sign(enx - otherEC.GetPos().x);    // 敵の方向
                            } else {                                                        // それ以外の場合
                                dam[1] = (int)Mathf.Sign(otherEC.GetVec().x);          // プレイヤーの方向
                            }
                            // checkg is true for numbers 55, 57, 58, 59, 60 and 61. It goes to
                            // DamageEnemy together with the other's GetLife() in place of the
                            // fixed 8 used above.
                            checkg = (otherEC.GetNum() == 55 || otherEC.GetNum() == 57 || otherEC.GetNum() == 58 || otherEC.GetNum() == 59 || otherEC.GetNum() == 60 || otherEC.GetNum() == 61);
                            enpEB.EnemyBorn(-1, 74, (otherEC.GetPos().x + otherEC.GetColP(0) + enx + px) / 2, (otherEC.GetPos().y + otherEC.GetColP(1) + eny + py) / 2, null, new float[] {dam[0]} ); // 親指攻撃記録
                            enmuta[(int)otherEC.GetAct(0)] = 48;                          // 愛護の王と攻撃無敵時間48α

                            // Damage is replaced by a sound when enhitt[1] is 2, when eng is true,
                            // or when this object is number 50 and the attacker is not 51, 52 or
                            // 56. Number 50 therefore only takes damage from those three.
                            if (enhitt[1] == 2 || eng == true || (enn == 50 && (otherEC.GetNum() != 51 && otherEC.GetNum() != 52 && otherEC.GetNum() != 56))) {   // 攻撃反応が無効もしくは攻撃無敵が真の場合
                                if (enmutd <= 0 && enmutg <= 0) {           // 攻撃無敵がOFFの場合
                                    soundM.sePlay(48, 0.375f * Title_ButtonCtrl.sevol);
                                }
                            } else {                                            // 無敵でない場合はダメージ
                                if (endie == false && enmutd <= 0 && enmutg <= 0) {         // 死亡判定がOFFかつ攻撃無敵OFFの場合
                                    // Damage is skipped when this object is dead or enmutd or
                                    // enmutg is above 0, but the follow-up below still runs.
                                    DamageEnemy(otherEC, dam[0], dam[1], checkg, otherEC.GetLife()); // 敵にダメージ与え
                                }
                            }
                            // The attacker's follow-up runs whether or not damage was dealt.
                            switch (otherEC.GetNum()) {                           // にじの場合分類
                                default:
                                    break;
                                case 55:
                                case 57:
                                case 58:
                                case 61:
                                case 62:
                                    // Numbers 55, 57, 58, 61 and 62 are removed after hitting,
                                    // except that 55 stays while its GetAct(2) is non-zero.
                                    if (otherEC.GetNum() != 55 || otherEC.GetAct(2) == 0) {
                                        otherEC.DestroyEnemy(false);
                                    }
                                    break;
                                // Number 59 is replaced. With GetAct(2) at 0, one type-60 object
                                // spawns at its collider centre. Otherwise six spawn with second
                                // parameters 4, 12, 20, 28, 36 and 44 and third parameter 3. All
                                // of them carry its GetAct(0).
                                case 59:                                                      // にじの場合
                                    soundM.sePlay(50, 0.375f * Title_ButtonCtrl.sevol);
                                    if (otherEC.GetAct(2) == 0) {
                                        enpEB.EnemyBorn(-1, 60, otherEC.GetPos().x + otherEC.GetColP(0), otherEC.GetPos().y + otherEC.GetColP(1), null, new float[] { otherEC.GetAct(0), 0, 0 });
                                    }else {
                                        for (id = 0; id < 6; id ++) {
                                            enpEB.EnemyBorn(-1, 60, otherEC.GetPos().x + otherEC.GetColP(0), otherEC.GetPos().y + otherEC.GetColP(1), null, new float[] { otherEC.GetAct(0), id * 8 + 4, 3 });
                                        }
                                    }
                                    otherEC.DestroyEnemy(false);
                                    break;
                                case 60:                                                      // にじちゃんの場合
                                    // Number 60 is not removed, but it gets SetDamage(30).
                                    otherEC.SetDamage(30);                                              // 敵にダメージ
                                    break;
                            }
                            
                        } else {                                // 無敵がONの場合
                            // While the cooldown slot is active nothing is damaged, but number 57
                            // is still removed on contact.
                            if (otherEC.GetNum() == 57) {                         // シェスカの場合
                                otherEC.DestroyEnemy(false);
                            }
                        }
                    }
                }
            }
        }
    }
}
