/*
 * Builds one zone's map screen from two CSV tables: a course table (number, display name) and a
 * road table (segment count, unlock condition, two endpoint course indices). Start hides the other
 * zone roots, colours each course point and shows or hides road segments through CheckWalk, places
 * the player sprite and fills the HUD. Update then runs the zone 9 background scroll, the name
 * banner timer, the walk animation along l_walk, and clicks. Clicking the current course sets pbn
 * and, after a fade countdown, loads a scene; clicking another course runs SearchRoad_Neo and then
 * SetRoot_Neo to build the walk.
 */
using UnityEngine;
using UnityEngine.UI; //UI使うときに必須
using UnityEngine.SceneManagement;

using System.Collections.Generic;

public class Map_ButtonCtrl : MonoBehaviour {
	private List<int> l_crsnum = new List<int>();
	private List<string> l_crsname = new List<string>();
	/// <summary>
	/// Each entry is {segment count, unlock condition, endpoint A, endpoint B}; the segment count
	/// also serves as the road's path cost.
	/// </summary>
	private List<int[]> l_road = new List<int[]>();
	/// <summary>
	/// Waypoints stored in reverse travel order, so index 0 is the destination course.
	/// </summary>
	private List<Vector2> l_walk = new List<Vector2>();
	/// <summary>
	/// anic[0] is the walk-frame counter (0 to 17); anic[1] counts down to the next idle blink.
	/// </summary>
	int[] anic = new int[2];

	/// <summary>
	/// pbn is the chosen action, with -5 meaning none; pbc counts the frames before the scene
	/// change.
	/// </summary>
	private int pbn, pbc;

	//現在位置
	public static int zone;
	public static int course;
	public static bool[] openzf = new bool[10];

	private CSVReader csvCB = new CSVReader();
	private KeyCodeSetter configKCS = new KeyCodeSetter();

	private List<GameObject> courseGO = new List<GameObject>();
	private List<GameObject[]> roadGO = new List<GameObject[]>();

	//経路検索のリスト
	private int[] via;

	//ストーリー名用の変数
	private int snamec;
	private int walkc;

	private float scrx;

	private Vector2 tp;
	private Collider2D col;

	public Sprite[] Chr;
	private GameObject snameGO;
	private Text snameTX;
	private Transform myTR;
	private SpriteRenderer mySR;

	private SoundManager soundM;

	void Start () {
		int i, j;
		bool wf = false;

		// Only the Zone_ root matching the current zone stays active.
		for(i = 0;i < 10;i++) {
			if(i != zone) {
				GameObject.Find("Zone_" + i).SetActive(false);
			}
		}

		csvCB.CSVRead("Maps/c" + zone);
		for(i = 0;i < csvCB.csvDatas.Count;i++) {
			l_crsnum.Add(int.Parse(csvCB.csvDatas[i][0]));
			l_crsname.Add(csvCB.csvDatas[i][1]);
			courseGO.Add(GameObject.Find("Point_" + i));
		}
		csvCB.CSVRead("Maps/r" + zone);
		for(i = 0;i < csvCB.csvDatas.Count;i++) {
			// Road lines must be named Line_{road}_{segment}, with one object per counted segment.
			l_road.Add(new int[] {int.Parse(csvCB.csvDatas[i][0]), int.Parse(csvCB.csvDatas[i][1]), int.Parse(csvCB.csvDatas[i][2]), int.Parse(csvCB.csvDatas[i][3]) });
			var subl_roadGO = new GameObject[l_road[i][0]];
			for(j = 0;j < l_road[i][0];j++) {
				subl_roadGO[j] = GameObject.Find("Line_" + i + "_" + j);
			}
			roadGO.Add(subl_roadGO);
		}

		snameGO = GameObject.Find("SName_Canvas");
		snameTX = GameObject.Find("SName_Lines").GetComponent<Text>();

		myTR = GameObject.Find("My").transform;
		mySR = GameObject.Find("My").GetComponent<SpriteRenderer>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		if(!soundM.bgmCheck()) {
			soundM.bgmPlay(2, 0.25f * Title_ButtonCtrl.bgmvol);
		}

		for(i = 0;i < courseGO.Count;i++) {
			// SetCourseColor returns 0 to 4, which selects one of five course sprites starting at
			// Chr[58].
			courseGO[i].GetComponent<SpriteRenderer>().sprite = Chr[SetCourseColor(i) + 58];
		}

		// A road's segments are shown only if CheckWalk says it is open, so the map draws only
		// reachable roads.
		for(i = 0;i < roadGO.Count;i++) {
			wf = CheckWalk(i);
			for(j = 0;j < l_road[i][0];j++) {
				roadGO[i][j].GetComponent<SpriteRenderer>().enabled = wf;
			}
		}

		// The 0.16 upward offset matches the offset SetRoot_Neo applies to waypoints.
		myTR.position = new Vector3(courseGO[course].transform.position.x, courseGO[course].transform.position.y + 0.16f, 0);
		if(Game_WarpJudge.mychara[0] == 1) {
			myTR.position = new Vector3(myTR.position.x, myTR.position.y + 0.02f, 0);
		}
		mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6];
		mySR.flipX = false;

