/*
 * Runs the warp-shop scene: party status and points are drawn from Game_WarpJudge, the party walks
 * in, a scripted conversation plays, then a zone menu appears. Update has three phases in order:
 * the menu is active and takes a click or cursor confirm, the scene is running and steps walking
 * and dialogue, or the scene is leaving and loads the next scene once the fade-out ends. talkn
 * selects the dialogue line and talkf separates walking from waiting on a shown line. Sprites come
 * from Chr in 7-frame rows per character, chosen through anil.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Shop0_ButtonCtrl : MonoBehaviour
{
	/// <summary>
	/// Value per zone button, copied into Map_ButtonCtrl.course when zone i is chosen.
	/// </summary>
	public static int[] b_wpc = new int[10] { 7, 8, 8, 8, 10, 6, 3, 7, 7, 10 };//ウェイポイントのボタンの番号
	/// <summary>
	/// Dialogue step: 0..7 for a first visit led by character 0, 10..15 for other leaders, 20..21
	/// for repeat visits, 30..32 after a zone is picked.
	/// </summary>
	int talkn;//会話番号
	/// <summary>
	/// talkf[0] is true while the party walks; talkf[1] is true once the line for talkn has been
	/// started.
	/// </summary>
	bool[] talkf = new bool[2];//会話フラグ
	/// <summary>
	/// Set when the exit fade-out begins; switches Update to the scene-loading branch.
	/// </summary>
	bool scenelf;//場面転換フラグ
	/// <summary>
	/// Per-figure counters for slot 0, slot 1 and the master; a figure blinks while its eye counter
	/// is below 3, and talks with its mouth open while its mouth counter is 10 or more.
	/// </summary>
	int[] eyec = new int[3];//瞬きカウント
	int[] mouthc = new int[3];//口カウント
	int talkchara;//会話キャラクター
	/// <summary>
	/// Walk frame counter; starting at -1 makes the first walk run 41 frames (walkc 0..40), and
	/// later walks run 40 because it restarts at 0.
	/// </summary>
	int walkc;
	/// <summary>
	/// Chr row for each figure: slot 0 uses mychara[0], slot 1 uses mychara[1] + 4, the master uses
	/// row 8; -1 means no figure in that slot.
	/// </summary>
	int[] anil;//キャラアニメーション
    KeyCodeSetter configKCS = new KeyCodeSetter();	//キー設定
    Vector2 tp;
    Collider2D col;
    public Sprite[] Chr;//キャラ画像
    public Sprite[] txChr;//ステータス用画像
    Transform[] myTR = new Transform[2];
    SpriteRenderer[] mySR = new SpriteRenderer[2];
    SpriteRenderer maSR;
	GameObject menuGO;
    CharaTalk storydCT;	//storyd用(キャラトーク)
    SoundManager soundM;

	void Start()
	{
		for (int i = 0; i < 2; i++)
		{
			myTR[i] = GameObject.Find("My_" + i).transform;
            mySR[i] = GameObject.Find("My_" + i).GetComponent<SpriteRenderer>();
		}
		maSR = GameObject.Find("Master").GetComponent<SpriteRenderer>();
		menuGO = GameObject.Find("Menu");
		menuGO.SetActive(false);
        storydCT = GameObject.Find("Talk_Back").GetComponent<CharaTalk>();	//storyd用(キャラトーク)
        soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		// Starts the shop BGM only if nothing is playing, so music carried over from the previous
		// scene is kept.
		if (!soundM.bgmCheck())
		{
			soundM.bgmPlay(2, 0.25f * Title_ButtonCtrl.bgmvol);
		}
		for (int i = 0; i < 2; i++)
		{
			// An empty party slot has its life bar, backing and level objects disabled.
			if (Game_WarpJudge.mychara[i] == -1)
			{
				GameObject.Find("Life_" + i).SetActive(false);
				GameObject.Find("LifeB_" + i).SetActive(false);
				GameObject.Find("Lv_" + i + "_NC").SetActive(false);
				GameObject.Find("Lv_" + i).SetActive(false);
			}
			else
			{
				GameObject.Find("Life_" + i).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i]];
				// Bar width scales with life: a life of 3 gives a 30 by 16 sprite size.
				GameObject.Find("Life_" + i).GetComponent<SpriteRenderer>().size = new Vector2(Game_WarpJudge.mylife[i]*10.0f, 16.0f);
				GameObject.Find("LifeB_" + i).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i] + 4];
				GameObject.Find("Lv_" + i + "_NC").GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i] + 8];
				// Level sprites sit from index 12 in groups of three per character: character 1 at
				// level 2 uses txChr[1*3 + 2 + 12] = txChr[17].
				GameObject.Find("Lv_" + i).GetComponent<SpriteRenderer>().sprite = txChr[Game_WarpJudge.mychara[i] * 3 + Game_WarpJudge.mylevel[i] + 12];
			}
		}
		for (int i = 0; i < 5; i++)
		{
			// Digit i is floor(point / 10^i) mod 10, drawn with digit sprites from txChr[24]; for
			// 1234, MPoint_0 shows txChr[28] and MPoint_4 shows txChr[24].
			GameObject.Find("MPoint_" + i).GetComponent<SpriteRenderer>().sprite = txChr[Mathf.FloorToInt(Game_WarpJudge.point / Mathf.Pow(10.0f, i)) % 10 + 24];
		}
		// Without the fix-up below an empty slot 1 would get -1 + 4 = 3, a valid row, so it is
		// forced back to -1.
		anil = new int[3] {Game_WarpJudge.mychara[0], Game_WarpJudge.mychara[1] + 4, 8};
		if (Game_WarpJudge.mychara[1] == -1)
		{
			anil[1] = -1;
		}
		for (int i = 0; i < 2; i++)
		{
			if (anil[i] == 1 || anil[i] == 5)
			{
				// Figures whose row is 1 or 5 are raised by 0.02 units.
				myTR[i].position = new Vector3(myTR[i].position.x, myTR[i].position.y + 0.02f, 0.0f);
			}
		}
		talkf[0] = true;
		// A set enddemof[23] takes precedence, giving the short repeat greeting at step 20.
		if (Game_WarpJudge.enddemof[23])
		{
			talkn = 20;
		}
		else if (anil[0] == 0)
		{
			talkn = 0;
		}
		else
		{
			talkn = 10;
		}
		talkf[1] = false;
		scenelf = false;
		talkchara = -1;
		walkc = -1;
		for (int i = 0; i < 3; i++)
		{
			// Random first blink times keep the figures from blinking together; later intervals
			// use 180..299.
			eyec[i] = Random.Range(15, 300);
			mouthc[i] = 20;
		}
        //フェードイン開始
        FadeChange.isFadeIn = true;
	}

	void Update()
	{
		string tmpMN = "";
		// While the menu is shown the figures only blink, and a click or cursor confirm is tested
		// against the zone buttons.
		if (menuGO.activeSelf)
		{
			for (int i = 0; i < anil.Length; i++)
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
			}
			for (int i = 0; i < 2; i++)
			{
				if (anil[i] >= 0)
				{
					if (eyec[i] < 3)
					{
                        // Row layout: frame 0 idle, 1 eyes closed, 2 mouth open, 3 to 6 walking.
                        mySR[i].sprite = Chr[anil[i] * 7 + 1];
					}
					else
					{
                        mySR[i].sprite = Chr[anil[i] * 7];
					}
				}
			}
			if (anil[2] >= 0)
			{
				if (eyec[2] < 3)
				{
                    maSR.sprite = Chr[anil[2] * 7 + 1];
				}
				else
				{
                    maSR.sprite = Chr[anil[2] * 7];
				}
			}
            //左クリックかChoice選択
			if(Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0))
			{
                //左クリックで判定
                if (Input.GetMouseButtonDown(0))
                {
                    // A mouse click tests the pointer position; a cursor confirm tests
                    // SelectCirclePosition instead.
                    tp = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
                }
                else
                {
                    tp = (Vector2)SelectCircleCtrl.SelectCirclePosition();
                }
                col = Physics2D.OverlapPoint(tp);
				if(col != null)
				{
                    // The hit collider's tag must be exactly Button_0 through Button_9; the index
                    // becomes the chosen zone.
                    for (int i = 0; i < 10; i++)
                    {
                        if (col.gameObject.tag == "Button_" + i)
                        {
                            soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
                            Map_ButtonCtrl.zone = i;
                            Map_ButtonCtrl.course = b_wpc[i];
							GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = true;
							menuGO.SetActive(false);
							talkn = 30;
							talkf[1] = false;
                            return;
                        }
                    }
                    // A collider that is not a zone button ends the frame without doing anything.
                    return;
				}
			}
		}
		else if (!scenelf)
		{
			// Nothing moves until the fade-in has finished.
			if (!FadeChange.isFadeIn)
			{
				if (talkf[0])
				{
					// Steps of 0.03 units per frame go right on the way in (talkn below 30) and
					// left on the way out.
					walkc++;
					if (talkn < 30)
					{
						myTR[0].position = new Vector3(myTR[0].position.x + 0.03f, myTR[0].position.y, 0.0f);
					}
					else
					{
						myTR[0].position = new Vector3(myTR[0].position.x - 0.03f, myTR[0].position.y, 0.0f);
					}
					switch(anil[0])
					{
						case 2:
							// Rows 2 and 6 use an 18-frame cycle of 3-frame steps (walk frames
							// 3,4,3,5,6,5); the default row uses the same order with 5-frame steps
							// over 30 frames.
							switch (walkc % 18 / 3)
							{
								case 0:
								case 2:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 3];
									break;
								case 1:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 4];
									break;
								case 3:
								case 5:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 5];
									break;
								case 4:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 6];
									break;
							}
							break;
						case 3:
							// Rows 3 and 7 use a 30-frame cycle of 5-frame steps in the order
							// 3,4,5,4,3,6.
							switch (walkc % 30 / 5)
							{
								case 0:
								case 4:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 3];
									break;
								case 1:
								case 3:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 4];
									break;
								case 2:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 5];
									break;
								case 5:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 6];
									break;
							}
							break;
						default:
							switch (walkc % 30 / 5)
							{
								case 0:
								case 2:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 3];
									break;
								case 1:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 4];
									break;
								case 3:
								case 5:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 5];
									break;
								case 4:
                                    mySR[0].sprite = Chr[anil[0] * 7 + 6];
									break;
							}
							break;
					}
					if (anil[1] >= 0)
					{
						if (talkn < 30)
						{
							myTR[1].position = new Vector3(myTR[1].position.x + 0.03f, myTR[1].position.y, 0.0f);
						}
						else
						{
							myTR[1].position = new Vector3(myTR[1].position.x - 0.03f, myTR[1].position.y, 0.0f);
						}
						switch(anil[1])
						{
							case 6:
								switch (walkc % 18 / 3)
								{
									case 0:
									case 2:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 3];
										break;
									case 1:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 4];
										break;
									case 3:
									case 5:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 5];
										break;
									case 4:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 6];
										break;
								}
								break;
							case 7:
								switch (walkc % 30 / 5)
								{
									case 0:
									case 4:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 3];
										break;
									case 1:
									case 3:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 4];
										break;
									case 2:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 5];
										break;
									case 5:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 6];
										break;
								}
								break;
							default:
								switch (walkc % 30 / 5)
								{
									case 0:
									case 2:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 3];
										break;
									case 1:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 4];
										break;
									case 3:
									case 5:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 5];
										break;
									case 4:
                                        mySR[1].sprite = Chr[anil[1] * 7 + 6];
										break;
								}
								break;
						}
					}
					// After the walk, the party is set to idle and dialogue resumes at the current
					// talkn.
					if (walkc >= 40)
					{
						for (int i = 0; i < 2; i++)
						{
							if (anil[i] >= 0)
							{
                                mySR[i].sprite = Chr[anil[i] * 7];
							}
						}
						// On the way out the master keeps the Chr[59] sprite set when the exit
						// walk began.
						if ((talkn < 30) && (anil[2] >= 0))
						{
                            maSR.sprite = Chr[anil[2] * 7];
						}
						walkc = 0;
						talkf[0] = false;
					}
				}
				else
				{
					for (int i = 0; i < anil.Length; i++)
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
					}
					for (int i = 0; i < 2; i++)
					{
						if (anil[i] >= 0)
						{
							// The current speaker alternates mouth open and closed: the mouth
							// counter runs 20 down to 0, so the mouth is open for 11 frames and
							// closed for 10.
							if (i == talkchara && mouthc[i] >= 10)
							{
                                mySR[i].sprite = Chr[anil[i] * 7 + 2];
							}
							else if (i != talkchara && eyec[i] < 3)
							{
                                mySR[i].sprite = Chr[anil[i] * 7 + 1];
							}
							else
							{
                                mySR[i].sprite = Chr[anil[i] * 7];
							}
						}
					}
					if (anil[2] >= 0)
					{
						if (2 == talkchara && mouthc[2] >= 10)
						{
                            maSR.sprite = Chr[anil[2] * 7 + 2];
						}
						else if (2 != talkchara && eyec[2] < 3)
						{
                            maSR.sprite = Chr[anil[2] * 7 + 1];
						}
						else
						{
                            maSR.sprite = Chr[anil[2] * 7];
						}
					}
				}
				// Starts the line for talkn once per step; talkf[1] then blocks restarting it
				// until a key advances talkn.
				if (!talkf[0] && !talkf[1])
				{
					switch(talkn)
					{
						case 0:
							talkchara = 2;
                            storydCT.StartCT("ユウイチ", "あっ、ソラ！ 大丈夫？\n大変な目に会っちゃったね…。", true);
							break;
						case 1:
							talkchara = 0;
                            storydCT.StartCT("ソラ", "ユウさん、ごめんね、私が守ってあげられなくて…。\n無事でよかったよ。", true);
							break;
						case 2:
							talkchara = -1;
                            // Step 2 has a line only for slot-1 rows 5, 6 and 7; for any other row
                            // it is skipped below.
                            switch (anil[1])
                            {
                                case 5:
                                    storydCT.StartCT("リン", "(えっ…。「私」？ 「よかったよ」？！\n姉貴、もしやユウイチさんの事…。)", true);
                                    break;
                                case 6:
                                    storydCT.StartCT("サカエ", "(えっ…。「私」？ 「よかったよ」？！\nあねさん、まさかユウイチさんの事…。)", true);
                                    break;
                                case 7:
                                    storydCT.StartCT("ミヤ", "(えっ…。「私」？ 「よかったよ」？！\nソラ姉、さてはユウイチさんの事…。)", true);
                                    break;
                            }
							break;
						case 3:
							talkchara = 2;
                            storydCT.StartCT("ユウイチ", "気にしないで、ぼくは平気だから。", true);
							break;
						case 4:
							talkchara = 2;
                            storydCT.StartCT("ユウイチ", "故郷の一大事という事で、ぼくも協力する事にしたんだ。", true);
							break;
						case 5:
							talkchara = 2;
                            storydCT.StartCT("ユウイチ", "一度足を運んだゾーンになら、\nいつでも連れてってあげよう。", true);
							break;
						case 6:
							talkchara = 2;
                            storydCT.StartCT("ユウイチ", "じゃ、行きたいゾーンを選んでね。", true);
							break;
						case 10:
							talkchara = 2;
							switch (anil[0])
							{
								case 1:
									tmpMN = "リン";
									break;
								case 2:
									tmpMN = "サカエ";
									break;
								case 3:
									tmpMN = "ミヤ";
									break;
							}
                            // tmpMN stays empty for any leader row other than 1, 2 or 3.
                            storydCT.StartCT("ユウイチ", tmpMN + "ちゃん、久しぶり！\n忘れたと思うが、ぼくはユウイチ。", true);
							break;
						case 11:
							talkchara = 2;
                            storydCT.StartCT("ユウイチ", "ソラとは同じ村に住んでた親友だよ。", true);
							break;
						case 12:
							talkchara = 2;
                            storydCT.StartCT("ユウイチ", "故郷の一大事という事で、ぼくも協力する事にしたんだ。", true);
							break;
						case 13:
							talkchara = 2;
                            storydCT.StartCT("ユウイチ", "一度足を運んだゾーンになら、\nいつでも連れてってあげよう。", true);
							break;
						case 14:
							talkchara = 2;
                            storydCT.StartCT("ユウイチ", "じゃ、行きたいゾーンを選んでね。", true);
							break;
						case 20:
							talkchara = 2;
							storydCT.StartCT("ユウイチ", "あっ、どこかへワープする？\nじゃ、行きたいゾーンを選んでね。", true);
							break;
						case 7:
						case 15:
						case 21:
                            // Steps 7, 15 and 21 clear the dialogue, hide its panel and show the
                            // menu with only the zones marked open in Map_ButtonCtrl.openzf.
                            storydCT.ResetCT();
                            GameObject.Find("Talk_Canvas").transform.Find("Talk_Back").GetComponent<Image>().enabled = false;
                            menuGO.SetActive(true);
							for (int i = 0; i < 10; i++)
							{
								menuGO.transform.Find("Menu_T").Find("Button_" + i).gameObject.SetActive(Map_ButtonCtrl.openzf[i]);
								menuGO.transform.Find("Menu_Canvas").Find("T_Button_" + i).gameObject.SetActive(Map_ButtonCtrl.openzf[i]);
							}
							break;
						case 30:
							talkchara = 2;
							storydCT.StartCT("ユウイチ", "この先も頑張ってね！", true);
							break;
						// Only a first visit led by character 0 gets a reply line here; otherwise
						// the flag is set and the fade-out starts, after the exit walk that began
						// when talkn reached 31.
						case 31:
							if (!Game_WarpJudge.enddemof[23] && anil[0] == 0)
							{
								talkchara = 0;
								storydCT.StartCT("ソラ", "うん、故郷とユウさんのために、私頑張るよ！", true);
							}
							else
							{
								Game_WarpJudge.enddemof[23] = true;
								FadeChange.isFadeOut = true;
								scenelf = true;
							}
							break;
						case 32:
							Game_WarpJudge.enddemof[23] = true;
							FadeChange.isFadeOut = true;
							scenelf = true;
							break;
					}
					// Also set for steps with no case, so they wait for a key press like any shown
					// line.
					talkf[1] = true;
				}
				else if (!talkf[0] && talkf[1])
				{
                    // Advances only after storydCT.talkf is false and a key is pressed in that
                    // state.
                    if (!storydCT.talkf)
					{
                        if (Input.anyKeyDown)
                        {
    						talkn++;
    						talkf[1] = false;
                        }
					}
					if (talkn == 2)
					{
						// Skips step 2 in the same frame it is reached when slot 1 has no aside
						// line.
						if ((anil[1] != 5) && (anil[1] != 6) && (anil[1] != 7) && !talkf[1])
						{
							talkn++;
						}
					}
					// Reaching the last step before leaving flips both party sprites and restarts
					// walking, which now goes left because talkn is 30 or more.
					if ((talkn == 31 && (Game_WarpJudge.enddemof[23] || anil[0] != 0) || talkn == 32) && !talkf[1])
					{
						for (int i = 0; i < 2; i++)
						{
							mySR[i].flipX = true;
						}
						// 59 is 8 * 7 + 3, the first walk frame in the master's row.
						maSR.sprite = Chr[59];
                        storydCT.ResetCT();
						talkf[0] = true;
					}
				}
			}
		}
		else
		{
			if (!FadeChange.isFadeOut)
			{
				// Keeps the SoundManager object alive across the scene load so the BGM keeps
				// playing.
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				// The key and pad entries from Title_ButtonCtrl's configuration, held at this
				// moment, send play to demo_0 instead of map.
				if (Input.GetKey(configKCS.KNumToKey (Title_ButtonCtrl.keyconf [0, 8])) || Input.GetKey(configKCS.PNumToKey (Title_ButtonCtrl.padconf [0, 4])))
				{
					SceneManager.LoadScene("demo_0");
				}
				else
				{
					SceneManager.LoadScene("map");
				}
			}
		}
	}
}
