/*
 * Plays one scripted cutscene, chosen from the active scene name and from shared progress values.
 * Start maps the scene to a number, scenen, and builds an optional tile backdrop from a CSV
 * layout. It also finds the figure objects by name, assigns their sprite rows in anil, and starts
 * BGM and a fade-in. Update then runs a per-frame state machine driven by scenelf and the two
 * talkf flags: scripted movement, blinking and talking faces, issuing one dialogue line through
 * CharaTalk, and waiting for a key press before the next. Most scripts end by setting a
 * Game_WarpJudge.enddemof flag, requesting FadeChange's fade-out and raising scenelf, after which
 * Update keeps the SoundManager object alive and loads the follow-up scene.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity calls Start once before the first Update, so every field Update reads (scenen, charaGO,
/// anil, talkf and the timers) must be prepared there. scenen decides everything. 0–9 are stage
/// demos that open with a walk. 10–21 are scenes with a lead, an optional partner and a third
/// figure. 22 is a five-figure conversation, 23 the ending photo, and 24 a conversation that ends
/// with the third figure rising out. charaGO slots from index 2 upward line up with anil, eyec and
/// mouthc through index i + 2.
/// </summary>
public class Demo_ButtonCtrl : MonoBehaviour
{
    // キー構成
    private KeyCodeSetter configKCS = new KeyCodeSetter();
    // ステージ情報用
    private CSVReader csvCB = new CSVReader();
    // ゲーム表示敵等
    private GameObject[] charaGO = new GameObject[9];
    // ステージの大きさ
    private int fldw; // 列数
    /// <summary>
    /// Row count of the tile field, read from the CSV header. Together with fldw it bounds the
    /// SetChip loops. It also decides which CSV line feeds each chip row: chip row i comes from
    /// line fldh - i.
    /// </summary>
    private int fldh; // 行数
    // 画像指定用
    public Sprite[] chara_Chr;
    // シーン番号
    private int scenen;
    // シーン確認用
    private int talkn;
    // シーンスタートフラグ
    private bool scenelf;
    // ストーリー用
    private CharaTalk storydCT;
    // 会話展開or終了フラグ
    private bool[] talkf = new bool[2];
    // 話しているキャラ
    private int talkchara;
    // 立ち絵確認用
    private int quaqec;
    // 目瞬き、口動き確認用
    private int[] eyec = new int[5];
    /// <summary>
    /// Per-slot mouth timers, parallel to eyec and indexed like anil, so slot i drives charaGO[i +
    /// 2]. Start sets each to 20 and Update counts down, wrapping back to 20 once the value goes
    /// below 0, so one cycle lasts 21 frames. Both timer arrays hold 5 entries, which matches the
    /// longest anil (5 entries in scenes 0–9 and 22).
    /// </summary>
    private int[] mouthc = new int[5];
    // 左右移動確認用
    private int walkc;
    // 立ち絵指定用
    private int[] anil;
    // 背景色指定用
    public Color[] back_Clr;
    // サウンド制御
    private SoundManager soundM;

    // Use this for initialization
    void Start()
    {
        // Start picks scenen from the scene name and fetches the CharaTalk and SoundManager
        // components. A switch over scenen then does the setup for each scene group: it finds the
        // figure objects, optionally builds the tile field, fills anil with one sprite row per
        // figure slot, and decides whether the scene opens with scripted movement (talkf[0] true)
        // or goes straight to dialogue. dt carries the third ChangeScr argument; i and j are the
        // loop counters.
        int i, j, k, dt = 0;

        //シーンの種類別に処理
        if (SceneManager.GetActiveScene().name == "demo_0")
        {
            // In demo_0, Map_ButtonCtrl.zone becomes scenen unchanged. Only values 0–9 match the
            // stage-demo branch of the setup switch, so this value must be in that range for
            // figures, layout and flags to be prepared.
            scenen = Map_ButtonCtrl.zone;
        }
        else if (SceneManager.GetActiveScene().name == "demo_1")
        {
            // demo_1 splits on the shared stage value: stages below 31 give scene 10 and anything
            // else gives 11. For example, stage 12 gives 10 and stage 40 gives 11. The two scenes
            // differ in CSV file, ChangeScr value, backdrop sprite, and a 0.24 lift of both party
            // figures.
            if (Game_WarpJudge.stage < 31)
            {
                scenen = 10;
            }
            else
            {
                scenen = 11;
            }
        }
        else if (SceneManager.GetActiveScene().name == "demo_2" ||
            SceneManager.GetActiveScene().name == "demo_3" ||
            SceneManager.GetActiveScene().name == "demo_4")
        {
            // demo_2, demo_3 and demo_4 share one ladder of upper bounds tested in order, so the
            // first true test wins: <7 gives 12, <15 gives 13, <23 gives 14, <31 gives 15, <41
            // gives 16, <47 gives 17, <50 gives 18, <57 gives 19, <64 gives 20. For example, stage
            // 45 fails <41 and passes <47, giving 17. Stage 74 is checked only after all of these
            // fail and gives 24; any other stage of 64 or more falls through to 21.
            if (Game_WarpJudge.stage < 7)
            {
                scenen = 12;
            }
            else if (Game_WarpJudge.stage < 15)
            {
                scenen = 13;
            }
            else if (Game_WarpJudge.stage < 23)
            {
                scenen = 14;
            }
            else if (Game_WarpJudge.stage < 31)
            {
                scenen = 15;
            }
            else if (Game_WarpJudge.stage < 41)
            {
                scenen = 16;
            }
            else if (Game_WarpJudge.stage < 47)
            {
                scenen = 17;
            }
            else if (Game_WarpJudge.stage < 50)
            {
                scenen = 18;
            }
            else if (Game_WarpJudge.stage < 57)
            {
                scenen = 19;
            }
            else if (Game_WarpJudge.stage < 64)
            {
                scenen = 20;
            }
            else if (Game_WarpJudge.stage == 74)
            {
                scenen = 24;
                // Besides choosing scene 24, this rewrites the shared static Game_WarpJudge.stage
                // from 74 to 73. Any code that reads that value after this Start sees 73.
                Game_WarpJudge.stage = 73;
            }
            else
            {
                scenen = 21;
            }
        }
        else if (SceneManager.GetActiveScene().name == "demo_5")
        {
            // demo_5 maps to scene 22. Every scene name not tested above falls to 23, the
            // ending-photo setup.
            scenen = 22;
        }
        else
        {
            scenen = 23;
        }

        // スクリプト取得
        storydCT = GameObject.Find("Talk_Back").GetComponent<CharaTalk>();
        // Both lookups use GameObject.Find with an exact name, so the scene needs active objects
        // called Talk_Back (carrying CharaTalk) and SoundManager; if either is missing, Find
        // returns null and GetComponent throws. They run before the setup switch because the
        // switch branches call soundM.bgmPlay, and Update uses storydCT in every scene.
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

        // 各種ステージの設定
        switch (scenen)
        {
            // 各ステージのデモ
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
                // 音楽
                soundM.bgmPlay(1, 0.25f * Title_ButtonCtrl.bgmvol);

                // ステージとキャラの紐付け
                charaGO[0] = GameObject.Find("BGParent");
                // Slot layout for the stage demos: [0] the tile-field parent, [1] the backdrop
                // sprite, [2]–[5] the four party figures, [6] a fifth figure that Update slides
                // downward during the walk, and [7] an extra sprite holder that gets a per-scene
                // sprite. anil covers slots 2–6 through index i + 2.
                charaGO[1] = GameObject.Find("backg");
                charaGO[2] = GameObject.Find("Sora");
                charaGO[3] = GameObject.Find("Rin");
                charaGO[4] = GameObject.Find("Sakae");
                charaGO[5] = GameObject.Find("Miya");
                charaGO[6] = GameObject.Find("Dan");
                charaGO[7] = GameObject.Find("B_Number");

                // 配置csv格納
                if (scenen == 8 || scenen == 9)
                {
                    csvCB.CSVRead("Stages/demo_zone1");
                }
                else
                {
                    csvCB.CSVRead("Stages/demo_zone0");
                }

                // ゾーン色
                switch (scenen)
                {
                    // Chooses the third ChangeScr argument per scene; scenes 0 and 9 share the
                    // value 0. Every value of scenen that can reach this switch (0–9) has a case,
                    // so dt is always set from the table here.
                    case 0:
                        dt = 0;
                        break;
                    case 1:
                        dt = 6;
                        break;
                    case 2:
                        dt = 7;
                        break;
                    case 3:
                        dt = 8;
                        break;
                    case 4:
                        dt = 3;
                        break;
                    case 5:
                        dt = 9;
                        break;
                    case 6:
                        dt = 14;
                        break;
                    case 7:
                        dt = 2;
                        break;
                    case 8:
                        dt = 1;
                        break;
                    case 9:
                        dt = 0;
                        break;
                }

                // ステージの大きさをcsvから読込み
                fldw = int.Parse(csvCB.csvDatas[0][1]);
                fldh = int.Parse(csvCB.csvDatas[0][2]);

                // ステージの大きさ変更
                charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh, dt);

                // ステージ配置設定
                for (i = 0; i < fldh; i++)
                {
                    for (j = 0; j < fldw; j++)
                    {
                        // 与えられたブロックを設置
                        charaGO[0].GetComponent<BGParent>().SetChip(j, i, int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 0]) * 60 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 2]) * 12 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 1]), 1.0f, 1.0f, 1.0f);
                    }
                }

                // 背景色
                GameObject.Find("BackColor").GetComponent<SpriteRenderer>().color = back_Clr[scenen];
                // The backdrop and the extra holder take sprites at fixed offsets into chara_Chr.
                // Scene 3, for example, uses chara_Chr[44] for charaGO[1] and chara_Chr[34] for
                // charaGO[7]. Scene 9 reaches index 50, so chara_Chr needs at least 51 entries
                // here, and back_Clr needs at least 10.
                charaGO[1].GetComponent<SpriteRenderer>().sprite = chara_Chr[scenen + 41];
                charaGO[7].GetComponent<SpriteRenderer>().sprite = chara_Chr[scenen + 31];
                // Rows here are simply 0–4, one per slot charaGO[2..6]. Update indexes chara_Chr
                // with a stride of 7 for scenes below 12, so slot i's idle sprite is chara_Chr[i *
                // 7]; slot 4, for example, uses chara_Chr[28], and its mouth frame chara_Chr[30].
                anil = new int[] { 0, 1, 2, 3, 4 };
                // The stage demos open with the walk. The dialogue block stays idle until the walk
                // code clears this flag.
                talkf[0] = true;
                break;

            // 亜空間
            case 10:
            case 11:
                // 音楽
                soundM.bgmPlay(1, 0.25f * Title_ButtonCtrl.bgmvol);

                // ステージとキャラの紐付け
                charaGO[0] = GameObject.Find("BGParent");
                // Slot layout for scenes 10–11: [0] tile parent, [1] backdrop, [2] lead figure,
                // [3] partner figure, [4] a third figure. All three figure slots take part in the
                // face animation through anil, including the third figure at fixed row 8.
                charaGO[1] = GameObject.Find("backg");
                charaGO[2] = GameObject.Find("My_0");
                charaGO[3] = GameObject.Find("My_1");
                charaGO[4] = GameObject.Find("Snake");

                // 配置csv格納
                if (scenen == 10)
                {
                    csvCB.CSVRead("Stages/demo_snake0");
                }
                else
                {
                    csvCB.CSVRead("Stages/demo_snake1");
                    // Only scene 11 lifts both party figures by 0.24 units. This happens before
                    // the per-row 0.02 nudge below, so in scene 11 a row-1 lead ends up 0.26 above
                    // its placed height.
                    for (i = 0; i < 2; i++)
                    {
                        charaGO[i + 2].transform.position = new Vector3(charaGO[i + 2].transform.position.x,
                            charaGO[i + 2].transform.position.y + 0.24f, 0.0f);
                    }
                }

                // ゾーン色
                switch (scenen)
                {
                    // Scene 10 passes 8 and scene 11 passes 13 as the ChangeScr value. The layout
                    // then fills with the same bottom-up loop and a*60 + c*12 + b packing used for
                    // the stage demos.
                    case 10:
                        dt = 8;
                        break;
                    case 11:
                        dt = 13;
                        break;
                }

                // ステージの大きさをcsvから読込み
                fldw = int.Parse(csvCB.csvDatas[0][1]);
                fldh = int.Parse(csvCB.csvDatas[0][2]);

                // ステージの大きさ変更
                charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh, dt);

                // ステージ配置設定
                for (i = 0; i < fldh; i++)
                {
                    for (j = 0; j < fldw; j++)
                    {
                        // 与えられたブロックを設置
                        charaGO[0].GetComponent<BGParent>().SetChip(j, i, int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 0]) * 60 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 2]) * 12 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 1]), 1.0f, 1.0f, 1.0f);
                    }
                }

                // scenen - 10 + 59 selects chara_Chr[59] for scene 10 and chara_Chr[60] for scene
                // 11 as the backdrop sprite.
                charaGO[1].GetComponent<SpriteRenderer>().sprite = chara_Chr[scenen - 10 + 59];
                // The lead's row is mychara[0] as is, and the partner's row is mychara[1] + 4, so
                // partner rows 4–7 stay apart from lead rows 0–3. For example, mychara {2, 1}
                // gives {2, 5, 8}, with 8 as the third figure's row. With the stride-7 indexing in
                // Update, row 5's idle sprite is chara_Chr[35] and row 8's is chara_Chr[56].
                anil = new int[] { Game_WarpJudge.mychara[0], Game_WarpJudge.mychara[1] + 4, 8 };
                if (Game_WarpJudge.mychara[1] == -1)
                {
                    // mychara[1] = -1 marks that there is no partner. Without this reset, -1 + 4 =
                    // 3 would be treated as a real row. With anil[1] = -1, Update skips the
                    // partner's movement and face sprites, and the talk script follows the lead's
                    // row for every line.
                    anil[1] = -1;
                }
                for (i = 0; i < 2; i++)
                {
                    // Rows 1 and 5 are nudged up 0.02 units. Checking slots 0 and 1 covers both a
                    // row-1 lead and a row-5 partner (mychara[1] = 1). Slot 2 (row 8) is not
                    // checked here.
                    if (anil[i] == 1 || anil[i] == 5)
                    {
                        charaGO[i + 2].transform.position = new Vector3(charaGO[i + 2].transform.position.x,
                            charaGO[i + 2].transform.position.y + 0.02f, 0.0f);
                    }
                }
                // Both scenes open with the lead, and the partner if present, walking in before
                // the first line.
                talkf[0] = true;
                break;

            // 門番演出
            case 12:
            case 13:
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
            case 21:
                // 音楽
                if (scenen != 18 && scenen != 21)
                {
                    // Scenes 18 and 21 start no BGM in this branch. The other scenes here start
                    // track 1 at 0.25 × Title_ButtonCtrl.bgmvol, the same level the stage demos
                    // use.
                    soundM.bgmPlay(1, 0.25f * Title_ButtonCtrl.bgmvol);
                }

                // ステージとキャラの紐付け
                charaGO[0] = GameObject.Find("BGParent");
                // Slot layout: [2] lead, [3] partner, [4] the third figure found as Boss. anil has
                // three entries, so the face animation and the sprite setup below touch only slots
                // 2–4.
                charaGO[1] = GameObject.Find("backg");
                charaGO[2] = GameObject.Find("My_0");
                charaGO[3] = GameObject.Find("My_1");
                charaGO[4] = GameObject.Find("Boss");

                // 配置csv格納
                if (scenen != 21)
                {
                    // Scene 21 builds no tile field. Scenes 15, 17 and 18 each have their own
                    // layout file, and the remaining scenes share demo_boss0.
                    if (scenen == 15) 
                    {
                        csvCB.CSVRead("Stages/demo_boss1");
                    }
                    else if (scenen == 17) 
                    {
                        csvCB.CSVRead("Stages/demo_boss2");
                    }
                    else if (scenen == 18)
                    {
                        csvCB.CSVRead("Stages/demo_boss3");
                    }
                    else 
                    {
                        csvCB.CSVRead("Stages/demo_boss0");
                    }

                    // ゾーン色
                    if (scenen == 18)
                    {
                        // Scene 18 passes 15 to ChangeScr; every other gatekeeper scene that
                        // builds a field passes 13.
                        dt = 15;
                    }
                    else
                    {
                        dt = 13;
                    }

                    // ステージの大きさをcsvから読込み
                    fldw = int.Parse(csvCB.csvDatas[0][1]);
                    fldh = int.Parse(csvCB.csvDatas[0][2]);

                    // ステージの大きさ変更
                    charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh, dt);

                    // ステージ配置設定
                    for (i = 0; i < fldh; i++)
                    {
                        // Same bottom-up fill and a*60 + c*12 + b packing as in the stage demos.
                        for (j = 0; j < fldw; j++)
                        {
                            // 与えられたブロックを設置
                            charaGO[0].GetComponent<BGParent>().SetChip(j, i, int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 0]) * 60 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 2]) * 12 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 1]), 1.0f, 1.0f, 1.0f);
                        }
                    }
                }

                // キャラ指定
                if (scenen == 21)
                {
                    // Only scene 21 replaces the backdrop sprite, with chara_Chr[55]; the other
                    // scenes in this group keep the backdrop sprite the scene already has.
                    charaGO[1].GetComponent<SpriteRenderer>().sprite = chara_Chr[55];
                }
                if (scenen == 21)
                {
                    // The third slot's row is scenen - 12 + 8, so scenes 12–21 give rows 8–17;
                    // scene 16, for example, gives 12. Scene 21 ignores mychara[0] and uses fixed
                    // rows 0 and 4. The no-partner check below still applies, so without a partner
                    // scene 21 becomes {0, -1, 17}.
                    anil = new int[] { 0, 4, scenen - 12 + 8 };
                }
                else
                {
                    // Uses the same lead and partner encoding as scenes 10–11: lead row
                    // mychara[0], partner row mychara[1] + 4.
                    anil = new int[] { Game_WarpJudge.mychara[0], Game_WarpJudge.mychara[1] + 4, scenen - 12 + 8 };
                }
                if (Game_WarpJudge.mychara[1] == -1) 
                {
                    anil[1] = -1;
                }
                // Vertical nudges by row, checked for all three slots: rows 1, 5, 8, 9 and 16 get
                // +0.02, rows 10 and 14 get +0.04, and row 15 gets +0.06. Rows 8–16 here belong to
                // the third slot, so scene 19 (row 15) lifts charaGO[4] by 0.06 and scene 14 (row
                // 10) lifts it by 0.04.
                for (i = 0; i < 3; i++)
                {
                    if (anil[i] == 1 || anil[i] == 5 || anil[i] == 8 || anil[i] == 9 || anil[i] == 16)
                    {
                        charaGO[i + 2].transform.position = new Vector3(charaGO[i + 2].transform.position.x,
                            charaGO[i + 2].transform.position.y + 0.02f, 0.0f);
                    }
                    else if (anil[i] == 10 || anil[i] == 14)
                    {
                        charaGO[i + 2].transform.position = new Vector3(charaGO[i + 2].transform.position.x,
                            charaGO[i + 2].transform.position.y + 0.04f, 0.0f);
                    }
                    else if (anil[i] == 15)
                    {
                        charaGO[i + 2].transform.position = new Vector3(charaGO[i + 2].transform.position.x,
                            charaGO[i + 2].transform.position.y + 0.06f, 0.0f);
                    }
                }
                // With no partner, the lead shifts 0.48 units left. The partner slot itself is
                // neither moved nor reskinned.
                if (anil[1] == -1)
                {
                    charaGO[2].transform.position = new Vector3(charaGO[2].transform.position.x - 0.48f,
                        charaGO[2].transform.position.y, 0.0f);
                }
                // シのリアクション
                if (anil[0] == 2 && anil[2] == 11)
                {
                    // This applies only when the lead is row 2 and the third slot is row 11, which
                    // happens in scene 15 because 15 - 12 + 8 = 11. charaGO[4] is pushed 1.80
                    // right here. Update then slides it back 0.03 per frame for 61 frames (walkc
                    // -1 to 60), 1.83 in total, before the first line.
                    charaGO[4].transform.position = new Vector3(charaGO[4].transform.position.x + 1.80f,
                        charaGO[4].transform.position.y, 0.0f);
                }

                // 立ち絵を敵用に変更
                for (i = 0; i < anil.Length; i++)
                {
                    // Skins each slot with its row's first sprite at stride 3, chara_Chr[row * 3];
                    // row 9, for example, maps to chara_Chr[27]. A slot holding -1 is skipped. Row
                    // 17 later uses frames up to chara_Chr[53], so these scenes need at least 54
                    // sprites. Unlike scenes 10–11, these scenes keep stride 3 in Update's face
                    // animation.
                    if (anil[i] >= 0)
                    {
                        charaGO[i + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[i] * 3 + 0];
                    }
                }
                // ミヤ2のみ非表示
                if (anil[1] >= 0) 
                {
                    // The partner's renderer is switched on only when a partner exists. Nothing
                    // here switches it off, so with anil[1] = -1 the renderer keeps the state it
                    // has in the scene.
                    charaGO[3].GetComponent<SpriteRenderer>().enabled = true;
                }
                // シの会話
                if (anil[0] == 2 && anil[2] == 11)
                {
                    // Only the scene-15, lead-row-2 combination opens with scripted movement;
                    // every other case here goes straight to its first dialogue line.
                    talkf[0] = true;
                }
                else 
                {
                    talkf[0] = false;
                }
                // The gatekeeper setup ends here. Scenes 12–21 leave walkc and the timers to the
                // shared reset below the switch.
                break;

            // 裏ラスボス演出
            case 22:
                // 音楽
                soundM.bgmPlay(17, 0.25f * Title_ButtonCtrl.bgmvol);

                // ステージとキャラの紐付け
                charaGO[0] = GameObject.Find("BGParent");
                // Scene 22 fills five figure slots, charaGO[2..6], and uses the same layout file
                // as scene 18 with ChangeScr value 15. Unlike the gatekeeper branch, it sets no
                // sprites here; the stride-3 face animation assigns them on the first frame after
                // the fade-in.
                charaGO[1] = GameObject.Find("backg");
                charaGO[2] = GameObject.Find("Sora");
                charaGO[3] = GameObject.Find("Rin");
                charaGO[4] = GameObject.Find("Sakae");
                charaGO[5] = GameObject.Find("Miya");
                charaGO[6] = GameObject.Find("Araki");

                // 配置csv格納
                csvCB.CSVRead("Stages/demo_boss3");

                // ステージの大きさをcsvから読込み
                fldw = int.Parse(csvCB.csvDatas[0][1]);
                fldh = int.Parse(csvCB.csvDatas[0][2]);

                // ステージの大きさ変更
                charaGO[0].GetComponent<BGParent>().ChangeScr(fldw, fldh, 15);

                // ステージ配置設定
                for (i = 0; i < fldh; i++)
                {
                    for (j = 0; j < fldw; j++)
                    {
                        // 与えられたブロックを設置
                        charaGO[0].GetComponent<BGParent>().SetChip(j, i, int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 0]) * 60 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 2]) * 12 + int.Parse(csvCB.csvDatas[fldh - 1 - i + 1][j * 3 + 1]), 1.0f, 1.0f, 1.0f);
                    }
                }
                anil = new int[] { 0, 1, 2, 3, 5 };
                // Scene 22 opens directly in dialogue, and no line of its script starts scripted
                // movement.
                talkf[0] = false;
                break;

            // エンドロール
            case 23:
                // ステージとキャラの紐付け
                charaGO[0] = GameObject.Find("backg");
                // The ending scene uses a different slot map: [0] backdrop, [1] a frame sprite and
                // [2] a flash sprite. Update's photo sequence switches on both renderers and hides
                // the flash again after 3 frames.
                charaGO[1] = GameObject.Find("Frame");
                charaGO[2] = GameObject.Find("Flash");
                // A one-element array holding 0. The face animation branches exclude scene 23, so
                // this entry is not used for sprites.
                anil = new int[1];
                talkf[0] = false;
                break;

            // ラスボス演出
            case 24:
                // 音楽
                soundM.bgmPlay(17, 0.25f * Title_ButtonCtrl.bgmvol);

                // ステージとキャラの紐付け
                charaGO[0] = GameObject.Find("BGParent");
                charaGO[1] = GameObject.Find("backg");
                charaGO[2] = GameObject.Find("My_0");
                charaGO[3] = GameObject.Find("My_1");
                charaGO[4] = GameObject.Find("Boss");

                // Scene 24 builds no tile field and reuses chara_Chr[55] as its backdrop, as scene
                // 21 does. Its third slot is row 17, so its idle sprite is chara_Chr[51].
                charaGO[1].GetComponent<SpriteRenderer>().sprite = chara_Chr[55];
                // Fixed rows {0, 4, 17}; from mychara, scene 24 takes only the no-partner check
                // below.
                anil = new int[] { 0, 4, 17 };
                if (Game_WarpJudge.mychara[1] == -1)
                {
                    // Without a partner the lead shifts 0.48 units left, as in the gatekeeper
                    // scenes.
                    anil[1] = -1;
                }
                if (anil[1] == -1)
                {
                    charaGO[2].transform.position = new Vector3(charaGO[2].transform.position.x - 0.48f,
                        charaGO[2].transform.position.y, 0.0f);
                }

                // 立ち絵を敵用に変更
                for (i = 0; i < anil.Length; i++)
                {
                    if (anil[i] >= 0)
                    {
                        // Uses the same stride-3 skinning as the gatekeeper branch; a slot holding
                        // -1 is skipped.
                        charaGO[i + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[i] * 3 + 0];
                    }
                }
                // ミヤ2のみ非表示
                if (anil[1] >= 0)
                {
                    charaGO[3].GetComponent<SpriteRenderer>().enabled = true;
                }
                talkf[0] = false;
                break;
        }

        // Shared reset after every branch: dialogue index 0, no line pending, scene not ending,
        // and no speaker (talkchara -1 matches no slot). walkc starts at -1 so that the first walk
        // frame's walkc++ yields 0. FadeChange.isFadeIn is set last; Update does nothing until
        // that flag reads false again.
        talkn = 0;
        talkf[1] = false;
        scenelf = false;
        talkchara = -1;
        quaqec = -1;
        walkc = -1;
        for (i = 0; i < 5; i++)
        {
            // Eye timers start at Random.Range(15, 300), an int from 15 to 299, so the first
            // blinks are staggered; later resets use 180–299. A slot blinks while its timer is
            // 0–2, which lasts 3 frames.
            eyec[i] = Random.Range(15, 300);
            mouthc[i] = 20;
        }

        // フェードイン開始
        FadeChange.isFadeIn = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Update branches on three flags. While scenelf is false and no fade-in runs, talkf[0]
        // selects scripted movement; otherwise faces are animated, and then a new line is issued
        // if both talkf flags are false, or a key press is awaited if talkf[1] is true. When
        // scenelf is true, Update waits for the fade-out and loads the next scene. dt is reused to
        // pick which character's script scenes 10–11 follow.
        int i, dt = 0;
        // scenelf stays false until a script's closing step or the scene-23 photo sequence. Once
        // it is set, only the scene-change branch at the bottom runs.
        if (!scenelf)
        {
            // フェード中は動かさない
            if (!FadeChange.isFadeIn)
            {
                // While talkf[0] is true, movement owns the frame and the face animation is
                // skipped. When the movement code clears the flag, the dialogue block below runs
                // in the same frame, because it sits after this if/else chain.
                if (talkf[0])
                {
                    // 歩くデモ用
                    if (scenen < 10)
                    {
                        // Each frame the four party figures step 0.03 right. Walk frames are
                        // chara_Chr[row*7 + 3..6], and walkc % 30 / 5 splits a 30-frame loop into
                        // six 5-frame phases. The offsets +3, +6 and +9 put each figure in a
                        // different phase; at walkc 0, for example, slot 0 is in phase 0 and slot
                        // 3 in phase 9 / 5 = 1.
                        walkc++;
                        // Only slots 0–3 (charaGO[2..5]) walk right; slot 4, charaGO[6], is moved
                        // separately on the next line.
                        for (i = 0; i < 4; i++)
                        {
                            charaGO[i + 2].transform.position = new Vector3(charaGO[i + 2].transform.position.x + 0.03f,
                                charaGO[i + 2].transform.position.y, 0.0f);
                        }
                        // The fifth figure drops 0.08 units per frame while the others walk. Its
                        // sprite is not changed until the walk ends.
                        charaGO[6].transform.position = new Vector3(charaGO[6].transform.position.x,
                            charaGO[6].transform.position.y - 0.08f, 0.0f);
                        // Phase map: phases 0 and 2 show frame 3, phase 1 shows 4, phases 3 and 5
                        // show 5, and phase 4 shows 6. Within each 30-frame loop, frames 3 and 5
                        // each show for 10 frames and frames 4 and 6 for 5.
                        switch (walkc % 30 / 5)
                        {
                            case 0:
                            case 2:
                                charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[3 + 0 * 7];
                                break;
                            case 1:
                                charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[4 + 0 * 7];
                                break;
                            case 3:
                            case 5:
                                charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[5 + 0 * 7];
                                break;
                            case 4:
                                charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[6 + 0 * 7];
                                break;
                        }
                        switch ((walkc + 3) % 30 / 5)
                        {
                            case 0:
                            case 2:
                                charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[3 + 1 * 7];
                                break;
                            case 1:
                                charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[4 + 1 * 7];
                                break;
                            case 3:
                            case 5:
                                charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[5 + 1 * 7];
                                break;
                            case 4:
                                charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[6 + 1 * 7];
                                break;
                        }
                        // Slot 2 uses % 18 / 3 instead: six 3-frame phases in an 18-frame loop. It
                        // uses the same phase map, so this figure steps faster than the others.
                        switch ((walkc + 6) % 18 / 3)
                        {
                            case 0:
                            case 2:
                                charaGO[4].GetComponent<SpriteRenderer>().sprite = chara_Chr[3 + 2 * 7];
                                break;
                            case 1:
                                charaGO[4].GetComponent<SpriteRenderer>().sprite = chara_Chr[4 + 2 * 7];
                                break;
                            case 3:
                            case 5:
                                charaGO[4].GetComponent<SpriteRenderer>().sprite = chara_Chr[5 + 2 * 7];
                                break;
                            case 4:
                                charaGO[4].GetComponent<SpriteRenderer>().sprite = chara_Chr[6 + 2 * 7];
                                break;
                        }
                        // Slot 3 uses a different phase map: phases 0 and 4 show frame 3, phases 1
                        // and 3 show 4, phase 2 shows 5, and phase 5 shows 6. Frames 3 and 4 each
                        // get 10 of every 30 frames.
                        switch ((walkc + 9) % 30 / 5)
                        {
                            case 0:
                            case 4:
                                charaGO[5].GetComponent<SpriteRenderer>().sprite = chara_Chr[3 + 3 * 7];
                                break;
                            case 1:
                            case 3:
                                charaGO[5].GetComponent<SpriteRenderer>().sprite = chara_Chr[4 + 3 * 7];
                                break;
                            case 2:
                                charaGO[5].GetComponent<SpriteRenderer>().sprite = chara_Chr[5 + 3 * 7];
                                break;
                            case 5:
                                charaGO[5].GetComponent<SpriteRenderer>().sprite = chara_Chr[6 + 3 * 7];
                                break;
                        }
                        // The walk ends on its 61st frame, when walkc has counted from -1 to 60.
                        // The figures have moved 61 × 0.03 = 1.83 units right, and the fifth
                        // figure 61 × 0.08 = 4.88 down. A sound effect plays at 0.375 × sevol
                        // before the sprites reset.
                        if (walkc >= 60)
                        {
                            soundM.sePlay(27, 0.375f * Title_ButtonCtrl.sevol);
                            for (i = 0; i < anil.Length; i++)
                            {
                                // All five anil slots, including charaGO[6], return to their idle
                                // sprite chara_Chr[i * 7]. The loop uses i rather than anil[i],
                                // which gives the same result here because anil is {0, 1, 2, 3,
                                // 4}.
                                charaGO[i + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[0 + i * 7];
                            }
                            walkc = 0;
                            talkf[0] = false;
                        }
                    }
                    // 門番歩行用
                    else if (scenen < 12)
                    {
                        // In scenes 10–11 only the lead moves, plus the partner if there is one,
                        // 0.03 right per frame; the third figure stays put. Both figures use the
                        // same walkc with no offset, so they step in sync, for 61 frames as in the
                        // walk demo.
                        walkc++;
                        charaGO[2].transform.position = new Vector3(charaGO[2].transform.position.x + 0.03f,
                            charaGO[2].transform.position.y, 0.0f);

                        // 歩行アリかナシか
                        switch (anil[0])
                        {
                            // The lead's gait depends on its row. Row 2 uses the fast 3-frame
                            // phases and row 3 the alternate phase map, matching what the walk
                            // demo gives rows 2 and 3; all other rows use the standard map. Frames
                            // come from chara_Chr[row * 7 + 3..6].
                            case 2:
                                switch (walkc % 18 / 3)
                                {
                                    case 0:
                                    case 2:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 3];
                                        break;
                                    case 1:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 4];
                                        break;
                                    case 3:
                                    case 5:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 5];
                                        break;
                                    case 4:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 6];
                                        break;
                                }
                                break;
                            // Row 3 uses the same phase map as the walk demo's fourth figure:
                            // phases 0 and 4 show frame 3, phases 1 and 3 show 4, phase 2 shows 5,
                            // and phase 5 shows 6.
                            case 3:
                                switch (walkc % 30 / 5)
                                {
                                    case 0:
                                    case 4:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 3];
                                        break;
                                    case 1:
                                    case 3:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 4];
                                        break;
                                    case 2:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 5];
                                        break;
                                    case 5:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 6];
                                        break;
                                }
                                break;
                            default:
                                switch (walkc % 30 / 5)
                                {
                                    case 0:
                                    case 2:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 3];
                                        break;
                                    case 1:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 4];
                                        break;
                                    case 3:
                                    case 5:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 5];
                                        break;
                                    case 4:
                                        charaGO[2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[0] * 7 + 6];
                                        break;
                                }
                                break;
                        }
                        // The partner is skipped entirely when its slot is -1. Otherwise it moves
                        // like the lead.
                        if (anil[1] >= 0)
                        {
                            charaGO[3].transform.position = new Vector3(charaGO[3].transform.position.x + 0.03f,
                                charaGO[3].transform.position.y, 0.0f);

                            // 歩行アリかナシか
                            switch (anil[1])
                            {
                                // Partner rows are lead rows plus 4, so rows 6 and 7 (mychara[1]
                                // of 2 and 3) get the fast and alternate gaits.
                                case 6:
                                    switch (walkc % 18 / 3)
                                    {
                                        case 0:
                                        case 2:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 3];
                                            break;
                                        case 1:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 4];
                                            break;
                                        case 3:
                                        case 5:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 5];
                                            break;
                                        case 4:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 6];
                                            break;
                                    }
                                    break;
                                case 7:
                                    switch (walkc % 30 / 5)
                                    {
                                        case 0:
                                        case 4:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 3];
                                            break;
                                        case 1:
                                        case 3:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 4];
                                            break;
                                        case 2:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 5];
                                            break;
                                        case 5:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 6];
                                            break;
                                    }
                                    break;
                                default:
                                    switch (walkc % 30 / 5)
                                    {
                                        case 0:
                                        case 2:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 3];
                                            break;
                                        case 1:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 4];
                                            break;
                                        case 3:
                                        case 5:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 5];
                                            break;
                                        case 4:
                                            charaGO[3].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[1] * 7 + 6];
                                            break;
                                    }
                                    break;
                            }
                        }
                        // After 61 frames every slot that is not -1, including the third figure
                        // (row 8, chara_Chr[56]), returns to its idle sprite chara_Chr[row * 7].
                        // Unlike the walk demo, no sound effect plays here. Clearing talkf[0] lets
                        // the first line be issued in the same frame.
                        if (walkc >= 60)
                        {
                            for (i = 0; i < anil.Length; i++)
                            {
                                if (anil[i] >= 0) {
                                    charaGO[i + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[i] * 7 + 0];
                                }
                            }
                            walkc = 0;
                            talkf[0] = false;
                        }
                    }
                    // イベント演出用
                    else if (scenen < 22)
                    {
                        // 門番演出のみ
                        if (scenen == 15 && anil[0] == 2)
                        {
                            // In scenes 12–21 movement happens only in the scene-15, lead-row-2
                            // case set up in Start. charaGO[4] slides 0.03 left per frame; after
                            // 61 frames it has moved 1.83, slightly more than its 1.80 offset. The
                            // sprites stay at the idle frames set in Start during this slide.
                            walkc++;
                            charaGO[4].transform.position = new Vector3(charaGO[4].transform.position.x - 0.03f,
                                charaGO[4].transform.position.y, 0.0f);
                            if (walkc >= 60)
                            {
                                walkc = 0;
                                talkf[0] = false;
                            }
                        }
                    }
                    else if (scenen == 23)
                    {
                        // Scene 23's photo sequence runs once talkn is 2. walkc starts from -1, so
                        // its first increment here gives 0, and each later frame adds 1.
                        if (talkn == 2)
                        {
                            walkc++;
                            if (60 <= walkc && walkc <= 180)
                            {
                                // The BGM fades linearly over walkc 60–180. The volume is (180 -
                                // walkc) / 120 × 0.25 × bgmvol: full at 60, half at 120 and 0 at
                                // 180.
                                soundM.bgmVolC((120 - walkc + 60) / 120.0f * 0.25f * Title_ButtonCtrl.bgmvol);
                            }
                            // At walkc 60 a sound effect plays and both the frame and flash
                            // renderers are switched on.
                            if (walkc == 60)
                            {
                                soundM.sePlay(57, 0.375f * Title_ButtonCtrl.sevol);
                                charaGO[1].GetComponent<SpriteRenderer>().enabled = true;
                                charaGO[2].GetComponent<SpriteRenderer>().enabled = true;
                            }
                            // Three frames later (walkc 63) the flash is hidden again; the frame
                            // stays visible.
                            if (walkc == 63)
                            {
                                charaGO[2].GetComponent<SpriteRenderer>().enabled = false;
                            }
                            // At walkc 180 scene 23 sets enddemof[21] and loads staff_0 directly,
                            // without a fade-out and without passing through the scenelf branch.
                            // SoundManager is marked DontDestroyOnLoad before bgmStop, so that
                            // object survives the load.
                            if (walkc >= 180)
                            {
                                Game_WarpJudge.enddemof[21] = true;
                                // BGM引き継ぎ
                                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                                soundM.bgmStop();
                                SceneManager.LoadScene("staff_0");
                            }
                        }
                    }
                    // ラスボス演出用
                    else
                    {
                        // Scenes 22 and 24 reach this branch, but only scene 24 ever sets
                        // talkf[0], at talkn 19. charaGO[4] then rises 0.08 per frame with
                        // chara_Chr[54] for 61 frames, 4.88 units in all.
                        if (talkn == 19)
                        {
                            walkc++;
                            charaGO[4].transform.position = new Vector3(charaGO[4].transform.position.x,
                                charaGO[4].transform.position.y + 0.08f, 0.0f);
                            // The sprite is set on every frame of the rise. The face animation
                            // does not run while talkf[0] is true, so nothing overwrites it.
                            charaGO[4].GetComponent<SpriteRenderer>().sprite = chara_Chr[54];
                            if (walkc >= 60)
                            {
                                // Clearing talkf[0] lets the dialogue block in this same frame
                                // reach case 19, which sets enddemof[22] and starts the fade-out.
                                walkc = 0;
                                talkf[0] = false;
                            }
                        }
                    }
                }
                // 立ち絵の目の瞬き、口のパクパク制御
                else if (scenen < 12)
                {
                    // Face animation for scenes 0–11 at stride 7. It runs on every frame without
                    // movement, including while a line waits for a key press. Each slot's timers
                    // tick even when its row is -1; only the sprite change is skipped.
                    for (i = 0; i < anil.Length; i++)
                    {
                        eyec[i]--;
                        if (eyec[i] < 0)
                        {
                            // The reset range of 180–299 spaces later blinks 3 to 5 seconds apart
                            // at 60 frames per second. Only the first interval from Start can be
                            // as short as 15 frames.
                            eyec[i] = Random.Range(180, 300);
                        }
                        mouthc[i]--;
                        if (mouthc[i] < 0)
                        {
                            mouthc[i] = 20;
                        }

                        // Priority for each slot: the speaker shows its mouth frame +2 while its
                        // timer is 10–20 (11 of every 21 frames). A non-speaker shows the blink
                        // frame +1 while its eye timer is 0–2. Everyone else shows idle +0. The
                        // speaker's blink is suppressed. talkchara values of -1 or 5 match no
                        // slot, so no mouth moves.
                        if (anil[i] >= 0)
                        {
                            // 話者ならパクパク
                            if (i == talkchara && mouthc[i] >= 10)
                            {
                                charaGO[i + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[i] * 7 + 2];
                            }
                            // 瞬きする
                            else if (i != talkchara && eyec[i] < 3)
                            {
                                charaGO[i + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[i] * 7 + 1];
                            }
                            // 目をあける、口をとじる
                            else
                            {
                                charaGO[i + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[i] * 7 + 0];
                            }
                        }
                    }
                }
                // 会話シーン用
                else if (scenen != 23) 
                {
                    // The same logic for scenes 12–22 and 24, but at stride 3: row r uses
                    // chara_Chr[r*3 + 0..2]. In scene 24, for example, the third slot (row 17)
                    // alternates between chara_Chr[51] and chara_Chr[53] while it speaks.
                    for (i = 0; i < anil.Length; i++)
                    {
                        eyec[i]--;
                        if (eyec[i] < 0)
                        {
                            eyec[i] = Random.Range(180, 300);
                        }
                        mouthc[i]--;
                        if (mouthc[i] < 0)
                        {
                            mouthc[i] = 20;
                        }

                        if (anil[i] >= 0)
                        {
                            // 話者ならパクパク
                            if (i == talkchara && mouthc[i] >= 10)
                            {
                                // Frame +2 at stride 3 is the mouth frame, so row 2's mouth frame
                                // is chara_Chr[8] here, while the same row at stride 7 would use
                                // chara_Chr[16].
                                charaGO[i + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[i] * 3 + 2];
                            }
                            // 瞬きする
                            else if (i != talkchara && eyec[i] < 3)
                            {
                                charaGO[i + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[i] * 3 + 1];
                            }
                            // 目をあける、口をとじる
                            else
                            {
                                charaGO[i + 2].GetComponent<SpriteRenderer>().sprite = chara_Chr[anil[i] * 3 + 0];
                            }
                        }
                    }
                }

                // 会話
                if (!talkf[0] && !talkf[1])
                {
                    // 各ステージ
                    switch (scenen)
                    {
                        // -------------------------- デモゾーン --------------------------
                        case 0:
                            // The dialogue block is entered only when there is no movement and no
                            // pending line. Each talkn case sets talkchara, the slot whose mouth
                            // animates, and passes a name and text to storydCT.StartCT. After the
                            // switch, talkf[1] marks the line as pending and Update returns, so at
                            // most one line is issued per key press.
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "おっと待ちなよ！", true);
                                    break;
                                case 1:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "？！", true);
                                    break;
                                case 2:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "この先は荒木団が待ち構えているぜ。", true);
                                    break;
                                case 3:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "通してくれ！\nオレ達、その荒木団に用があるんだ！", true);
                                    break;
                                case 4:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "というか、荒木団ってなにもん？", true);
                                    break;
                                case 5:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "奴らは罪のない者を痛め付け、\n各地を支配する、悪い組織だ。", true);
                                    break;
                                case 6:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "今まで奴らの力に勝てた奴はいねえ。 諦めな。", true);
                                    break;
                                case 7:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "いかんっ！！ オレは故郷をメチャクチャにされた\n復讐をせねばいけない！", true);
                                    break;
                                case 8:
                                    talkchara = 2;
                                    storydCT.StartCT("サカエ", "ワタシもテツナリ様の基地を取り返さなければ！\n荒木団の本拠地はどこにあるのさ？", true);
                                    break;
                                case 9:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "しょうがねえなぁ。 この先の「鬼の看板」をたどって\nいけば奴らのアジトに着くはずだ。", true);
                                    break;
                                case 10:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "そうか！ありがとよ！", true);
                                    break;
                                case 11:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "道中に「？マークのブロック」を置いておくから、\n見つけたら攻撃してみな。", true);
                                    break;
                                case 12:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "儂からのヒントを聞けるぜ。", true);
                                    break;
                                case 13:
                                    talkchara = 3;
                                    storydCT.StartCT("ミヤ", "あら、ヒントもくれるんだ、色々とありがとう。", true);
                                    break;
                                case 14:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "いいさいいさ。 奴らには用心していけよ！", true);
                                    break;
                                case 15:
                                    // Closing step of a script. It sets this scene's flag in
                                    // Game_WarpJudge.enddemof (for scenes 0–9 the index equals
                                    // scenen), starts FadeChange's fade-out, and raises scenelf.
                                    // talkf[1] is still set after the switch, so the key handler
                                    // stays blocked while the fade runs.
                                    Game_WarpJudge.enddemof[0] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        // Scenes 1–8 follow the same pattern with their own lengths. The closing
                        // talkn is one past the last spoken line: 5 for scenes 1, 2 and 4, 6 for
                        // scenes 3, 5, 7 and 8, and 8 for scene 6.
                        case 1:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "よっ、また会ったな。\nしかし精鋭部隊の一人を倒すとはイカすじゃねえか！", true);
                                    break;
                                case 1:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "へっ、あんな奴一ひねりだぜ！", true);
                                    break;
                                case 2:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "流石だな！ この先は水中や水面が多い海岸だが、\n今のおまえ達なら楽勝ってとこだろ？", true);
                                    break;
                                case 3:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "おうよっ！", true);
                                    break;
                                case 4:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "よく言った！ もし自信がなくなったら、1-5で\n練習するといいぜ。 あばよっ、妹分達！！", true);
                                    break;
                                case 5:
                                    Game_WarpJudge.enddemof[1] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 2:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "よっ、また会ったな。\nさっきの拠点などチョロいって感じだろ？", true);
                                    break;
                                case 1:
                                    talkchara = 2;
                                    storydCT.StartCT("サカエ", "うん。\n次もこのいきおいで攻略したいね。", true);
                                    break;
                                case 2:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "この先にあるのは見渡す限りの砂漠。\n敵の攻撃もはげしくなってくるぞ。", true);
                                    break;
                                case 3:
                                    talkchara = 3;
                                    storydCT.StartCT("ミヤ", "なるほど。\n攻撃を受けて剣のレベルが下がったら困るわね。", true);
                                    break;
                                case 4:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "カッパを着ておけばレベルは下がらねえから、\n不安なら買っておきな。 そんじゃ、また今度！", true);
                                    break;
                                case 5:
                                    Game_WarpJudge.enddemof[2] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 3:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "よっ、また会ったな。\nおまえら、ちゃんと休憩してるかい？", true);
                                    break;
                                case 1:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "アタシらは休みたいけど、姉貴が\n「置いてくぞ」っておどすもんだから…。", true);
                                    break;
                                case 2:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "そいつは災難だな。 ここから荒涼とした山岳だ。", true);
                                    break;
                                case 3:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "足場の悪い所を渡るのは、\nなかなかのプレッシャーがかかるぞ。", true);
                                    break;
                                case 4:
                                    talkchara = 3;
                                    storydCT.StartCT("ミヤ", "難所を抜けたら、きちんとセーブしておくわね。", true);
                                    break;
                                case 5:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "そうだ、「大蛇兄貴」に会ったら乗せてもらって、\n奈落を渡るといい。 そんじゃ、また今度！", true);
                                    break;
                                case 6:
                                    Game_WarpJudge.enddemof[3] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 4:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "よっ、また会ったな。\nしかし何度も先回りするのは疲れるなぁ…。", true);
                                    break;
                                case 1:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "いつもいつもすまねえな。\nしかし冷えるなぁ、ここは。", true);
                                    break;
                                case 2:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "お次は一面白銀に染まった氷雪原だ。\n氷が張っていてツルツルと滑るぞ。", true);
                                    break;
                                case 3:
                                    talkchara = 2;
                                    storydCT.StartCT("サカエ", "うーん、涼しいのは好きだが、\nツルツルするのは嫌いだな…。", true);
                                    break;
                                case 4:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "まあ、何とかやってくれよ。 荒木団にここまで\n立ち向かえるのは、おまえ達だけだからさ！", true);
                                    break;
                                case 5:
                                    Game_WarpJudge.enddemof[4] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 5:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "よっ、また会ったな。\nここまで来たら、あと一息だ。", true);
                                    break;
                                case 1:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "ああ。しかしここ、ずいぶんと不気味だな…。", true);
                                    break;
                                case 2:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "それだけに、敵の本拠地に近づいたって訳さ。", true);
                                    break;
                                case 3:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "この荒野には精鋭部隊のリーダー格がいて、\n本拠地を守っているぞ。", true);
                                    break;
                                case 4:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "リーダー格だと？！ よし、オレ達がひねりつぶす！", true);
                                    break;
                                case 5:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "よく言ったぞソラ！ それでこそ主人公だ！\n頑張れ！！", true);
                                    break;
                                case 6:
                                    Game_WarpJudge.enddemof[5] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 6:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "さあ、クライマックスだぞ。", true);
                                    break;
                                case 1:
                                    talkchara = 2;
                                    storydCT.StartCT("サカエ", "ここの屋上で…、大ボスが待っているのか…。", true);
                                    break;
                                case 2:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "ちょっと…、怖いかも…。", true);
                                    break;
                                case 3:
                                    talkchara = 3;
                                    storydCT.StartCT("ミヤ", "ミヤ達、勝てるかな…。", true);
                                    break;
                                case 4:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "後には退けない、荒木団のボスを泣かすまではな！", true);
                                    break;
                                case 5:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "頼むぞ、おまえら。 儂には何もできねえ、\n頼りになるのはおまえ達だけだ！", true);
                                    break;
                                case 6:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "どうか気をつけて…、そして絶対負けるな！！", true);
                                    break;
                                case 7:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "よし、思う存分あばれてやるぜ！", true);
                                    break;
                                case 8:
                                    Game_WarpJudge.enddemof[6] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 7:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "おお、ついに隠しゾーンを発見したか！", true);
                                    break;
                                case 1:
                                    talkchara = 3;
                                    storydCT.StartCT("ミヤ", "隠し？ どういうことかしら？", true);
                                    break;
                                case 2:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "草原の裏道からしか行けねえ密林さ。\n正規ルートより手ごわいが、近道になるぞ。", true);
                                    break;
                                case 3:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "さらにっ！ 珍しいアイテムがあるってうわさだ！", true);
                                    break;
                                case 4:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "そうか！ありがとよ！", true);
                                    break;
                                case 5:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "そうそう、緑色の沼に落ちたら助からんから、\n気を付けなよ。", true);
                                    break;
                                case 6:
                                    Game_WarpJudge.enddemof[7] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 8:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "おお、ついに隠しゾーンを発見したか！", true);
                                    break;
                                case 1:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "隠し？ それって一体何？", true);
                                    break;
                                case 2:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "砂漠の裏道からしか行けねえ天空さ。\n一筋縄ではいかねえが、近道になるぞ。", true);
                                    break;
                                case 3:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "そしてっ！ 強力なアイテムの気配もするぜ！", true);
                                    break;
                                case 4:
                                    talkchara = 2;
                                    storydCT.StartCT("サカエ", "へー。 そのアイテム、ワタシ達がいただくとするか。", true);
                                    break;
                                case 5:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "それとここ、とにかく足場が不安定だから、\n落っこちないようにな。", true);
                                    break;
                                case 6:
                                    Game_WarpJudge.enddemof[8] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 9:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "ようおまえら！ まずはおめでとう！！\nヨネトシの奴を倒したんだってな！！", true);
                                    break;
                                case 1:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "おうっ！\n壊された故郷はみんなの手で復興したし。", true);
                                    break;
                                case 2:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "各地の独立も叶ったし。", true);
                                    break;
                                case 3:
                                    talkchara = 2;
                                    storydCT.StartCT("サカエ", "テツ様の基地も取り戻したし。", true);
                                    break;
                                case 4:
                                    talkchara = 3;
                                    storydCT.StartCT("ミヤ", "ヨネさんも悪い事をやめるみたいだし。", true);
                                    break;
                                case 5:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "これで言うこと無しだな！", true);
                                    break;
                                case 6:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "…と、思うだろぉ？", true);
                                    break;
                                case 7:
                                    // 5 is past the last slot index (anil has indices 0–4 in scene
                                    // 9), so during this group line no mouth moves and all five
                                    // figures may blink.
                                    talkchara = 5;
                                    storydCT.StartCT("ソラ・リン・サカエ・ミヤ", "？！", true);
                                    break;
                                case 8:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "ここは選ばれし者のみがたどり着ける亜空間。\n数え切れるほどの戦士が入り、残らず散っていった。", true);
                                    break;
                                case 9:
                                    talkchara = 2;
                                    storydCT.StartCT("サカエ", "そんなに危ない所？！", true);
                                    break;
                                case 10:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "ああそうさ。 ステージに入るためには、\n各地の「黄金モナー像」を全て回収する必要がある。", true);
                                    break;
                                case 11:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "モナー像を集める事が先決って訳さ。", true);
                                    break;
                                case 12:
                                    talkchara = 3;
                                    storydCT.StartCT("ミヤ", "うっ…、本当に厳しい道なのね…。", true);
                                    break;
                                case 13:
                                    talkchara = 4;
                                    storydCT.StartCT("謎の男", "ここを抜ける事が出来れば真の剣士だ。\nぜひ、ぜひ、ぜひ、突破しておくれ！！", true);
                                    break;
                                case 14:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "あ、危ないからやめと…。", true);
                                    break;
                                case 15:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "せっかく来たんだ、必ず突破してやるぜ！！", true);
                                    break;
                                case 16:
                                    talkchara = 5;
                                    storydCT.StartCT("リン・サカエ・ミヤ", "(結局そうなるのか…。)", true);
                                    break;
                                case 17:
                                    Game_WarpJudge.enddemof[9] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        // --------------------------- 亜空間 --------------------------
                        case 10:
                        case 11:
                            if (talkn < 4 || anil[1] == -1)
                            {
                                // Uses the lead's row 0–3 directly as the script number.
                                dt = anil[0];
                            }
                            else 
                            {
                                // Partner rows are stored as mychara[1] + 4, so subtracting 4
                                // recovers 0–3; row 6, for example, selects script 2.
                                dt = anil[1] - 4;
                            }
                            switch (dt)
                            {
                                case 0:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "オマエが、ソラさんかい。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ソラ", "ああ。 近頃うわさのソラ様とは、オレの事だぜ。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "弟分達から聞いたぜ、\n故郷のために荒木団を追っているそうじゃないか！", true);
                                            break;
                                        case 3:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "オレ達も、荒木団にはかなり悩まされてるんだよ。", true);
                                            break;
                                        case 4:
                                            storydCT.StartCT("ソラ", "なるほどな。 ところで、この穴を越えたいんだが、\nオマエさん、送ってくれないか？", true);
                                            break;
                                        case 5:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "お安いご用！ さぁ、オレの頭に乗った！", true);
                                            break;
                                        case 6:
                                            // All four scripts, in both scene 10 and scene 11, set
                                            // the same completion flag, enddemof[10].
                                            Game_WarpJudge.enddemof[10] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "オマエが、リンさんかい。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("リン", "いかにも、アタシがリンだけど？", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "弟分達から聞いたぜ、\n荒木団から各地を救っているんだってな！", true);
                                            break;
                                        case 3:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "オレ達も、荒木団にはかなり悩まされてるんだよ。", true);
                                            break;
                                        case 4:
                                            storydCT.StartCT("リン", "そうなんだー。 そこで、\nこの穴の先に運んでほしいんだけど、いいかな？", true);
                                            break;
                                        case 5:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "よし来た！ さぁ、オレの頭に乗った！", true);
                                            break;
                                        case 6:
                                            Game_WarpJudge.enddemof[10] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "オマエが、サカエさんかい。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("サカエ", "あっ、ワタシの事知ってたの。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "弟分達から聞いたぜ、\n荒木団に奪われたテツさんの基地を取り返しているとか！", true);
                                            break;
                                        case 3:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "オレ達も、荒木団にはかなり悩まされてるんだよ。", true);
                                            break;
                                        case 4:
                                            storydCT.StartCT("サカエ", "ならキミ達のためにも、頑張らないとね。\nこの穴を越えなければな…。", true);
                                            break;
                                        case 5:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "それなら、オレが乗せていってやる！", true);
                                            break;
                                        case 6:
                                            Game_WarpJudge.enddemof[10] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "オマエが、ミヤさんかい。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ミヤ", "うん。 ミヤよ。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "荒木団を正すために戦っているんだろう？\n弟分達の話によるとさ！", true);
                                            break;
                                        case 3:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "オレ達も、荒木団にはかなり悩まされてるんだよ。", true);
                                            break;
                                        case 4:
                                            storydCT.StartCT("ミヤ", "この穴の向こう側に行くには、どうすればいいかしら？", true);
                                            break;
                                        case 5:
                                            talkchara = 2;
                                            storydCT.StartCT("大蛇兄貴", "それなら、オレが乗せていってやる！", true);
                                            break;
                                        case 6:
                                            Game_WarpJudge.enddemof[10] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                            }
                            if (talkn == 4)
                            {
                                if (anil[1] == -1)
                                {
                                    talkchara = 0;
                                }
                                else
                                {
                                    talkchara = 1;
                                }
                            }
                            break;
                        // -------------------------- 門番戦 --------------------------
                        case 12:
                            // Scenes 12–17, 19 and 20 branch on the lead's row anil[0] (0–3), and
                            // speech alternates between slot 2 and slot 0. The closing case sets
                            // enddemof[scenen - 1]: scene 12 sets 11, scene 17 sets 16, and scene
                            // 20 sets 19.
                            switch (anil[0])
                            {
                                case 0:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("モトユキ", "来たな、ソラ！ オメっちには負けないぜ。\nどこからでもかかって来い！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ソラ", "荒木団の一員だな？！ そこにいやがれ、\n今すぐコッパミジンにしてやる！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("モトユキ", "やるか？ ケンカ買ったな？\n容赦はしないぞ、いくぞ！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[11] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("モトユキ", "来たな、リン！ オメっちには負けないぜ。\nどこからでもかかって来い！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("リン", "荒木団の一人？！\nどうしてこの草原を制圧してるわけ？", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("モトユキ", "そんな事知らん！ オレっちは上から受けた指令を\nこなしただけだ。 早く来ないか！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[11] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("モトユキ", "来たな、サカエ！ オメっちには負けないぜ。\nどこからでもかかって来い！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("サカエ", "荒木団…。 申し訳無いが消えてもらうよ。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("モトユキ", "へっ、ブーメランのサビにしてくれるぞ！\n覚悟しなっ！！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[11] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("モトユキ", "来たな、ミヤ！ オメっちには負けないぜ。\nどこからでもかかって来い！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ミヤ", "ミヤはアナタとケンカしたくないわ。\n穏やかに話し合いましょうよ。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("モトユキ", "問答無用！ オレっちはオメっちと戦りたくて\n仕方ないんだ。 こっちからいくぞ！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[11] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        case 13:
                            switch (anil[0])
                            {
                                case 0:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ナオ", "ナオ、出陣！ 光をまとって敵を討つなり！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ソラ", "光だかユカリだか知らないが、ドンと来やがれ！！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ナオ", "御主、なかなかの戦意であるな。\nいざ、真っ向勝負！！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[12] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ナオ", "ナオ、出陣！ 光をまとって敵を討つなり！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("リン", "敵…？ アタシが悪者？！ ケケケ…\nここの支配を…、ジャマしてやるゾー。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ナオ", "敵は拙者を狙っている…。\nそびえる山のごとく、受けて立つ！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[12] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ナオ", "ナオ、出陣！ 光をまとって敵を討つなり！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("サカエ", "熱いねぇ、いいねぇ。\nいずれはその熱さを、正しく扱ってほしい。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ナオ", "真っ赤な炎のごとく、攻めこむなり！\nいざっ！！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[12] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ナオ", "ナオ、出陣！ 光をまとって敵を討つなり！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ミヤ", "戦いをされて困るのは普通の人なのよ。\n人々のためにも戦いをやめようよ。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ナオ", "武士に二言なし！ 御主を討つ！\nいざっ！！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[12] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        case 14:
                            switch (anil[0])
                            {
                                case 0:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("アキオ", "よっ、剣士の姐ちゃん。\n弾丸いっぺえ準備して待ってただ！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ソラ", "オマエさん、いいガタイしてんじゃん！！\nオレが勝ったら荷物持ち係、やれ！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("アキオ", "えぇぇ！？\nおめえ、ちょっと、待ってくれだ！！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[13] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("アキオ", "おぉぉ、おめえは、リンじゃねえか！\nおめえも荒木団にへえりに来たか？", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("リン", "あのさぁアキ。 2人でさんざんバカしたけどさ、\n今度のはやりすぎじゃない？", true);
                                            break;
                                        case 2:
                                            talkchara = 0;
                                            storydCT.StartCT("リン", "これ以上まずいことしない方がいいよ。", true);
                                            break;
                                        case 3:
                                            talkchara = 2;
                                            storydCT.StartCT("アキオ", "いつん間におめえ、説教する身分になっただ！\n口で言うくれえなら、おらと勝負だ！", true);
                                            break;
                                        // This script has one extra line, so its closing step sits
                                        // at talkn 4 instead of 3.
                                        case 4:
                                            Game_WarpJudge.enddemof[13] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("アキオ", "よっ、剣士の姐ちゃん。\n弾丸いっぺえ準備して待ってただ！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("サカエ", "…ワタシはテツナリ様の助手のサカエ様だぞ。\n気安く姐ちゃんとか呼ぶな！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("アキオ", "おめえの気合え、見せてみろぉ！\n姐ちゃんよぉ！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[13] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("アキオ", "よっ、剣士の姐ちゃん。\n弾丸いっぺえ準備して待ってただ！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ミヤ", "あわわゎゎ…、弾丸なんていらないよ…。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("アキオ", "いらねえ言われて、やんねえ奴があっかよ。\nその口ん中に詰め込んでやっぞ、おめえー。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[13] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        case 15:
                            switch (anil[0])
                            {
                                case 0:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("マリ", "フッ、遅かったね。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ソラ", "オレ、ベテランだから色々と時間かかるんだよ。\n青二才のテメエには分かんねえかな？クカカカッ！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("マリ", "さっさと黙らせて、モナアド3の続きするか。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[14] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("マリ", "フッ、遅かったね。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("リン", "細かい事言わない！！\nだーいたいこの位でいいの！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("マリ", "あ゛ー、だるい。 至急始末しよう。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[14] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("マリ", "フッ、早いじゃん。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("サカエ", "たしかにスピードにかけては、\n四姉妹の中で一番だけど…。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("マリ", "ウチより先に来るとか生意気。 シバく。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[14] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("マリ", "フッ、遅かったね。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ミヤ", "ミヤを待ってたのね！\nささ、改心しましょ！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("マリ", "バカに構うのもムダ…。 消すか。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[14] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        case 16:
                            switch (anil[0])
                            {
                                case 0:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ツトム", "あぁぁぁ…、何てみにくさだ…。\n小生の手で消してしまわねば…。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ソラ", "その美しい顔に切り傷でも付けてやろうか？\nオイッ！！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ツトム", "見事な怒鳴り声だ…。\n今度は、素敵なダンマツマを聞かせておくれよ。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[15] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ツトム", "あぁぁぁ…、何てみにくさだ…。\n小生の手で消してしまわねば…。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("リン", "見てくれはこうでも、心はニシキだよ！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ツトム", "せめて散り際は、大花火のごとく\n美しく散ってくれ。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[15] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ツトム", "あぁぁぁ…、何てみにくさだ…。\n小生の手で消してしまわねば…。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("サカエ", "…ごめん、手加減はできない。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ツトム", "フフフッ、2ケタも斬らぬうちに終わるだろう…。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[15] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ツトム", "はっ…、何て美しい…！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ミヤ", "ほめてくれるのはうれしいけど…。\nお願い…話を…、ミヤの話を聞いて！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ツトム", "ハートが燃え尽きるような、\n素晴らしい勝負になりそうだな。", true);
                                            break;
                                        case 3:
                                            talkchara = 0;
                                            storydCT.StartCT("ミヤ", "トホホ…、ダメだ…。", true);
                                            break;
                                        // This script has four lines with the lead speaking twice,
                                        // so its closing step moves to talkn 4.
                                        case 4:
                                            Game_WarpJudge.enddemof[15] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        case 17:
                            switch (anil[0])
                            {
                                case 0:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ケイコ", "おや、いらしていましたか。 誠に申し上げ難いのですが、\nあなたにはお消えになって頂きたく存じます。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ソラ", "テメエが消えろ、その方が合理的だ。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ケイコ", "ほう、わたくしとお戦いになるのですか。\nそれでは、全力を尽くさせて頂きます。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[16] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ケイコ", "おや、いらしていましたか。 誠に申し上げ難いのですが、\nあなたにはお消えになって頂きたく存じます。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("リン", "ずいぶんおカタいねー。\n敵であるアタシに対してさぁ。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ケイコ", "恐れ入ります。\nではこれより、隊員の仇を討たせて頂きます。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[16] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ケイコ", "おや、いらしていましたか。 誠に申し上げ難いのですが、\nあなたにはお消えになって頂きたく存じます。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("サカエ", "キミがリーダー…か…。\n痛いけどガマンしてほしい。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ケイコ", "わたくしも使命がございます故、退く訳にはいきません。\nご覚悟を。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[16] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ケイコ", "おや、いらしていましたか。 誠に申し上げ難いのですが、\nあなたにはお消えになって頂きたく存じます。", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ミヤ", "改心して…、くれるかしら…ね？", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ケイコ", "改心致す事は…、出来ません。\n申し訳ございません。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[16] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        // ------------------------- ラスボス戦 -------------------------
                        case 18:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 2;
                                    storydCT.StartCT("ヨネトシ", "ようこそ、荒木団アジトの屋上へ。 我が、荒木団総帥 兼\n闇の空手家、荒木ヨネトシだ。", true);
                                    break;
                                case 1:
                                    talkchara = 2;
                                    storydCT.StartCT("ヨネトシ", "各地域のわが精鋭部隊を倒し、\nここまで来るとは、大したものだ。", true);
                                    break;
                                case 2:
                                    talkchara = 2;
                                    storydCT.StartCT("ヨネトシ", "だが、うぬの戦いもこれで終わる。 総帥自らの手で\n倒される事を光栄に思うのだな。", true);
                                    break;
                                case 3:
                                    talkchara = 0;
                                    switch (anil[0])
                                    {
                                        case 0:
                                            storydCT.StartCT("ソラ", "ラスボスめ！ オレ様の堪忍袋を切っちまった\nお返しに、テメエの体も真っ二つにしてやる！！", true);
                                            break;
                                        case 1:
                                            storydCT.StartCT("リン", "こっちこそ、剣のコーティングのにおいが\n染み付くまで突き上げるから、覚悟しときなよ！", true);
                                            break;
                                        case 2:
                                            storydCT.StartCT("サカエ", "ククッ、ワタシ達を敵に回した事を後悔するといい。\nいよいよラスト…。 クールに決めるとしよう！", true);
                                            break;
                                        case 3:
                                            storydCT.StartCT("ミヤ", "ぎせいになったロボット達のためにも、ミヤは\n負けない。 本気でいかせてもらうわよ！", true);
                                            break;
                                    }
                                    break;
                                case 4:
                                    if (anil[0] + 4 == anil[1] || anil[1] == -1)
                                    {
                                        Game_WarpJudge.enddemof[17] = true;
                                        FadeChange.isFadeOut = true;
                                        scenelf = true;
                                    }
                                    else 
                                    {
                                        // Slot 1 speaks here, so the partner's mouth animates with
                                        // its stride-3 frames.
                                        talkchara = 1;
                                        switch (anil[1])
                                        {
                                            case 4:
                                                storydCT.StartCT("ソラ", "ラスボスめ！ オレ様の堪忍袋を切っちまった\nお返しに、テメエの体も真っ二つにしてやる！！", true);
                                                break;
                                            case 5:
                                                storydCT.StartCT("リン", "こっちこそ、剣のコーティングのにおいが\n染み付くまで突き上げるから、覚悟しときなよ！", true);
                                                break;
                                            case 6:
                                                storydCT.StartCT("サカエ", "ククッ、ワタシ達を敵に回した事を後悔するといい。\nいよいよラスト…。 クールに決めるとしよう！", true);
                                                break;
                                            case 7:
                                                storydCT.StartCT("ミヤ", "ぎせいになったロボット達のためにも、ミヤは\n負けない。 本気でいかせてもらうわよ！", true);
                                                break;
                                        }
                                    }
                                    break;
                                case 5:
                                    Game_WarpJudge.enddemof[17] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        case 19:
                            switch (anil[0])
                            {
                                case 0:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("シゲル", "こげんチビスケが、何しよるとね！\nケガせんうち、出てきんさい！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ソラ", "うわデカッ！ まさか、そのデカい体で\nタックルとか…、しないよな…。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("シゲル", "おぉ、そげんして欲しかと？ よか！！\nワシの巨体で、押しつぶしちゃるたい！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[18] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("シゲル", "こげんチビスケが、何しよるとね！\nケガせんうち、出てきんさい！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("リン", "んー、大声で怒鳴られるのは姉貴で\n慣れてるんだよねー。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("シゲル", "鉄球ぶつけられたっちゃ、同じ事言えると？！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[18] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("シゲル", "こげんチビスケが、何しよるとね！\nケガせんうち、出てきんさい！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("サカエ", "…言ったな、一番言ってはならない4文字を。\nもう情けはかけないぞ。 勝負だ！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("シゲル", "せからしか！！\nチビスケめ、ペタンコにしちゃるばい！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[18] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("シゲル", "こげんチビスケが、何しよるとね！\nケガせんうち、出てきんさい！", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ミヤ", "もうやめて…。\nアナタの居場所はここじゃないわ。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("シゲル", "ワシのボスはヨネさんだけやけん、\nキサンの言う事、聞ききらんたい。", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[18] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        case 20:
                            switch (anil[0])
                            {
                                case 0:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ロンジロウ", "よう、何しに来たんだい？ まさかそんな棒切れで\nボクちゃんを倒そうとでも？", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ソラ", "「そ・ん・な・ぼ・う・き・れ」だとぉ！！\nオレの剣を！", true);
                                            break;
                                        case 2:
                                            talkchara = 0;
                                            storydCT.StartCT("ソラ", "アッタマ来たから、そのベロ千切ってやるぞ！", true);
                                            break;
                                        case 3:
                                            talkchara = 2;
                                            storydCT.StartCT("ロンジロウ", "かーｗｗ怒った怒ったｗｗｗｗ\nオケィ、怒りのテッツイ、下してみな！", true);
                                            break;
                                        case 4:
                                            Game_WarpJudge.enddemof[19] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 1:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ロンジロウ", "よう、何しに来たんだい？ まさかそんな棒切れで\nボクちゃんを倒そうとでも？", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("リン", "あー、もしかしたら、アタシ\n素手でも勝てるかもｗ", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ロンジロウ", "オイッ！ボクちゃんをあおるんじゃねえよ！\nアッタマ来た！ 泣いて謝っても、許さんかんな！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[19] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ロンジロウ", "よう、何しに来たんだい？ まさかそんな棒切れで\nボクちゃんを倒そうとでも？", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("サカエ", "そんな棒切れで、\nオマエのくさった根性を叩き直す。", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ロンジロウ", "叩き直す？！ボクちゃんの根性を？", true);
                                            break;
                                        case 3:
                                            talkchara = 2;
                                            storydCT.StartCT("ロンジロウ", "それネタかよｗｗｗｗｗｗｗｗｗｗ\nネタにしちゃ寒すぎだろ常考ｗｗｗｗｗｗｗ", true);
                                            break;
                                        case 4:
                                            Game_WarpJudge.enddemof[19] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                                case 3:
                                    switch (talkn)
                                    {
                                        case 0:
                                            talkchara = 2;
                                            storydCT.StartCT("ロンジロウ", "よう、何しに来たんだい？ まさかそんな棒切れで\nボクちゃんを倒そうとでも？", true);
                                            break;
                                        case 1:
                                            talkchara = 0;
                                            storydCT.StartCT("ミヤ", "そんな事したくないわ！\n戦わずに済む手段を考えようよ！", true);
                                            break;
                                        case 2:
                                            talkchara = 2;
                                            storydCT.StartCT("ロンジロウ", "うはｗｗｗｗｗｗｗｗおまｗｗマジかよｗｗ\nネタって言っても、遅いかんな！", true);
                                            break;
                                        case 3:
                                            Game_WarpJudge.enddemof[19] = true;
                                            FadeChange.isFadeOut = true;
                                            scenelf = true;
                                            break;
                                    }
                                    break;
                            }
                            break;
                        // ------------------------- 裏ラスボス -------------------------
                        case 21:
                            // Scene 21 has one fixed script for lead row 0, which matches the
                            // fixed rows Start gives this scene. Its closing flag is enddemof[20].
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 2;
                                    storydCT.StartCT("謎の男", "くっくっくっ…、とうとう来やがったか。", true);
                                    break;
                                case 1:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "裏ラスボスってアンタの事だったのか？！", true);
                                    break;
                                case 2:
                                    talkchara = 2;
                                    storydCT.StartCT("謎の男", "ソラよ！オマエの力、このワシが見てやるぜ。\nかかって来な！", true);
                                    break;
                                case 3:
                                    Game_WarpJudge.enddemof[20] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        // 裏ラスボス演出
                        case 22:
                            // Scene 22 gives the speaker role to all five slots (talkchara 0–4).
                            // Its last case, at talkn 20, starts only the fade-out and sets no
                            // enddemof flag; the scene-change branch then loads demo_6.
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 4;
                                    storydCT.StartCT("ヨネトシ", "我が…敗れるとは…。", true);
                                    break;
                                case 1:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "やいヨネ！ カンネンしろ！", true);
                                    break;
                                case 2:
                                    talkchara = 4;
                                    storydCT.StartCT("ヨネトシ", "勝ち続けた者が栄え、一度敗れれば散る。 これぞ戦う者の\n定めだ…。 さあ、一思いにトドメを刺せ！", true);
                                    break;
                                case 3:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "違う違う！！ そうじゃないの、ヨネ。", true);
                                    break;
                                case 4:
                                    talkchara = 2;
                                    storydCT.StartCT("サカエ", "リン！？", true);
                                    break;
                                case 5:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "剣技も空手も、ケンカのための物じゃないよ。", true);
                                    break;
                                case 6:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "アタシ達も今まで戦ってたけど、それは各地域の人々を\n助けるためにやってたんだ。", true);
                                    break;
                                case 7:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "本当に強い人は決してイバらないし、\n弱い者イジメもしない。", true);
                                    break;
                                case 8:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "自分より弱い人を守る事が、\n戦いの真の目的なんだ！", true);
                                    break;
                                case 9:
                                    talkchara = 4;
                                    storydCT.StartCT("ヨネトシ", "！！", true);
                                    break;
                                case 10:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "リン…、オマエ！", true);
                                    charaGO[2].GetComponent<SpriteRenderer>().flipX = true;
                                    break;
                                case 11:
                                    talkchara = 4;
                                    storydCT.StartCT("ヨネトシ", "フッ…。 我とした事が、\n支配欲に操られて戦いの目的を忘れていたとは…。", true);
                                    charaGO[2].GetComponent<SpriteRenderer>().flipX = false;
                                    break;
                                case 12:
                                    talkchara = 3;
                                    storydCT.StartCT("ミヤ", "今からでも遅くないから、いい人になろうよ！\nソラ姉もヨネさんを許してあげてよ。", true);
                                    break;
                                case 13:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "ミヤがたのむなら…いいや。\nいつまでも昔にこだわるソラ様じゃないしな。", true);
                                    charaGO[2].GetComponent<SpriteRenderer>().flipX = true;
                                    break;
                                case 14:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "オマエさんが壊したオレの故郷、元通りにしてくれよ。", true);
                                    charaGO[2].GetComponent<SpriteRenderer>().flipX = false;
                                    break;
                                case 15:
                                    talkchara = 4;
                                    storydCT.StartCT("ヨネトシ", "仕方がない。 勝者であるうぬらがそこまで言うなら、\n我々も心を入れ替えてやるとするか。", true);
                                    // Switches slot 4 from row 5 to row 4. From the next animated
                                    // frame, its idle, blink and mouth sprites come from
                                    // chara_Chr[12..14].
                                    anil[4] = 4;
                                    break;
                                case 16:
                                    talkchara = 1;
                                    storydCT.StartCT("リン", "うん、その意気だよ！", true);
                                    break;
                                case 17:
                                    talkchara = 2;
                                    storydCT.StartCT("サカエ", "なぜに上から目線…。\n今度テツ様の基地に手を出したら…。", true);
                                    break;
                                case 18:
                                    talkchara = 3;
                                    storydCT.StartCT("ミヤ", "サカエ姉！！", true);
                                    break;
                                case 19:
                                    talkchara = 2;
                                    storydCT.StartCT("サカエ", "ごめんなさい今の取り消します。", true);
                                    // charaGO[4]'s flip is set on the last spoken line and is not
                                    // reset; the scene ends on the next key press.
                                    charaGO[4].GetComponent<SpriteRenderer>().flipX = true;
                                    break;
                                case 20:
                                    // Scene 22 closes without setting any enddemof flag; the
                                    // fade-out alone hands control to the scene-change branch.
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        // エンドロール演出
                        case 23:
                            // Scene 23 speaks two lines. When the key press moves talkn to 2, the
                            // key handler below resets the text box and starts the photo sequence.
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "荒木団が改心した記念撮影だ。", true);
                                    break;
                                case 1:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "また道を間違えそうになったら、\n写真を見てオレ達を思い出しておくれ！", true);
                                    break;
                                case 2:
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                        // ラスボス演出
                        case 24:
                            switch (talkn)
                            {
                                case 0:
                                    talkchara = 2;
                                    storydCT.StartCT("謎の男", "いやー、お見事お見事！！\n裏ラスボスの儂をやっつけるとはな！", true);
                                    break;
                                case 1:
                                    talkchara = 2;
                                    storydCT.StartCT("謎の男", "ん？どうした、ソラ。", true);
                                    break;
                                case 2:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "…なぁ。 オマエってさ、物凄くオレに似てるんだが\nオマエはオレと何かつながりはあったりするのか？", true);
                                    break;
                                case 3:
                                    talkchara = 2;
                                    storydCT.StartCT("謎の男", "そうだなぁ…。\n「ソラ達の兄貴・ダン」って言ったらどうする？", true);
                                    break;
                                case 4:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "何？！", true);
                                    break;
                                case 5:
                                    talkchara = 2;
                                    storydCT.StartCT("ダン", "昔の儂は故郷で剣のうでをみがいていた。", true);
                                    break;
                                case 6:
                                    talkchara = 2;
                                    storydCT.StartCT("ダン", "しかし、過激な剣技を展開したために、\n11歳で故郷から追い出されたんだ。", true);
                                    break;
                                case 7:
                                    talkchara = 2;
                                    storydCT.StartCT("ダン", "おまえは知ってたと思うが、\nプレイヤーのために解説しておいた。", true);
                                    break;
                                case 8:
                                    talkchara = 2;
                                    storydCT.StartCT("ダン", "住む所を失った儂は、ひたすら歩いて旅をしている。\n儂の思想を理解できる奴を求めて。", true);
                                    break;
                                case 9:
                                    talkchara = 2;
                                    storydCT.StartCT("ダン", "そんな中、ソラが戦いの旅に行くってうわさを聞いてな、\nおまえがここまで来るように仕向けたのさ。", true);
                                    break;
                                case 10:
                                    talkchara = 2;
                                    storydCT.StartCT("ダン", "おまえとガチで戦りあうためにな。 それも叶ったから、\n儂はまた別の理解者を求め、旅立つ事にする。", true);
                                    break;
                                case 11:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "泣ける場面が、メタ発言で台無しだ…。", true);
                                    break;
                                case 12:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "とにかく、あんちゃん！ オレと共に故郷へ帰ろう！\nオレが住人のみんなに話を付けるからさ！", true);
                                    break;
                                case 13:
                                    talkchara = 2;
                                    storydCT.StartCT("ダン", "んー…、わりぃ、無理だ。", true);
                                    break;
                                case 14:
                                    talkchara = 2;
                                    storydCT.StartCT("ダン", "儂はそこの住人達を恨んでるし、\n独り旅の気楽さを知ってしまったからな。", true);
                                    break;
                                case 15:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "…そうか。\n同じ剣士として、無理強いはしない。", true);
                                    break;
                                case 16:
                                    talkchara = 2;
                                    storydCT.StartCT("ダン", "さーてと！ 次はどこをぶらつこうかな！", true);
                                    break;
                                case 17:
                                    talkchara = 0;
                                    storydCT.StartCT("ソラ", "本当に、行っちまうのか？", true);
                                    break;
                                case 18:
                                    talkchara = 2;
                                    storydCT.StartCT("ダン", "…ああ。 おまえと戦れて、楽しかったぜ。\nまた会おうぜ、ソラ！！", true);
                                    break;
                                case 19:
                                    // Scene 24's completion flag is index 22; scene 23 uses 21 and
                                    // scene 22 sets none.
                                    Game_WarpJudge.enddemof[22] = true;
                                    FadeChange.isFadeOut = true;
                                    scenelf = true;
                                    break;
                            }
                            break;
                    }
                    // 会話フラグ
                    talkf[1] = true;
                    // The frame's work ends once a line is issued. talkf[1], set just above, sends
                    // the following frames to the key handler until a press advances talkn.
                    return;
                }
                else
                {
                    // 送りキー要素無効化
                    if (!talkf[0] && talkf[1])
                    {
                        // Advancing needs storydCT.talkf to read false and a press on this frame.
                        // Input.anyKeyDown is true only on the frame a key or mouse button goes
                        // down, so holding a key advances just one line.
                        if (!storydCT.talkf)
                        {
                            if (Input.anyKeyDown)
                            {
                                // 次のシーンへ
                                talkn++;
                                // Clearing talkf[1] lets the next frame's dialogue block issue
                                // line talkn. The scene-specific checks below run in this same
                                // frame.
                                talkf[1] = false;
                            }
                        }

                        // ワンモア会話処理
                        if (scenen == 23 && talkn == 2 && !talkf[1])
                        {
                            // Runs only on the frame the key press moved scene 23 to talkn 2; on
                            // later frames talkf[0] is true and this handler is not entered.
                            // ResetCT clears the text box before the photo sequence starts.
                            storydCT.ResetCT();
                            talkf[0] = true;
                        }

                        // ラスボス演出脱出処理
                        if (scenen == 24 && talkn == 19 && !talkf[1])
                        {
                            // Scene 24 at talkn 19 plays a sound effect, clears the text box and
                            // starts the rise-out movement. The closing case 19 runs only after
                            // that movement clears talkf[0].
                            soundM.sePlay(26, 0.375f * Title_ButtonCtrl.sevol);
                            storydCT.ResetCT();
                            talkf[0] = true;
                        }
                    }
                }
            }
        }
        // シーン移動
        else
        {
            // フェード中は動かさない
            if (!FadeChange.isFadeOut)
            {
                // BGM引き継ぎ
                DontDestroyOnLoad(GameObject.Find("SoundManager"));
                // The scene-change branch runs once scenelf is set and FadeChange.isFadeOut reads
                // false. SoundManager is marked DontDestroyOnLoad just above on each such frame,
                // so it persists through LoadScene. Scenes 0–9 go to map, 10–21 to game, 22 to
                // demo_6, 23 to staff_0 and 24 to allclear.
                switch (scenen)
                {
                    // 各ステージへ
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                        // Stopping the BGM before the load leaves the persisted SoundManager
                        // silent when the next scene starts.
                        soundM.bgmStop();
                        SceneManager.LoadScene("map");
                        break;
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 21:
                        soundM.bgmStop();
                        SceneManager.LoadScene("game");
                        break;
                    case 22:
                        // Scene 22 is the only target that skips bgmStop, so track 17, started in
                        // Start, keeps playing through the load into demo_6.
                        SceneManager.LoadScene("demo_6");
                        break;
                    case 23:
                        soundM.bgmStop();
                        SceneManager.LoadScene("staff_0");
                        break;
                    case 24:
                        soundM.bgmStop();
                        SceneManager.LoadScene("allclear");
                        break;
                }
            }
        }
    }
}