		for(i = 0;i < 2;i++) {
			// A slot holding -1 is empty, so its whole HUD group is hidden.
			if(Game_WarpJudge.mychara[i] == -1) {
				GameObject.Find("Life_" + i).SetActive(false);
				GameObject.Find("LifeB_" + i).SetActive(false);
				GameObject.Find("Lv_" + i + "_NC").SetActive(false);
				GameObject.Find("Lv_" + i).SetActive(false);
			} else {
				GameObject.Find("Life_" + i).GetComponent<SpriteRenderer>().sprite = Chr[Game_WarpJudge.mychara[i] + 24];
				// The bar width scales with life, so a life of 3 gives a width of 30 and a height
				// of 16.
				GameObject.Find("Life_" + i).GetComponent<SpriteRenderer>().size = new Vector2(Game_WarpJudge.mylife[i] * 10, 16);
				GameObject.Find("LifeB_" + i).GetComponent<SpriteRenderer>().sprite = Chr[Game_WarpJudge.mychara[i] + 28];
				GameObject.Find("Lv_" + i + "_NC").GetComponent<SpriteRenderer>().sprite = Chr[Game_WarpJudge.mychara[i] + 32];
				GameObject.Find("Lv_" + i).GetComponent<SpriteRenderer>().sprite = Chr[Game_WarpJudge.mychara[i] * 3 + Game_WarpJudge.mylevel[i] + 36];
			}
		}

		for(i = 0;i < 5;i++) {
			// Extracts decimal digit i: for point 12345 and i = 1, floor(12345/10) = 1234, and
			// 1234 % 10 = 4, giving Chr[52].
			GameObject.Find("MPoint_" + i).GetComponent<SpriteRenderer>().sprite = Chr[(Mathf.FloorToInt(Game_WarpJudge.point / Mathf.Pow(10, i)) % 10) + 48];
		}

		if(zone == 9) {
			if(Game_WarpJudge.goalf[73]) {
				for(i = 0;i < 5;i++) {
					// Shows deadc + 1, capped at 99999 so it fits the five digit sprites.
					GameObject.Find("Dead_" + i).GetComponent<SpriteRenderer>().sprite = Chr[(Mathf.FloorToInt(Mathf.Min(Game_WarpJudge.deadc + 1, 99999) / Mathf.Pow(10, i)) % 10) + 73];
				}
			} else {
				for(i = 0;i < 6;i++) {
					GameObject.Find("Dead_" + i).SetActive(false);
				}
			}
		}

		snameTX.text = l_crsname[course];

		GetComponent<SpriteRenderer>().sprite = Chr[zone + 63];
		if(zone == 6) {
			transform.localScale = new Vector3(0.005f, 0.005f, 1);
		}

		snamec = 121;
		walkc = 0;
		anic[0] = 0;
		anic[1] = Random.Range(15, 300);

		scrx = 0;

