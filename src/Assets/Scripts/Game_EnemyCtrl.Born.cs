/*
 * Spawns a field object of kind num and sets it up in place. It first looks up the shared scene
 * objects by name. A switch on num then fills the hit bounds bghx/bghy, the BoxCollider2D offset
 * and size, a nudge to the spawn point, the flags enhitb and enhitt, the parameter array ena
 * (copied from settei), the animation slots anit, sometimes the sorting order, and a preset Chr
 * from Game_EnemyBorn. After the switch, it sizes the child LiftCol collider when enhitb is set,
 * snaps the transform to the scroll-relative screen position, and resets the runtime fields.
 */
using UnityEngine;

public partial class Game_EnemyCtrl : MonoBehaviour
{
    /// <summary>
    /// x and y come in as field coordinates and are first nudged by the chosen case. id, num,
    /// parent and the nudged x, y end up in enid, enn, enp, enx and eny. settei must be long enough
    /// for the highest index the chosen case reads, or the read throws IndexOutOfRangeException.
    /// For example, case 59 reads settei[0] through settei[4], case 75 reads settei[3], and cases
    /// 1, 3 and 5 read nothing from it.
    /// </summary>
    public void EBorn(int id, int num, float x, float y, GameObject parent, float[] settei)
    {
        SHB = new Game_SpHitBG();

        // GameObject.Find matches the exact name, and "(Clone)" is the suffix Unity gives
        // instantiated copies, so this lookup only succeeds once the player object exists under
        // that default name. Find returns null for a missing or inactive object, and the chained
        // GetComponent then throws NullReferenceException; the same applies to every Find on the
        // following lines.
        myMC = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();
        enSR = GetComponent<SpriteRenderer>();
        enBC = GetComponent<BoxCollider2D>();
        // The collider is turned on before the switch so each spawn starts with it live. Cases 1,
        // 9/10, 18, 27, 29, 51 to 54, 73, 74, 76 and 77 turn it off again, and case 75 decides
        // from settei[2]. Moving this line below the switch would override those choices.
        enBC.enabled = true;
        // enpEB must be found before the switch because every case ends by asking it for the Chr
        // preset.
        enpEB = GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>();
        mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
        // The same scene object is looked up a second time to fetch a different component from it.
        bgWJ = GameObject.Find("BGParent_Main").GetComponent<Game_WarpJudge>();
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        switch (Game_StageInit.bbg)
        {
                case 2:break;
                case 3:break;
                case 4:break;
                case 5:break;
                case 6:break;
                case 7:break;
                case 8:break;
                case 9:break;
                case 10:break;
                case 11:break;
                case 12:break;
                case 13:break;
                case 14:break;
                case 15:break;
        }
        // Each case writes the same group of fields: bghx, bghy, px, py, w, h, the collider offset
        // and size, a change to x and y, enhitb, enhitt, ena, anit and Chr. A num with no matching
        // case leaves all of these as they were before this call and uses x and y unchanged.
        switch (num)
        {
                case 0://なだれ
                    // Read bghx[k] with bghy[k] as point k. Points 0 and 1 lie on the row y = -20,
                    // points 2 and 3 on the row y = 19, points 4 and 5 on the column x = -10,
                    // points 6 and 7 on the column x = 9, and point 8 is the origin. Counting both
                    // ends, -10..9 is 20 wide and -20..19 is 40 tall, which matches w = 20 and h =
                    // 40 below.
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -20, -20, 19, 19, -20, 19, -20, 19, 0 };

                    // The insets pull the row points inward along x and the column points inward
                    // along y, so no two points share a corner. Here bghx becomes {-8, 7, -4, 3,
                    // -10, -10, 9, 9, 0} and bghy entries 4 to 7 become -14, 13, -14, 13. The
                    // LiftCol step later reads points 0 and 1, which gives a strip width of 7 -
                    // (-8) + 1 = 16.
                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 40;
                    // BoxCollider2D offset and size are in the object's local space. With offset
                    // (0, 0) and size (20, 40), the box spans -10..10 by -20..20, which just
                    // covers the -10..9 by -20..19 bounds.
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    // The spawn point is moved before it is stored and snapped, so both eny and
                    // the transform include the +8.
                    x += 0; y += 8;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    // Slot 0 of ena copies settei[0], so this kind needs at least one settei
                    // entry. The remaining four slots start at zero.
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    // ChrPreset is called with the kind and a variant index. The variant is 0 here
                    // and is taken from settei only in the cases that pass a settei value instead.
                    Chr = enpEB.ChrPreset(num, 0);
                    break;//なだれ
                case 1://なだれ岩
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -20, -20, 19, 19, -20, 19, -20, 19, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 40;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    // The bounds and box are the same as case 0, but the collider is switched off
                    // after sizing. ena reads nothing from settei, so this kind works with an
                    // empty settei.
                    enBC.enabled = false;

                    x += 0; y += 8;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//なだれ岩
                // Every field written here matches case 0; only the Chr preset can differ, because
                // ChrPreset receives num 2.
                case 2://草脇
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -20, -20, 19, 19, -20, 19, -20, 19, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 40;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 8;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//草脇
                // This case matches case 0 except that ena takes nothing from settei.
                case 3://暴れ牛
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -20, -20, 19, 19, -20, 19, -20, 19, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 40;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 8;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//暴れ牛
                // Every field written here matches case 0, including the copy of settei[0].
                case 4://獲物の船(追)
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -20, -20, 19, 19, -20, 19, -20, 19, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 40;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 8;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//獲物の船(追)
                case 5://獲物の船(静)
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -20, -20, 19, 19, -20, 19, -20, 19, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 40;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    // With enhitb false the LiftCol step after the switch is skipped for this
                    // kind. The spawn point is also left unchanged, unlike the +8 of cases 0 to 4.
                    enhitb = false;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//獲物の船(静)
                case 6://立ちあがり船
                    // These bounds are larger: -18..17 is 36 wide, matching w, and -32..27 is 60
                    // tall. The collider is shorter; with py = -2 and h = 52 it spans -28..24
                    // vertically. The LiftCol strip comes out 32 wide and sits at y = -33.
                    bghx = new float[] { -18, 17, -18, 17, -18, -18, 17, 17, 0 };
                    bghy = new float[] { -32, -32, 27, 27, -32, 27, -32, 27, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = -2;
                    w = 36; h = 52;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 20;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    // anit gets two entries here, as in case 49; every other case gives it one.
                    anit = new int[] { -1, -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//立ちあがり船
                case 7://ロブ
                    bghx = new float[] { -7, 6, -7, 6, -7, -7, 6, 6, 0 };
                    bghy = new float[] { -10, -10, 9, 9, -10, 9, -10, 9, 0 };

                    // The top row is inset by 4 instead of 6, so bghx becomes {-5, 4, -3, 2, ...}
                    // and bghy entries 4 to 7 become -4, 3, -4, 3. The LiftCol strip is then 10
                    // wide at y = -11.
                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 4; bghx[3] -= 4;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 14; h = 20;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y -= 2;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ロブ
                case 8://家
                    // The bounds are 44 by 56. The collider offset of -4 with h = 56 spans
                    // -32..24, so its lower edge lines up with the bghy row at -32. The LiftCol
                    // strip is 40 wide at y = -33.
                    bghx = new float[] { -22, 21, -22, 21, -22, -22, 21, 21, 0 };
                    bghy = new float[] { -32, -32, 23, 23, -32, 23, -32, 23, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = -4;
                    w = 44; h = 56;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 20;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    // Slots 0 and 1 copy settei, so this kind needs two settei entries.
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };
                    // Within one sorting layer, a higher sortingOrder draws over a lower one.
                    // Cases that do not set it leave the renderer's current value in place.
                    enSR.sortingOrder = 198;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//家
                case 9://家窓
                case 10://家壁
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    // Both rows lie in the thin band -20..-14, and the column points are inset by
                    // only 2, so bghy entries 4 to 7 become -18, -16, -18, -16. Cases 9 and 10
                    // share this body; only Chr differs, through num.
                    bghy = new float[] { -20, -20, -14, -14, -20, -14, -20, -14, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 2; bghy[5] -= 2; bghy[6] += 2; bghy[7] -= 2;

                    px = 0; py = 0;
                    w = 20; h = 40;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    // The collider is turned off, but enhitb stays true, so the separate LiftCol
                    // collider on the child is still sized: 16 wide at y = -21.
                    enBC.enabled = false;

                    x += 0; y += 8;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//家壁
                case 11://コンテナ
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    // Both rows lie in -10..-4, with the column points inset to -8 and -6. The 20
                    // by 20 collider spans -10..10 on both axes.
                    bghy = new float[] { -10, -10, -4, -4, -10, -4, -10, -4, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 2; bghy[5] -= 2; bghy[6] += 2; bghy[7] -= 2;

                    px = 0; py = 0;
                    w = 20; h = 20;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y -= 2;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//コンテナ
                case 12://ポスト
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -16, -16, 15, 15, -16, 15, -16, 15, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 32;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    // enhitb is false, so none of these bounds reach the LiftCol step.
                    enhitb = false;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ポスト
                case 13://ポスト口
                    // These 1 by 1 bounds get no inset. Every case here that uses them also sets
                    // enhitb false, so the LiftCol step never reads them. The collider size is set
                    // on its own.
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 16; h = 16;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    // This kind and cases 14, 15, 26, 28 and 29 use {1, 2} for enhitt; most other
                    // cases use {1, 1}.
                    enhitt = new int[] { 1, 2 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ポスト口
                case 14://ポスト頭
                    bghx = new float[] { -12, 11, -12, 11, -12, -12, 11, 11, 0 };
                    bghy = new float[] { -12, -12, 11, 11, -12, 11, -12, 11, 0 };

                    // The inset is only 1 here, so bghx becomes {-11, 10, -11, 10, ...}. The 16 by
                    // 16 collider is smaller than these 24-wide bounds.
                    bghx[0] += 1; bghx[1] -= 1; bghx[2] += 1; bghx[3] -= 1;
                    bghy[4] += 1; bghy[5] -= 1; bghy[6] += 1; bghy[7] -= 1;

                    px = 0; py = 0;
                    w = 16; h = 16;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 2 };
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ポスト頭
                case 15://ポスト砲
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 16; h = 16;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 2 };
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ポスト砲
                case 16://橋(左)
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 16; h = 16;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//橋(左)
                case 17://よかよか
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    // The bounds are -8..7 vertically, and the insets make bghy entries 4 to 7
                    // equal -2, 1, -2, 1. The 20 by 16 collider spans -8..8. The LiftCol strip is
                    // 16 wide at y = -9.
                    bghy = new float[] { -8, -8, 7, 7, -8, 7, -8, 7, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 16;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y -= 4;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//よかよか
                case 18://よかよか欠け鳥居
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 16; h = 28;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    // The collider is sized 16 by 28 and then switched off. ena still copies
                    // settei[0].
                    enBC.enabled = false;

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//よかよか欠け鳥居
                case 19://よかよか門
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 20; h = 40;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//よかよか門
                case 20://よかよかひよこ
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -20, -20, 19, 19, -20, 19, -20, 19, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    // With py = -2 and h = 36 the collider spans -20..16. The bounds reach 19, so
                    // the top of the bounds sits above the collider.
                    px = 0; py = -2;
                    w = 20; h = 36;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 8;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//よかよかひよこ
                case 21://兄上
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -39, -39, -23, -23, -39, -23, -39, -23, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0;
                    w = 20;
                    // settei[0] chooses between a tall box and a short box. With 0, offset 0 and
                    // height 77 span -38.5..38.5. With any other value, offset -33 and height 11
                    // span -38.5..-27.5. Both choices keep the lower edge at -38.5. settei[0] also
                    // goes into ena slot 0.
                    if (settei[0] == 0)
                    {
                        py = 0;
                        h = 77;
                    }
                    else
                    {
                        py = -33;
                        h = 11;
                    }

                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    // The spawn point is raised by a fractional 26.5. enx keeps the exact value,
                    // and only the transform is snapped.
                    x += 0; y += 26.5f;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//兄上
                // Cases 22 to 24 share this body and differ only in the Chr preset picked by num.
                case 22://ビル先端1
                case 23://ビル先端2
                case 24://ビル先端3
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 28; h = 16;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ビル先端
                case 25://矢印
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 20; h = 20;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    // enhitt is {0, 1} here, the only case with 0 in its first slot apart from the
                    // all-zero arrays and case 75's settei-driven value.
                    enhitt = new int[] { 0, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 197;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//矢印
                case 26://瓦礫
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    // The collider is wide and flat, 64 by 16.
                    w = 64; h = 16;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y -= 4;
                    enhitb = false;
                    enhitt = new int[] { 1, 2 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//瓦礫
                case 27://船舶
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 1; h = 1;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    enBC.enabled = false;

                    x += 0; y += 0;
                    enhitb = false;
                    // new int[2] gives {0, 0}; cases 53, 74, 76 and 77 do the same.
                    enhitt = new int[2];
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//船舶
                case 28://橋脚
                    // Mathf.Abs(settei[0]) == 1 chooses the small variant (22 by 22, no spawn
                    // shift). Any other value chooses the large one (44 by 44, y raised by 12).
                    // For settei = {-2, 1}, the large branch runs, and its LiftCol strip is |22 +
                    // 21| + 1 = 44 wide at y = -25.
                    if (Mathf.Abs(settei[0]) == 1)
                    {
                        bghx = new float[] { -12, 11, -12, 11, -12, -12, 11, 11, 0 };
                        bghy = new float[] { -12, -12, 11, 11, -12, 11, -12, 11, 0 };

                        bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                        bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                        px = 0; py = 0;
                        w = 22; h = 22;
                        enBC.offset = new Vector2(px, py);
                        enBC.size = new Vector2(w, h);

                        x += 0; y += 0;
                    }
                    else
                    {
                        bghx = new float[] { -24, 23, -24, 23, -24, -24, 23, 23, 0 };
                        bghy = new float[] { -24, -24, 23, 23, -24, 23, -24, 23, 0 };

                        bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                        bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                        px = 0; py = 0;
                        w = 44; h = 44;
                        enBC.offset = new Vector2(px, py);
                        enBC.size = new Vector2(w, h);

                        x += 0; y += 12;
                    }

                    // Only settei[1] values from 0 up to but not including 2 set enhitb, for
                    // example 0, 1 or 1.5. Then the LiftCol strip is built: 20 wide for the small
                    // variant and 44 for the large one.
                    if (settei[1] >= 0 && settei[1] < 2)
                        enhitb = true;
                    else
                        enhitb = false;

                    // A settei[1] of exactly -1 gives enhitt {0, 0} and draws the object at
                    // sortingOrder 203. Every other value keeps {1, 2} and the renderer's current
                    // order.
                    if (settei[1] == -1)
                    {
                        enhitt = new int[2];
                        enSR.sortingOrder = 203;
                    }
                    else
                        enhitt = new int[] { 1, 2 };
                    // Unity's Mathf.Sign returns 1 for zero and positive values and -1 for
                    // negative ones, so ena slot 0 is always 1 or -1. For settei = {-2, 1}, ena
                    // becomes {-1, 1, 0, 0, 0}.
                    ena = new float[] { Mathf.Sign(settei[0]), settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };

                    // The variant passed to ChrPreset is the truncated settei[0] and keeps its
                    // sign, so -2 passes -2 while ena slot 0 above holds only -1.
                    Chr = enpEB.ChrPreset(num, (int)settei[0]);
                    break;//橋脚
                case 29://橋脚台
                    bghx = new float[] { -24, 23, -24, 23, -24, -24, 23, 23, 0 };
                    // The rows lie at -80 and 0. The 112 by 144 collider is turned off, but enhitb
                    // is true, so the LiftCol child collider is still built: 44 wide at y = -81.
                    bghy = new float[] { -80, -80, 0, 0, -80, 0, -80, 0, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 112; h = 144;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    enBC.enabled = false;

                    x += 0; y += 68;
                    enhitb = true;
                    enhitt = new int[] { 1, 2 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//橋脚台
                case 30://橋笠・中消
                    bghx = new float[] { -12, 11, -12, 11, -12, -12, 11, 11, 0 };
                    // The bounds are 24 wide but only 16 tall. The 16 by 32 collider spans -16..16
                    // vertically, and the spawn point is lowered by 4.
                    bghy = new float[] { -16, -16, 0, 0, -16, 0, -16, 0, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 16; h = 32;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y -= 4;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//橋笠・中消
                case 31://新幹線レール
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = -6;
                    h = 12;
                    // The truncated settei[1] picks the collider width: 0 → 24, 1 → 36, 2 → 48, 3
                    // → 72, 4 → 144, 5 → 360. Any other value hits the default branch and leaves w
                    // at whatever it held before this call, while h is still set to 12.
                    switch ((int)settei[1])
                    {
                        case 0:
                            w = 24;
                            break;
                        case 1:
                            w = 36;
                            break;
                        case 2:
                            w = 48;
                            break;
                        case 3:
                            w = 72;
                            break;
                        case 4:
                            w = 144;
                            break;
                        case 5:
                            w = 360;
                            break;
                        default:
                            break;
                    }
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    // On stage 20 or 71, a settei[0] whose truncated value mod 25 is 20 or 21
                    // keeps the spawn height; every other value raises it by 12. For example, 45 %
                    // 25 = 20 is not raised, and 30 % 25 = 5 is. C# % keeps the sign, so -5 % 25 =
                    // -5 and negative settei[0] values are always raised.
                    if ((Game_WarpJudge.stage == 20 || Game_WarpJudge.stage == 71) && ((int)settei[0] % 25 == 20 || (int)settei[0] % 25 == 21))
                    {
                        x += 0; y += 0;
                    }
                    else
                    {
                        x += 0; y += 12;
                    }
                    enhitb = false;
                    enhitt = new int[] { 3, 0 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 198;


                    // The same settei[1] that chose the width also picks the Chr variant, even
                    // when it fell through to the default width branch.
                    Chr = enpEB.ChrPreset(num, (int)settei[1]);
                    break;//新幹線レール
                case 32://新幹線レール箱
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = -6;
                    w = 72; h = 12;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 12;
                    enhitb = false;
                    enhitt = new int[] { 3, 0 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    // sortingOrder 179 is the lowest value set anywhere in this method.
                    enSR.sortingOrder = 179;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//新幹線レール箱
                // Cases 33 to 36 share this body, with enhitt {4, 0} and sortingOrder 199. Only
                // Chr differs, through num.
                case 33://阿弥陀センサ
                case 34://阿弥陀センサ右
                case 35://阿弥陀センサ左
                case 36://阿弥陀センサ横
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -12, -12, 11, 11, -12, 11, -12, 11, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 24;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = true;
                    enhitt = new int[] { 4, 0 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 199;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//阿弥陀センサ
                case 37://病棟ドア
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -12, -12, 7, 7, -12, 7, -12, 7, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    // Only stage 61 combined with settei[0] == 5 moves the collider up by 8. Both
                    // branches keep the 20 by 20 size.
                    if(Game_WarpJudge.stage == 61 && settei[0] == 5)
                    {
                        px = 0; py = 8;
                        w = 20; h = 20;
                    }
                    else
                    {
                        px = 0; py = 0;
                        w = 20; h = 20;
                    }
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    // A settei[1] of exactly 20 turns off enhitb and skips the LiftCol step; any
                    // other value keeps it.
                    if (settei[1] == 20)
                        enhitb = false;
                    else
                        enhitb = true;
                    enhitt = new int[] { 1, 0 };
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };


                    // The Chr variant here comes from the truncated settei[0], the same value
                    // tested for stage 61 above.
                    Chr = enpEB.ChrPreset(num, (int)settei[0]);
                    break;//病棟ドア
                case 38://フェンス(隠)
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 20; h = 48;

                    // The extra 4 is added after the base size, giving a collider of 24 by 52.
                    // Cases 39 and 40 do the same and end at 28 by 52.
                    w += 4; h += 4;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 12;
                    enhitb = false;
                    // The second enhitt slot comes straight from settei[1], truncated toward zero,
                    // so for example 2.9 stores 2.
                    enhitt = new int[] { 1, (int)settei[1] };
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 197;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//フェンス
                case 39://フェンス
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 24; h = 48;
                    w += 4; h += 4;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 12;
                    enhitb = false;
                    enhitt = new int[] { 1, 0 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 198;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//フェンス
                case 40://コンテナ(鼓)
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 24; h = 48;
                    w += 4; h += 4;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 20;
                    enhitb = false;
                    enhitt = new int[] { 1, 0 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 198;


                    // The Chr variant is the truncated settei[0], which ena slot 0 also keeps
                    // untruncated.
                    Chr = enpEB.ChrPreset(num, (int)settei[0]);
                    break;//コンテナ
                case 41://ラボ
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -22, -22, 17, 17, -22, 17, -22, 17, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 44;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 10;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ラボ
                case 42://ラボ割
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -22, -22, 17, 17, -22, 17, -22, 17, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 44;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 10;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ラボ割
                case 43://メディベース
                    bghx = new float[] { -12, 11, -12, 11, -12, -12, 11, 11, 0 };
                    bghy = new float[] { -26, -26, 13, 13, -26, 13, -26, 13, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    // With py = 1 and h = 54 the collider spans -26..28. The bghy rows lie at -26
                    // and 13.
                    px = 0; py = 1;
                    w = 24; h = 54;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 14;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//メディベース
                case 44://メディベース割
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -24, -24, 15, 15, -24, 15, -24, 15, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 48;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 12;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//メディベース割
                case 45://体育館壁
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 20; h = 40;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//体育館壁
                case 46://バスケ台
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -22, -22, 17, 17, -22, 17, -22, 17, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 44;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 10;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//バスケ台
                case 47://アスカルタ
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -20, -20, 19, 19, -20, 19, -20, 19, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 40;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 8;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//アスカルタ
                case 48://情報室壁
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = -3;
                    w = 20; h = 34;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 8;
                    enhitb = false;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//情報室壁
                case 49://アスカルタ宙船
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -24, -24, 15, 15, -24, 15, -24, 15, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 48;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 12;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    // anit gets two entries, as in case 6.
                    anit = new int[] { -1, -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//アスカルタ宙船
                case 50://アスカルタ船
                    bghx = new float[] { -10, 9, -10, 9, -10, -10, 9, 9, 0 };
                    bghy = new float[] { -20, -20, 19, 19, -20, 19, -20, 19, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 20; h = 40;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 8;
                    enhitb = true;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//アスカルタ船
                case 51://アラーム
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 2; h = 2;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    enBC.enabled = false;

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 2, 0 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 203;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//アラーム
                case 52://起爆スイッチ
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    // The collider is centred 25 units left of the object and 2 below it (28 by
                    // 28), and it starts switched off.
                    px = -25; py = -2;
                    w = 28; h = 28;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    enBC.enabled = false;

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 2, 0 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 203;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//起爆スイッチ
                case 53://始動紋様
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 2; h = 2;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    enBC.enabled = false;

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[2];
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 202;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//始動紋様
                case 54://事件ブレーカー
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 2; h = 2;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    enBC.enabled = false;

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 2, 0 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 203;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//事件ブレーカー
                case 55://コア電池
                    bghx = new float[] { -8, 7, -8, 7, -8, -8, 7, 7, 0 };
                    bghy = new float[] { -8, -8, 7, 7, -8, 7, -8, 7, 0 };

                    // Here all four row points are inset by 6, so bghx becomes {-2, 1, -2, 1, -8,
                    // -8, 7, 7, 0} and bghy entries 4 to 7 become -2, 1, -2, 1. The 26 by 26
                    // collider is much larger than these 16-unit bounds.
                    bghx[0] += 6; bghx[1] -= 6; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 26; h = 26;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 2, 0 };
                    // Three settei entries are copied, so this kind needs settei of length 3 or
                    // more.
                    ena = new float[] { settei[0], settei[1], settei[2], 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//コア電池
                case 56://噴水
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 32; h = 64;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 2, 0 };
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//噴水
                case 57://あゆ停止器
                    bghx = new float[] { -8, 7, -8, 7, -8, -8, 7, 7, 0 };
                    bghy = new float[] { -8, -8, 7, 7, -8, 7, -8, 7, 0 };

                    bghx[0] += 6; bghx[1] -= 6; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    // When settei[2] is exactly 1, the column points are pushed up past the top
                    // row. After the ±6 insets they were -2, 1, -2, 1; they become 8, 9, 8, 9, all
                    // above the row at 7. Other values leave them at -2, 1, -2, 1.
                    if (settei[2]==1)
                    {
                        bghy[4] += 10;bghy[5] += 8; bghy[6] += 10; bghy[7] += 8;
                    }

                    px = 0; py = 0;
                    w = 26; h = 26;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    // The same settei[2] == 1 test turns on enhitb. The LiftCol strip is then
                    // built from bghx[0] = -2 and bghx[1] = 1: 4 wide, centred at x = 0, at y =
                    // -9.
                    if (settei[2] == 1)
                        enhitb = true;
                    else
                        enhitb = false;
                    enhitt = new int[] { 2, 0 };
                    ena = new float[] { settei[0], settei[1], settei[2], 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//あゆ停止器
                case 58://あゆ針
                    bghx = new float[] { -4, 3, -4, 3, -4, -4, 3, 3, 0 };
                    bghy = new float[] { -4, -4, 3, 3, -4, 3, -4, 3, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 2; bghx[3] -= 2;
                    bghy[4] += 2; bghy[5] -= 2; bghy[6] += 2; bghy[7] -= 2;

                    px = 0; py = 0;
                    w = 8; h = 8;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 2, 0 };
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//あゆ針
                case 59://ゲイザー
                    bghx = new float[] { -8, 7, -8, 7, -8, -8, 7, 7, 0 };
                    bghy = new float[] { -8, -8, 7, 7, -8, 7, -8, 7, 0 };

                    bghx[0] += 6; bghx[1] -= 6; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 26; h = 26;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    
                    x += 0; y += 0;
                    enhitb = true;
                    enhitt = new int[] { 2, 0 };
                    // This is the only case that fills all five ena slots from settei, so settei
                    // needs at least five entries. enhitb is true, so LiftCol gets the same 4-wide
                    // strip at y = -9 as case 57.
                    ena = new float[] { settei[0], settei[1], settei[2], settei[3], settei[4] };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ゲイザー
                case 60://ゲイザー中
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    // The collider is 46 by 46 and drawn at sortingOrder 204.
                    w = 46; h = 46;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 2, 0 };
                    ena = new float[] { settei[0], settei[1], settei[2], 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 204;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ゲイザー中
                case 61://ゲイザー核
                    bghx = new float[] { -8, 7, -8, 7, -8, -8, 7, 7, 0 };
                    bghy = new float[] { -8, -8, 7, 7, -8, 7, -8, 7, 0 };

                    bghx[0] += 6; bghx[1] -= 6; bghx[2] += 6; bghx[3] -= 6;
                    bghy[4] += 6; bghy[5] -= 6; bghy[6] += 6; bghy[7] -= 6;

                    px = 0; py = 0;
                    w = 26; h = 26;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 2, 0 };
                    ena = new float[] { settei[0], settei[1], settei[2], 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ゲイザー核
                case 62://分身
                    bghx = new float[] { -4, 3, -4, 3, -4, -4, 3, 3, 0 };
                    bghy = new float[] { -4, -4, 3, 3, -4, 3, -4, 3, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 2; bghx[3] -= 2;
                    bghy[4] += 2; bghy[5] -= 2; bghy[6] += 2; bghy[7] -= 2;

                    px = 0; py = 0;
                    // An odd size of 13 makes the collider span -6.5..6.5.
                    w = 13; h = 13;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 2, 0 };
                    ena = new float[] { settei[0], settei[1], settei[2], 0, 0 };
                    anit = new int[] { -1 };


                    // The Chr variant here is the truncated settei[2], which is also copied into
                    // ena slot 2.
                    Chr = enpEB.ChrPreset(num, (int)settei[2]);
                    break;//分身
                case 63://リッチハルコン岩
                case 64:
                case 65:
                case 68://惑星脱出の岩
                case 71://帰還の岩
                    // Cases 63, 64, 65, 68 and 71 share this body. px and py are set before the
                    // size switch because the switch assigns only the bounds, w and h.
                    px = 0; py = 0;
                    // The truncated settei[0] picks the size: 0 → 8 by 8, 1 → 14 by 14, 2 → 26 by
                    // 26. Any other value hits the default branch, which leaves bghx, bghy, w and
                    // h as they were before this call. The inset lines below then change those
                    // arrays in place.
                    switch ((int)settei[0])
                    {
                        case 0:
                            bghx = new float[] { -4, 3, -4, 3, -4, -4, 3, 3, 0 };
                            bghy = new float[] { -4, -4, 3, 3, -4, 3, -4, 3, 0 };
                            w = 8; h = 8;
                            break;
                        case 1:
                            bghx = new float[] { -7, 6, -7, 6, -7, -7, 6, 6, 0 };
                            bghy = new float[] { -7, -7, 6, 6, -7, 6, -7, 6, 0 };
                            w = 14; h = 14;
                            break;
                        case 2:
                            bghx = new float[] { -13, 12, -13, 12, -13, -13, 12, 12, 0 };
                            bghy = new float[] { -13, -13, 12, 12, -13, 12, -13, 12, 0 };
                            w = 26; h = 26;
                            break;
                        default:
                            break;
                    }

                    // Unlike most cases, the top row gets the same inset of 2 as the bottom row.
                    // With settei[0] = 1, bghx becomes {-5, 4, -5, 4, -7, -7, 6, 6, 0} and bghy
                    // entries 4 to 7 become -5, 4, -5, 4.
                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 2; bghx[3] -= 2;
                    bghy[4] += 2; bghy[5] -= 2; bghy[6] += 2; bghy[7] -= 2;

                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    // Case 71 with settei[1] exactly -1 gets enhitt {0, 0} and sortingOrder 203.
                    // Case 64 gets {1, 0}. Every other combination, including case 71 with any
                    // other settei[1], gets {1, 1}.
                    if (num == 71 && settei[1] == -1)
                    {
                        enhitt = new int[2];
                        enSR.sortingOrder = 203;
                    }
                    else if (num == 64)
                    {
                        enhitt = new int[] { 1, 0 };
                    }
                    else
                    {
                        enhitt = new int[] { 1, 1 };
                    }

                    // ena is shaped per kind. Case 68 keeps only settei[1]. Case 71 shifts
                    // settei[1..3] into slots 1 to 3 of a seven-entry array, so it needs settei of
                    // length 4. Cases 63 to 65 keep settei[1] and settei[2] in slots 0 and 1.
                    if (num == 68)
                    {
                        ena = new float[] { settei[1], 0, 0, 0, 0 };
                    }
                    else if (num == 71)
                    {
                        ena = new float[] { 0, settei[1], settei[2], settei[3], 0, 0, 0 };
                    }
                    else
                    {
                        ena = new float[] { settei[1], settei[2], 0, 0, 0 };
                    }
                    anit = new int[] { -1 };


                    // The same truncated settei[0] that chose the size also picks the Chr variant.
                    Chr = enpEB.ChrPreset(num, (int)settei[0]);
                    break;
                case 66://リッチハルコン剥
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 20; h = 20;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    // A settei[0] of exactly -1 gives enhitt {0, 0} and sortingOrder 203; case 70
                    // applies the same rule.
                    if (settei[0] == -1)
                    {
                        enhitt = new int[2];
                        enSR.sortingOrder = 203;
                    }
                    else
                    {
                        enhitt = new int[] { 1, 1 };
                    }
                    // settei[0..2] move into ena slots 1 to 3, with slot 0 left at zero, so settei
                    // needs three entries.
                    ena = new float[] { 0, settei[0], settei[1], settei[2], 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//リッチハルコン剥
                case 67://惑星脱出の剣
                    bghx = new float[] { -7, 6, -7, 6, -7, -7, 6, 6, 0 };
                    bghy = new float[] { -7, -7, 6, 6, -7, 6, -7, 6, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 2; bghx[3] -= 2;
                    bghy[4] += 2; bghy[5] -= 2; bghy[6] += 2; bghy[7] -= 2;

                    px = 0; py = 0;
                    w = 14; h = 14;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 1 };
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//惑星脱出の剣
                case 69://. 闇夜が作ったガラス板
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = -1;
                    // With py = -1 and h = 2, the collider is a thin 32-wide strip spanning -2..0
                    // vertically.
                    w = 32; h = 2;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 0 };
                    ena = new float[] { 0, settei[0], 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 203;


                    // The Chr variant is the truncated settei[0], which also sits in ena slot 1.
                    Chr = enpEB.ChrPreset(num, (int)settei[0]);
                    break;//. 闇夜が作ったガラス板
                case 70://ラストで降った岩
                    bghx = new float[] { -7, 6, -7, 6, -7, -7, 6, 6, 0 };
                    bghy = new float[] { -7, -7, 6, 6, -7, 6, -7, 6, 0 };

                    bghx[0] += 2; bghx[1] -= 2; bghx[2] += 2; bghx[3] -= 2;
                    bghy[4] += 2; bghy[5] -= 2; bghy[6] += 2; bghy[7] -= 2;

                    px = 0; py = 0;
                    w = 14; h = 14;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    // This applies the same -1 rule as case 66, and ena is laid out the same way.
                    if (settei[0] == -1)
                    {
                        enhitt = new int[2];
                        enSR.sortingOrder = 203;
                    }
                    else
                    {
                        enhitt = new int[] { 1, 1 };
                    }
                    ena = new float[] { 0, settei[0], settei[1], settei[2], 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//. 01 ラストで降った岩
                case 72://帰巣本能
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    // The 26 by 26 collider stays enabled here, even though enhitb is false.
                    w = 26; h = 26;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 0 };
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;// 08 . 帰巣本能[ペアなし赤い塊]
                case 73://ゲイザー部屋(右)
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    // The collider is offset 23 to the right, so it spans 9..37 horizontally and
                    // -28..24 vertically. It starts switched off.
                    px = 23; py = -2;
                    w = 28; h = 52;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    enBC.enabled = false;

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[] { 1, 0 };
                    enSR.sortingOrder = 203;
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//ゲイザー部屋(右)
                case 74://リトのガラス(置)
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 2; h = 2;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    enBC.enabled = false;

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[2];
                    ena = new float[] { 0, 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    // sortingOrder 205 is the highest value set in this method; case 77 uses it
                    // too.
                    enSR.sortingOrder = 205;


                    
                    Chr = enpEB.ChrPreset(num, (int)settei[0]);
                    break;//リトのガラス(置)
                case 75://グレコの移動岩
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 36; h = 36;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    // Exactly 0 in settei[2] switches the collider off; any other value, including
                    // negatives, switches it on.
                    if (settei[2] == 0)
                        enBC.enabled = false;
                    else
                        enBC.enabled = true;

                    x += 0; y += 0;
                    enhitb = false;
                    // settei[2] is also truncated into the first enhitt slot, so 2.0 gives {2, 0}
                    // and 0 gives {0, 0}.
                    enhitt = new int[] { (int)settei[2], 0 };
                    ena = new float[] { settei[0], settei[1], 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 204;


                    // The Chr variant comes from settei[3], so this kind needs four settei
                    // entries.
                    Chr = enpEB.ChrPreset(num, (int)settei[3]);
                    break;//グレコの移動岩
                case 76://核停止器(横)
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 2; h = 2;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    enBC.enabled = false;

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[2];
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 204;


                    // The Chr variant comes from settei[1], while ena keeps settei[0], so settei
                    // needs two entries.
                    Chr = enpEB.ChrPreset(num, (int)settei[1]);
                    break;//核停止器(横)
                case 77://核停止器
                    bghx = new float[] { -1, 0, -1, 0, -1, -1, 0, 0, 0 };
                    bghy = new float[] { -1, -1, 0, 0, -1, 0, -1, 0, 0 };

                    px = 0; py = 0;
                    w = 2; h = 2;
                    enBC.offset = new Vector2(px, py);
                    enBC.size = new Vector2(w, h);
                    enBC.enabled = false;

                    x += 0; y += 0;
                    enhitb = false;
                    enhitt = new int[2];
                    ena = new float[] { settei[0], 0, 0, 0, 0 };
                    anit = new int[] { -1 };
                    enSR.sortingOrder = 205;


                    Chr = enpEB.ChrPreset(num, 0);
                    break;//核停止器
            }
        //横の当たり判定用
        if (enhitb)
        {
            // transform.Find looks for a direct child named LiftCol and returns null if there is
            // none; the chained calls would then throw. The child is centred on the row of points
            // 0 and 1 and placed one unit below it. bghx holds floats, so the division keeps
            // halves. For case 0, x = (-8 + 7 + 1) / 2 = 0 and y = (-20 + -20) / 2 - 1 = -21.
            transform.Find("LiftCol").localPosition = new Vector3((bghx[0] + bghx[1] + 1) / 2, ((bghy[0] + bghy[1])) / 2 - 1, 0);
            // The strip is one unit tall and as wide as the row from point 0 to point 1, counting
            // both ends. For case 0 that is |8 + 7| + 1 = 16. Only the size is set here, not the
            // child collider's enabled state.
            transform.Find("LiftCol").GetComponent<BoxCollider2D>().size = new Vector2(Mathf.Abs(-bghx[0] + bghx[1]) + 1, 1);
        }

            // The field position is made relative to the scroll, doubled, rounded and scaled by
            // 0.005. This snaps to half a field unit at 0.01 world units per field unit. For
            // example, x = 100.3 with scrx = 0 gives round(200.6) = 201, so 1.005. Unity's
            // Mathf.Round sends .5 to the even integer, so 0.25 becomes 0 and 0.75 becomes 0.01.
            transform.position = new Vector3(Mathf.Round((x - Game_FieldScrl.scrx) * 2) * 0.005f, Mathf.Round((y - Game_FieldScrl.scry) * 2) * 0.005f, 0);

        // enx and eny keep the unsnapped field position including the case's nudge. The transform
        // holds only the snapped, scroll-relative copy.
        enid = id;
        enn = num;
        enx = x; eny = y;
        // Velocity fields are zeroed. If EBorn runs again on the same component, they would
        // otherwise keep their values from its previous use.
        envx = 0; envy = 0;
        encvx = 0; encvy = 0;
        // The remaining state fields are reset for the same reason: they would otherwise survive a
        // repeated EBorn call.
        endie = false;
        ent = 0;
        eng = false;
        // Every kind starts with a life of 1; no case sets a different starting life.
        enlife = 1;
        endam = 0;
        enmutd = 0;
        enmutg = 0;
        // The first 32 entries of enmuta are cleared in place. The array is not allocated here, so
        // it must already exist with at least 32 entries, or the loop throws.
        for (int i = 0; i < 32; i++)
            enmuta[i] = 0;
        // The lift reference is cleared, and parent is stored as given, with no null check.
        enlift = null;
        enp = parent;
        enbv = false;
        destroyf = false;

    }
}
