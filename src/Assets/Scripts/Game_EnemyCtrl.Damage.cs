/*
 * Applies one hit to an enemy and handles its collider contacts. DamageEnemy lowers life by a rule
 * set by the kind number enn, then either starts a hurt state or runs a defeat branch. The defeat
 * branch spawns further enemies through enpEB.EnemyBorn and updates static state shared with
 * Game_WarpJudge and Game_EnemyBorn. OnTriggerEnter2D hands contacts to OnTriggerStay2D.
 * OnTriggerExit2D refreshes the collider extents and unhooks any rider whose lift was this enemy.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
    //　敵１体に与える処理
    //　beatpnは、gameObjects.PlayerのGame_MyCtrlスクリプトにおけるmyhit情報を参照することによって、
    //  どちらに対して当たり判定が発生しているかの場合分けができます。

    //beatphは、現状のすべての敵がビームによって倒されるので、ビーム威力２のためこの名前になっている。
    public void DamageEnemy(Game_EnemyCtrl clEC, int beatpn, int beatph, bool shotf, int minusl)
    {
        // The sound plays before life is checked, so defeating hits play it too.
        soundM.sePlay(47, 0.375f * Title_ButtonCtrl.sevol);
        // Kind 21 always loses exactly one life and ignores minusl, and it spawns another kind 21
        // while life remains.
        if (enn == 21)//アイアン
        {
            //残りlifeの数だけ、ブラック生成
            enlife--;
            // px, py and h still hold the old collider values here, because they are reassigned
            // only after the spawn.
            if (enlife > 0) enpEB.EnemyBorn(-1, 21, enx + px, eny + py - h / 2 + 11, null, new float[] { beatph, beatpn });

            px = 0;
            py = (7 - enlife) * -5.5f;
            w = 20;
            // Worked example: enlife 7 gives py 0 and h 77, and enlife 6 gives py -5.5 and h 66.
            // The box loses 11 per life while its lower edge stays at -38.5.
            h = enlife * 11;
            enBC.offset = new Vector2(px, py);
            enBC.size = new Vector2(w, h);
        }
        else if (enn == 38)//VW
        {
            enlife--;
        }
        else enlife -= minusl;
        if (enlife > 0)
        {
            // Kinds 41 to 50 get a longer hurt state (endam 30, enmutd 60) and redraw the gauge,
            // while the rest get endam 8 or 11 with enmutd 0.
            if (41 <= enn && enn < 51)
            {
                bgWJ.DrawGuage(2);
                endam = 30;
                enmutd = 60;
                // Kind 48 sets ena[2] only when ena[1] is nonzero.
                if (enn == 48 && ena[1] != 0)
                {
                    ena[2] = 1;
                }
            }
            else
            {
                if (shotf) endam = 8;//少し
                else endam = 11;//大きく
                enmutd = 0;
                // Kind 6 overrides endam to 30, stores state in ena and gets a horizontal speed
                // toward the player. Mathf.Sign returns 1 for zero, so equal x gives +3.75.
                if (enn == 6)
                {
                    endam = 30;//テレビ

                    ena[1] = 1;
                    ena[2] = 60;
                    ena[3] = beatph;

                    eng = true;
                    encvx = Mathf.Sign(myMC.GetPos().x - enx) * 3.75f;
                }
            }
        }
        else
        {
            // Kind 38 spawns six kind 75 enemies with first parameters 4, 12, 20, 28, 36 and 44,
            // and it does not set endie.
            if (enn == 38)
            {
                soundM.sePlay(50, 0.375f * Title_ButtonCtrl.sevol);
                for (int i = 0; i < 6; i++)
                    enpEB.EnemyBorn(-1, 75, enx + px, eny + py, null, new float[] { i * 8 + 4, 3f, 0, beatpn });
                enhitt[1] = 0;
                ena[1] = 0;
            }
            else if (41 <= enn && enn < 51)
            {
                soundM.sePlay(22, 0.375f * Title_ButtonCtrl.sevol);
                // The BGM keeps playing on stage 72.
                if (Game_WarpJudge.stage != 72) soundM.bgmStop();
                bgWJ.DrawGuage(2);
                ena[1] = beatpn;
                endie = true;
                if (enn == 48) encvx = 0;
                else encvx = beatph * 1f;//ここに何らかのベクトルが入っても、無視してencvxは変わらない。
                encvy = 2.25f;
                // Kinds 41 to 48 store 21 in ena[2], and kinds 49 and 50 store 181.
                if (enn < 49) ena[2] = 21;
                else ena[2] = 181;
                // In C# && binds tighter than ||, so every listed condition must hold here.
                if (enn == 48 && !Game_WarpJudge.statuesf[0] && !Game_WarpJudge.statuesf[1] && Game_WarpJudge.stage == 72) enpEB.EnemyBorn(-1, 37, 204, 180,/*BeamMove*/null, new float[] { 5, 20 });

                if (enn == 49 && !Game_WarpJudge.statuesf[0] && !Game_WarpJudge.statuesf[1])
                    enpEB.EnemyBorn(-1, 37, enx + px, eny + py,/*BeamMove*/null, new float[] { 5, 0 });
                if (enn == 50)
                {
                    // Setting this flag makes the spawns above skip on later defeats.
                    Game_WarpJudge.statuesf[0] = true;
                }
            }
            else
            {
                // Only kinds below 30 defeated with shotf false reach this. beatc wraps at 1200,
                // which divides by 6 and 12, so the cycle continues across the wrap. Every sixth
                // defeat picks the first parameter from lives and levels, and the others use 0.
                // When mychara[1] is not -1, a second spawn carries beatph times 1.5.
                if (enn < 30 && !shotf)
                {
                    Game_EnemyBorn.beatc = (Game_EnemyBorn.beatc + 1) % 1200;
                    if (Game_EnemyBorn.beatc % 6 == 0)
                    {
                        // A condition on the second player holds automatically when mychara[1] is
                        // -1.
                        if (Game_WarpJudge.mylife[0] >= 10 && (Game_WarpJudge.mylife[1] >= 10 || Game_WarpJudge.mychara[1] == -1))
                        {
                            if (Game_WarpJudge.mylevel[0] >= 2 && (Game_WarpJudge.mylevel[1] >= 2 || Game_WarpJudge.mychara[1] == -1))
                            {
                                enpEB.EnemyBorn(-1, 37, enx + px, eny + py, /*BeamMove*/null, new float[] { 0, 0 });
                                if (Game_WarpJudge.mychara[1] != -1) enpEB.EnemyBorn(-1, 37, enx + px, eny + py,/*BeamMove*/null, new float[] { 0, beatph * 1.5f });
                            }
                            else
                            {
                                enpEB.EnemyBorn(-1, 37, enx + px, eny + py, /*BeamMove*/null, new float[] { 4, 0 });
                                if (Game_WarpJudge.mychara[1] != -1) enpEB.EnemyBorn(-1, 37, enx + px, eny + py,/*BeamMove*/null, new float[] { 4, beatph * 1.5f });
                            }
                        }
                        else if (Game_WarpJudge.mylevel[0] >= 2 && (Game_WarpJudge.mylevel[1] >= 2 || Game_WarpJudge.mychara[1] == -1))
                        {
                            enpEB.EnemyBorn(-1, 37, enx + px, eny + py, /*BeamMove*/null, new float[] { 2, 0 });
                            if (Game_WarpJudge.mychara[1] != -1) enpEB.EnemyBorn(-1, 37, enx + px, eny + py,/*BeamMove*/null, new float[] { 2, beatph * 1.5f });
                        }
                        else if (Game_WarpJudge.mychara[1] != -1)
                        {
                            enpEB.EnemyBorn(-1, 37, enx + px, eny + py, /*BeamMove*/null, new float[] { 2, 0 });
                            enpEB.EnemyBorn(-1, 37, enx + px, eny + py,/*BeamMove*/null, new float[] { 4, beatph * 1.5f });
                        }
                        else if (Game_EnemyBorn.beatc % 12 == 0)
                        {
                            enpEB.EnemyBorn(-1, 37, enx + px, eny + py, /*BeamMove*/null, new float[] { 2, 0 });
                        }
                        else
                        {
                            enpEB.EnemyBorn(-1, 37, enx + px, eny + py, /*BeamMove*/null, new float[] { 4, 0 });
                        }
                    }
                    else
                    {
                        enpEB.EnemyBorn(-1, 37, enx + px, eny + py,/*BeamMove*/null, new float[] { 0, 0 });
                        if (Game_WarpJudge.mychara[1] != -1) enpEB.EnemyBorn(-1, 37, enx + px, eny + py,/*BeamMove*/null, new float[] { 0, beatph * 1.5f });
                    }
                }
                if (enn == 30)//カギしっぽ
                {
                    soundM.sePlay(37, 0.28125f * Title_ButtonCtrl.sevol);
                    int i, lw;
                    // Because && binds tighter than ||, this tests stages 31 to 40 or stage 55.
                    if (31 <= Game_WarpJudge.stage && Game_WarpJudge.stage < 41 || Game_WarpJudge.stage == 55)
                    {
                        lw = 4;
                    }
                    else
                    {
                        lw = 5;
                    }
                    // Spawns four kind 76 enemies with indexes 0 to 3, all given the same lw.
                    for (i = 0; i < 4; i++) enpEB.EnemyBorn(-1, 76, enx + px, eny + py, null, new float[] { i, lw });
                }
                if (enn == 25)
                {
                    soundM.sePlay(49, 0.375f * Title_ButtonCtrl.sevol);
                    for (int i = 0; i < 6; i++) enpEB.EnemyBorn(-1, 75, enx + px, eny + py, null, new float[] { i * 8 + 4, 3f, 0, beatpn });

                    //リンク付き敵である場合、リンク一覧から消す
                    if (enid != -1) Game_StageInit.fldenrc[enid] = 600;
                }
                else
                {
                    // Every kind except 25 stores beatpn in ena[1] and is pushed sideways at six
                    // times beatph, and kind 30 is included.
                    ena[1] = beatpn;
                    encvx = beatph * 6;
                    encvy = 0;
                }
                // Every kind that reaches this branch is marked dead.
                endie = true;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject == null) return;
        // Calling the stay handler here lets a new contact be judged in the same frame it starts.
        OnTriggerStay2D(col);//もし直接当たったときはすぐにOnTriggerStay2Dも呼んで判定する
    }

    //当たり判定が終わったので、連れて行くフレームをnullに（リフト用です）
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject == null) return;//もしObjectが見つからなかったら何も先に進まない
        // The collider extents are recomputed only while gamef is 1.
        if (Game_WarpJudge.gamef == 1)
        {
            //オフセット補正 スケール補正
            px = enBC.offset.x;
            py = enBC.offset.y;
            w = enBC.size.x;
            h = enBC.size.y;
            // Scale 0.01 leaves the size unchanged, and scale 0.02 doubles it.
            if (transform.localScale.x != 0.01f)
            {
                w = w * transform.localScale.x * 100f;
            }
            if (transform.localScale.y != 0.01f)
            {
                h = h * transform.localScale.y * 100f;
            }

            // Riders are released only outside pause and talk and when enhitt[0] is 3.
            if (!Game_WarpJudge.pausef && !Game_WarpJudge.talkf && enhitt[0] == 3)
            {
                if (col.gameObject.tag == "LiftCol_E")
                {
                    //親を取得
                    Game_EnemyCtrl clEC = col.gameObject.transform.parent.GetComponent<Game_EnemyCtrl>();
                    //リフト使用 かつ 対象とリフト対象が相対している(リフトが自分)
                    if (!clEC.GetDie() && clEC.GetHitB() && clEC.GetLift() == gameObject) clEC.SetLift(null);
                }
                else if (col.gameObject.tag == "LiftCol_1" || col.gameObject.tag == "LiftCol_2")
                {
                    //親を取得
                    Game_MyCtrl clMC = col.gameObject.transform.parent.GetComponent<Game_MyCtrl>();
                    //リフト使用 かつ 対象とリフト対象が相対している(リフトが自分)
                    if (clMC.GetDie() == 0 && clMC.GetLift() == gameObject) clMC.SetLift(null);
                }
            }
        }
    }
}