		pbn = -5;
		pbc = 46;
		FadeChange.isFadeIn = true;
	}

	void Update () {
		// Moves 0.00375 left each frame and jumps right by 4.32 once past -2.16, so the background
		// loops.
		if(zone == 9) { //地獄の回廊
			scrx -= 0.00375f;
			if(scrx <= -2.16f) {
				scrx += 4.32f;
			}
			transform.position = new Vector3(scrx, -0.12f, 0);
		}

		// The name banner stays up for 121 frames after the course is shown or reached.
		if(snamec > 0) {
			snamec--;
			if(snamec <= 0) {
				snameGO.SetActive(false);
			}
		}

		if(walkc > 0) {
			// 18 frames split into six 3-frame phases (anic[0]/3); character 3 uses its own frame
			// order.
			anic[0]++;
			if(anic[0] >= 18) {
				anic[0] -= 18;
			}
			if(Game_WarpJudge.mychara[0] == 3) { //ラディ
				switch(anic[0]/3) {
				case 0:
				case 4:
					mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6 + 2];
					break;
				case 1:
				case 3:
					mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6 + 3];
					break;
				case 2:
					mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6 + 4];
					break;
				case 5:
					mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6 + 5];
					break;
				}
			} else {
				switch(anic[0]/3) {
				case 0:
				case 2:
					mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6 + 2];
					break;
				case 1:
					mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6 + 3];
					break;
				case 3:
				case 5:
					mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6 + 4];
					break;
				case 4:
					mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6 + 5];
					break;
				}
			}
			walkc--;
			// Each waypoint is held for two frames. With 3 waypoints walkc goes 5→4 (index 2), 2
			// (index 1), 0 (index 0, arrival).
			if(walkc % 2 == 0) {
				// Facing changes only when x changes, so vertical steps keep the current
				// direction.
				if(l_walk[Mathf.FloorToInt(walkc / 2)].x != myTR.position.x) {
					mySR.flipX = l_walk[Mathf.FloorToInt(walkc / 2)].x < myTR.position.x;
				}
				myTR.position = new Vector3(l_walk[Mathf.FloorToInt(walkc / 2)].x, l_walk[Mathf.FloorToInt(walkc / 2)].y, 0);
				if(Game_WarpJudge.mychara[0] == 1) {
					myTR.position = new Vector3(myTR.position.x, myTR.position.y + 0.02f, 0);
				}
			}
			// Arrival plays the sound and shows the name of the course just reached.
			if(walkc == 0) { //歩き終わったとき一回だけここ通る
				soundM.sePlay(0, 0.375f * Title_ButtonCtrl.sevol);
				snamec = 121;
				snameTX.text = l_crsname[course];
				snameGO.SetActive(true);
			}
		} else {
			if(pbn != -5) {
				// The first tick (46→45) starts the fade-out, and the scene loads 45 frames later,
				// when pbc reaches 0.
				pbc--;
				if(pbc == 45) {
					FadeChange.isFadeOut = true;
				} else if(pbc <= 0) {
					DontDestroyOnLoad(GameObject.Find("SoundManager")); //次のシーンに移動しても再生をやめない
					switch(pbn) {
					case -6:
						SceneManager.LoadScene("mapsel");
						break;
					case -1:
						// Holding the configured key or pad button while the shop loads clears
						// that shop's enddemof flag.
						if(Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 8])) || Input.GetKey(configKCS.PNumToKey(Title_ButtonCtrl.padconf[0, 4]))) {
							Game_WarpJudge.enddemof[23] = false;
						}
						SceneManager.LoadScene("shop_0");
						break;
					case -2:
						if(Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 8])) || Input.GetKey(configKCS.PNumToKey(Title_ButtonCtrl.padconf[0, 4]))) {
							Game_WarpJudge.enddemof[24] = false;
						}
						SceneManager.LoadScene("shop_1");
						break;
					case -3:
						if(Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 8])) || Input.GetKey(configKCS.PNumToKey(Title_ButtonCtrl.padconf[0, 4]))) {
							Game_WarpJudge.enddemof[25] = false;
						}
						SceneManager.LoadScene("shop_2");
						break;
					case -4:
						if(Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 8])) || Input.GetKey(configKCS.PNumToKey(Title_ButtonCtrl.padconf[0, 4]))) {
							Game_WarpJudge.enddemof[26] = false;
						}
						SceneManager.LoadScene("shop_3");
						break;
					default:
						soundM.bgmStop();
						// Non-negative pbn values are stage numbers passed to the game scene,
						// starting at area -1.
						Game_WarpJudge.stage = pbn;
						Game_WarpJudge.area = -1;
						if(Game_WarpJudge.stage == 26 || Game_WarpJudge.stage == 37) {
							// Stages 26 and 37 go to demo_1 first unless enddemof[10] is already
							// set and the key is not held.
							if(!Game_WarpJudge.enddemof[10] || Input.GetKey(configKCS.KNumToKey(Title_ButtonCtrl.keyconf[0, 8])) || Input.GetKey(configKCS.PNumToKey(Title_ButtonCtrl.padconf[0, 4]))) {
								SceneManager.LoadScene("demo_1");
								break;
							}
						}
						SceneManager.LoadScene("game");
						break;
					}
				}
			} else {
				// After dropping below zero the timer resets to 180 to 299, and its last three
				// values show the blink frame.
				anic[1]--;
				if(anic[1] < 0) {
					anic[1] = Random.Range(180, 300);
				}
				if(anic[1] < 3) {
					mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6 + 1];
				} else {
					mySR.sprite = Chr[Game_WarpJudge.mychara[0] * 6];
				}

				if(Input.GetMouseButtonDown(0) || SelectCircleCtrl.GetSelectCircleDown(0)) { //クリックされたとき
					if(Input.GetMouseButtonDown(0)) { //マウス左クリック
						tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					} else { //セレクトサークル
						tp = SelectCircleCtrl.SelectCirclePosition();
					}
					
					col = Physics2D.OverlapPoint(tp);
					if(col != null) {
						if(col.gameObject.tag == "Button_14") { // パーティカル
							soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
							pbn = -6;
						} else for(int i = 0;i < courseGO.Count;i++) {
							if(col.gameObject.tag == "Button_" + i) {
								if(i == course) {
									// A negative course number plays a different sound but still
									// sets pbn, which sends it to one of the non-stage branches.
									pbn = l_crsnum[course];
									if(pbn >= 0){
										soundM.sePlay(2, 0.375f * Title_ButtonCtrl.sevol);
									} else {
										soundM.sePlay(1, 0.375f * Title_ButtonCtrl.sevol);
									}
								} else if(SearchRoad_Neo(course, i)) {
									SetRoot_Neo(course, via);
									// Starts at Count*2-1 because Update decrements before it
									// moves, so the first even step uses the last index.
									walkc = l_walk.Count * 2 - 1;
									course = i;
									snameGO.SetActive(false);
									snamec = 0;
								} else {
									soundM.sePlay(4, 0.375f * Title_ButtonCtrl.sevol);
								}
								break;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns 0 if no open road touches the course, 4 for a negative course number, 1 if neither
	/// goalf[n] nor goalf[n+75] is set, 3 if statuef[n] is set, and otherwise 2.
	/// </summary>
	int SetCourseColor(int num) {
		int i;
		bool wf = false;

		for(i = 0;i < l_road.Count;i++) {//始または運命につながっているストーリーより先にあるストーリーは色付けしない
			if((l_road[i][2] == num || l_road[i][3] == num) && CheckWalk(i)) {//i番目の道の始点か終点のどちらかである
				wf = true;
				break;
			}
		}
		if(!wf) {
			return 0;
		} else if(l_crsnum[num] < 0) {
			return 4;
		} else if(!Game_WarpJudge.goalf[l_crsnum[num]] && !Game_WarpJudge.goalf[l_crsnum[num] + 75]) {
			return 1;
		} else if(Game_WarpJudge.statuef[l_crsnum[num]]) {
			return 3;
		} else {
			return 2;
		}
	}

	/// <summary>
	/// Runs Dijkstra from start over open roads only, using d = 1023 as unreached. It then follows
	/// p back from end to fill via, and returns false when start has no open road.
	/// </summary>
	private bool SearchRoad_Neo(int end, int start) {
		int i, j;
		// One counter shared by both loops to cap iterations; reaching it plays sound 51 and stops
		// the loop.
		int c = 6000;
		bool wf = false;

		int[] res = new int[l_crsnum.Count];

		//到達する道を持ってるか
		for(i = 0;i < l_road.Count;i++) {
			if((l_road[i][2] == start || l_road[i][3] == start) && CheckWalk(i)) {
				wf = true;
				break;
			}
		}
		if(!wf) {
			return false;
		}

		//初期化
		int[,] cost = new int[l_crsnum.Count, l_crsnum.Count];
		for(i = 0;i < l_crsnum.Count;i++) {
			for(j = 0;j < l_crsnum.Count;j++){
				if(i == j) {
					cost[i, j] = 0;
				} else {
					// -1 marks "no road"; only positive costs are relaxed below.
					cost[i, j] = -1;
				}
			}
		}

		for(i = 0;i < l_road.Count;i++) {
			if(CheckWalk(i)) {
				cost[l_road[i][2], l_road[i][3]] = l_road[i][0];
				cost[l_road[i][3], l_road[i][2]] = l_road[i][0];
			}
		}

		int[] d = new int[l_crsnum.Count];
		int[] p = new int[l_crsnum.Count];
		bool[] u = new bool[l_crsnum.Count];
		int[] fp = new int[l_crsnum.Count];

		for(i = 0;i < l_crsnum.Count;i++) {
			fp[i] = -1;
			d[i] = 1023;
			u[i] = false;
		}

		d[start] = 0;
		while(true) {
			//未確定の地点のみ調査
			for(i = 0;i < l_crsnum.Count;i++) {
				// Takes the first unsettled node, then any later one with a strictly smaller
				// distance, so ties keep the lowest index.
				if(!u[i]) { //左から探して最初に引っかかったやつ採用
					break;
				}
			}
			if(i == l_crsnum.Count) { //見つからなければ終了
				break;
			}
			for(j = i + 1;j < l_crsnum.Count;j++) {
				if(!u[j] && d[j] < d[i]) {
					i = j;
				}
			}

			//iを確定へ
			int v = i;
			u[v] = true;

			//更新
			for(j = 0;j < l_crsnum.Count;j++) {
				if(cost[v, j] > 0 && !u[j]) { //未確定のやつのみ
					int alt = d[v] + cost[v, j];
					if(alt < d[j]) {
						d[j] = alt;
						p[j] = v;
					}
				}
			}
			c--;
			if(c <= 0) {
				soundM.sePlay(51, 0.375f * Title_ButtonCtrl.sevol);
				break;
			}
		}
		
		i = end;
		j = 0;
		while(true) { //最初から探す
			res[j] = i;
			j++;
			i = p[i];
			if(i == start) {
				break;
			}
			c--;
			if(c <= 0) {
				soundM.sePlay(51, 0.375f * Title_ButtonCtrl.sevol);
				break;
			}
		}
		res[j] = start;
		j++;

		// res[0] is end (the current course), so it is dropped, leaving the courses to visit in
		// order.
		via = new int[j - 1];
		for(i = 0;i < via.Length;i++) {
			via[i] = res[i + 1];
		}
		return true;
	}

	/// <summary>
	/// For each course in viacrs, finds the road linking it to the previous course. It adds that
	/// road's segments in the direction of travel, then the course point, each inserted at the
	/// front of l_walk.
	/// </summary>
	private void SetRoot_Neo(int start, int[] viacrs) {
		int i, j, k;
		int nowcrs = start;

		l_walk.Clear();
		for(i = 0;i < viacrs.Length;i++) {
			for(j = 0;j < l_road.Count;j++) {
				if(l_road[j][2] == nowcrs && l_road[j][3] == viacrs[i]) {
					for(k = 0;k < l_road[j][0];k++) {
						l_walk.Insert(0, new Vector2(roadGO[j][k].transform.position.x, roadGO[j][k].transform.position.y + 0.16f));
					}
					nowcrs = viacrs[i];
					l_walk.Insert(0, new Vector2(courseGO[nowcrs].transform.position.x, courseGO[nowcrs].transform.position.y + 0.16f));
					break;
				} else if(l_road[j][3] == nowcrs && l_road[j][2] == viacrs[i]) {
					// A road stored as B→A is walked in reverse, so its segments run from the last
					// one back to 0.
					for(k = l_road[j][0] - 1;k >= 0;k--) {
						l_walk.Insert(0, new Vector2(roadGO[j][k].transform.position.x, roadGO[j][k].transform.position.y + 0.16f));
					}
					nowcrs = viacrs[i];
					l_walk.Insert(0, new Vector2(courseGO[nowcrs].transform.position.x, courseGO[nowcrs].transform.position.y + 0.16f));
					break;
				}
			}
		}
	}

	/// <summary>
	/// Condition below 0 is always open; 0 to 149 needs goalf of that index; 150 to 159 needs all
	/// statuef in a fixed range (151 means indices 7 to 14). 159 also needs at least 87 goalf flags
	/// set among the first 150.
	/// </summary>
	bool CheckWalk(int num) {
		int i;
		int start = 0;
		int end = 7;
		int ic = 0;
		if(l_road[num][1] < 0) {
			return true;
		} else if(l_road[num][1] < 150) {
			return Game_WarpJudge.goalf[l_road[num][1]];
		} else {
			switch(l_road[num][1]) {
			case 150:
				start = 0;
				end = 7;
				break;
			case 151:
				start = 7;
				end = 15;
				break;
			case 152:
				start = 15;
				end = 23;
				break;
			case 153:
				start = 23;
				end = 31;
				break;
			case 154:
				start = 31;
				end = 41;
				break;
			case 155:
				start = 41;
				end = 47;
				break;
			case 156:
				start = 47;
				end = 50;
				break;
			case 157:
				start = 50;
				end = 57;
				break;
			case 158:
				start = 57;
				end = 64;
				break;
			case 159:
				start = 64;
				end = 73;
				break;
			}
			for(i = start;i < end;i++) {
				if(!Game_WarpJudge.statuef[i]) {
					return false;
				}
			}
			if(l_road[num][1] == 159) {
				for(i = 0;i < 150;i++) {
					if(Game_WarpJudge.goalf[i]) {
						ic++;
					}
				}
				if(ic < 87) {
					return false;
				}
			}
			return true;
		}
	}
}
