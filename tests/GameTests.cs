using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// The stage, as the map starts it for a new save file: stage 0, from its start, Sora alone, life 6.
public class GameTests : IDisposable
{
	public GameTests() { Play.Prefs(); NewFile(0); }
	public void Dispose() { Environment.SetEnvironmentVariable("PLAYERPREFS", null); }

	/// <summary>The statics that TitleSel_ButtonCtrl.SelectFile sets for a new file, the title its keys and volumes, and the map the stage.</summary>
	internal static void NewFile(int stage)
	{
		Title_ButtonCtrl.keyconf = new int[2, 9] { { 96, 30, 62, 82, 20, 99, 101, 80, 85 }, { 51, 45, 47, 49, 46, 44, 48, 52, 50 } };
		Title_ButtonCtrl.padconf = new int[2, 5] { { 3, 2, 5, 8, 7 }, { 23, 22, 25, 28, 27 } };
		Title_ButtonCtrl.bgmvol = 2;
		Title_ButtonCtrl.sevol = 2;
		Game_WarpJudge.deadc = 0;
		Game_WarpJudge.enddemof = new bool[30];
		Game_WarpJudge.goalf = new bool[150];
		Game_WarpJudge.statuef = new bool[75];
		Game_WarpJudge.mychara = new[] { 0, -1 };
		Game_WarpJudge.mylife = new[] { 6, 6 };
		Game_WarpJudge.mylevel = new[] { 0, 0 };
		Game_WarpJudge.point = 100;
		Game_WarpJudge.tea = Game_WarpJudge.coat = Game_WarpJudge.spring = 0;
		Game_WarpJudge.equip = new bool[4];
		Game_EnemyBorn.beatc = 0;
		Game_WarpJudge.checkps = -1;
		Game_WarpJudge.stage = stage;
		Game_WarpJudge.area = -1;
	}

	/// <summary>Starts in that area at that tile instead, as the game goes on after a story scene.</summary>
	static void At(int area, int x, int y)
	{
		Game_WarpJudge.area = area;
		Game_WarpJudge.warpp = new[] { area, x, y };
		Game_WarpJudge.missf = false;
		Game_StageInit.obgm = -1;
	}

	static Game_MyCtrl My => Play.My;

	/// <summary>The world y in a `show` line.</summary>
	static float ShownY(string line) =>
		float.Parse(line.Split("position (")[1].Split(", ")[1], CultureInfo.InvariantCulture);

	[Fact]
	public void StageFadesInWithItsMusic()
	{
		var lines = Play.Run("game", "wait 31\n");
		Play.InOrder(lines, "scene game", "BGM bgm_3 volume 0.5");
		Assert.Equal(1, Game_WarpJudge.gamef);
		Assert.Contains("colour (0.00, 0.00, 0.00, 0.00)", Host.Show("Fade"));
		Assert.Equal(new Vector2(60, 68).ToString(), My.GetPos().ToString());	// tile (2, 7): feet on the ground
	}

	[Fact]
	public void RightArrowWalksHerRightUntilTheWall()
	{
		Play.Run("game", "wait 31\npress RightArrow 150\n");
		Assert.Equal(12 * 24 - 1 - 9, My.GetPos().x);
		Assert.Equal(68, My.GetPos().y);
	}

	[Fact]
	public void OnAPhoneTheTitleSaysTapAndTheTouchPadWalksAndJumpsHer()
	{
		Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
		try
		{
			var lines = Play.Run("title", "wait 5\ntouch 0,0\nwait 46\ntouch Button_1\n");
			Play.InOrder(lines, "Text T_Press: 画面をタップだ！", "scene titlesel", "SE se_1 volume 0.75");
			Assert.StartsWith("Menu_Option_A: active", Host.Show("Menu_Option_A"));
			NewFile(0);
			lines = Play.Run("game", "wait 31\ntouch Pad_Right 40\n");
			Assert.Equal(60 + 40 * 2.5f, My.GetPos().x);
			Host.Touch(Host.Where("Pad_Z"));
			Host.Step();
			Assert.Contains("SE se_7 volume 0.75", lines);
		}
		finally { Environment.SetEnvironmentVariable("UNITY_PLATFORM", null); }
	}

	[Fact]
	public void GamePadStickWalksHerAndMovesTheFileSelectCursor()
	{
		Play.Run("game", "wait 31\naxis X_1P 1 30\n");
		Assert.Equal(60 + 30 * 2.5f, My.GetPos().x);
		SelectCircleCtrl.cirf = false;	// the circle hidden at the middle, as when the game starts
		SelectCircleCtrl.cirx = SelectCircleCtrl.ciry = 0;
		Play.Run("title", "wait 5\npress Return\nwait 46\naxis X_1P 0.5 30\n");	// a stick part way over
		Assert.Contains("position (0.87, 0.00, 0.00)", Host.Show("SelectCircle"));
	}

	[Fact]
	public void JumpLiftsHerAndSheLandsOnTheGround()
	{
		var lines = Play.Run("game", "wait 31\npress C 20\nshow My_1P(Clone)\nwait 60\n");
		Assert.Contains("SE se_7 volume 0.75", lines);
		Assert.True(ShownY(lines.Single(l => l.StartsWith("My_1P"))) > 0);
		Assert.Equal(68, My.GetPos().y);
		Assert.Equal(0, My.GetJump());
	}

	[Fact]
	public void SheFallsIntoTheGapAndMisses()
	{
		At(0, 17, 7);
		var lines = Play.Run("game", "wait 31\npress RightArrow 40\nwait 260\n");
		Play.InOrder(lines, "BGM stopped", "scene map");
		Assert.True(Game_WarpJudge.missf);
		Assert.Equal(1, Game_WarpJudge.deadc);
	}

	[Fact]
	public void SwordBeatsAnEnemyAndItsItemGivesPoints()
	{
		At(0, 23, 7);
		var lines = Play.Run("game", "wait 44\npress X\nwait 20\npress RightArrow 20\nwait 20\n");
		Play.InOrder(lines, "SE se_13 volume 0.75", "SE se_47 volume 0.75", "SE se_49 volume 0.75", "SE se_23 volume 0.75");
		Assert.Equal(105, Game_WarpJudge.point);
	}

	[Fact]
	public void SwordBreaksTheBlockInHerWay()
	{
		At(0, 14, 7);
		var lines = Play.Run("game", "wait 31\npress RightArrow 30\npress X\nwait 20\npress RightArrow 30\n");
		Play.InOrder(lines, "SE se_13 volume 0.75", "SE se_37 volume 0.563");
		Assert.Equal(0, Game_StageInit.fldhit[2 * Game_StageInit.fldw + 16]);
		Assert.True(My.GetPos().x > 17 * 24);
	}

	[Fact]
	public void SheRidesTheLiftOverThePit()
	{
		At(0, 46, 6);
		var lines = Play.Run("game", "wait 300\n");
		Assert.Contains("SE se_9 volume 0.75", lines);
		Assert.NotNull(My.GetLift());
		Assert.Equal(68, My.GetPos().y);
		Assert.InRange(My.GetPos().x, 43 * 24, 51 * 24);	// over the pit
		Assert.NotEqual(46 * 24 + 12, My.GetPos().x);
	}

	[Fact]
	public void DoorTakesHerToTheNextArea()
	{
		At(0, 58, 7);
		var lines = Play.Run("game", "wait 40\npress UpArrow\nwait 100\n");
		Assert.Contains("SE se_30 volume 0.75", lines);
		Assert.Single(lines, l => l.StartsWith("BGM bgm_3"));	// the same music goes on
		Assert.Equal(1, Game_WarpJudge.area);
		Assert.Equal(1, Game_WarpJudge.gamef);
		Assert.Equal(new Vector2(4 * 24 + 12, 68).ToString(), My.GetPos().ToString());
	}

	[Fact]
	public void TouchingTheGoalEndsTheStage()
	{
		At(1, 4, 7);
		var lines = Play.Run("game", "wait 31\npress RightArrow 120\nwait 340\n");
		Play.InOrder(lines, "SE se_50 volume 0.75", "BGM bgm_19 volume 0.5", "BGM stopped", "scene map");
		Assert.True(Game_WarpJudge.goalf[0]);
	}
}

// MapInit and the rules of Game_SpHitBG, on the tests' own stage 99 (tests/Stages): 17x10 tiles, walls at both
// ends, the bottom row solid with ice, a right and a left conveyor at columns 3-5, a ceiling at row 5 (from the
// top) columns 10-12, blocks at row 8 columns 13 (anyone), 14 (Sora only), 15 (Rin only).
public class StageRuleTests : IDisposable
{
	public StageRuleTests() { Play.Prefs(); GameTests.NewFile(99); }
	public void Dispose() { Environment.SetEnvironmentVariable("PLAYERPREFS", null); }

	// A 20x40 body as the swordswomen and most enemies have it: feet, head, left and right points.
	static readonly float[] bx = { -8, 7, -4, 3, -10, -10, 9, 9, 0 };
	static readonly float[] by = { -20, -20, 19, 19, -14, 13, -14, 13, 0 };

	static Game_MyCtrl My => Play.My;
	static int Enemies(int num) => Enumerable.Range(0, Host.Get("EnemyParent").transform.childCount)
		.Count(i => Host.Get("EnemyParent").transform.GetChild(i).GetComponent<Game_EnemyCtrl>().GetNum() == num);

	[Fact]
	public void MapInitReadsTheAreaFromTheTopRowDown()
	{
		var lines = Play.Run("game", "wait 1\n");
		Assert.Equal((17, 10), (Game_StageInit.fldw, Game_StageInit.fldh));
		Assert.Equal(new[] { 1, 1, 1, 7, 8, 9, 1 }, Game_StageInit.fldhit.Take(7));	// bottom row first
		Assert.Equal(1, Game_StageInit.fldhit[4 * 17 + 11]);
		Assert.Equal(3, Game_StageInit.fldhit[1 * 17 + 14]);
		Assert.Equal(new[] { 8, 1, 39, 0, 0 }, Enumerable.Range(0, 5).Select(i => Game_StageInit.flden[0, i]));
		Assert.Equal(new[] { 0, 2, 8, 3, 5, 6 }, Game_StageInit.fldwp.Cast<int>());
		Assert.Equal((4, 5, 12, -1), (Game_StageInit.bbg, Game_StageInit.obgm, Game_StageInit.lakeh, Game_StageInit.autoscr));
		Assert.Contains("BGM bgm_5 volume 0.5", lines);
		Assert.Equal(new Vector2(60, 44).ToString(), My.GetPos().ToString());
		Assert.True(Game_StageInit.fldenf[0]);	// in view: it came out
		Assert.Equal(1, Enemies(39));

		// Again, as a warp does: the old enemies go, the music goes on.
		Host.Get("BGParent_Main").GetComponent<Game_StageInit>().MapInit(99, 0, 5, 8);
		Host.Step();
		Assert.Equal(1, Enemies(39));
		Assert.Single(lines, l => l.StartsWith("BGM"));
		Assert.Equal(5 * 24 + 12, My.GetPos().x);
	}

	[Fact]
	public void EveryStartCheckpointAndDoorOfTheStagesLandsOnAFreeTile()
	{
		Play.Run("game", "wait 1\n");
		var init = Host.Get("BGParent_Main").GetComponent<Game_StageInit>();
		var csv = new CSVReader();
		for (int s = 0; s < 74; s++)
		{
			csv.CSVRead("Stages/s" + s);
			var to = new Queue<int[]>(csv.csvDatas.Take(2).Select(r => r.Select(int.Parse).ToArray()));
			var seen = new HashSet<int>();
			while (to.Count > 0)
			{
				var w = to.Dequeue();
				init.MapInit(s, w[0], w[1], w[2]);
				Assert.True(Game_StageInit.fldhit[(Game_StageInit.fldh - 1 - w[2]) * Game_StageInit.fldw + w[1]] == 0, $"stage {s} area {w[0]} tile {w[1]},{w[2]}");
				if (!seen.Add(w[0])) continue;
				for (int i = 0; i < Game_StageInit.fldwp.GetLength(0); i++)
					to.Enqueue(new[] { Game_StageInit.fldwp[i, 0], Game_StageInit.fldwp[i, 1], Game_StageInit.fldwp[i, 2] });
			}
		}
	}

	[Fact]
	public void FloorStopsTheFallAndTellsTheSwordswomanWhatSheStandsOn()
	{
		Play.Run("game", "wait 1\n");
		var h = new Game_SpHitBG();
		h.SpHitBG(0, 60, 50, 0, -10, 0, -10, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal((60f, 44f, 0f), (h.ret_x, h.ret_y, h.ret_cvy));
		Assert.True(h.ret_vhrec[0]);
		h.SpHitBG(-1, 3 * 24 + 12, 45, 0, -2, 0, -2, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal((true, 0, 0), (My.GetIce(), My.GetConveyor(), My.GetJump()));
		h.SpHitBG(-1, 4 * 24 + 12, 45, 0, -2, 0, -2, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal((false, 1), (My.GetIce(), My.GetConveyor()));
		h.SpHitBG(-1, 5 * 24 + 12, 45, 0, -2, 0, -2, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal(-1, My.GetConveyor());
		h.SpHitBG(-1, 60, 100, 0, -2, 0, -2, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal((1, false), (My.GetJump(), h.ret_vhrec[0]));	// in the air
		Game_StageInit.fldhit[0 * 17 + 2] = 0;	// a hole in the bottom row
		h.SpHitBG(-1, 60, -10, 0, -12, 0, -12, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal((3, 0f), (My.GetDie(), h.ret_cvx));	// fell out of the field: a miss
	}

	[Fact]
	public void WallStopsTheSwordswomanTurnsEnemiesAndEndsShots()
	{
		Play.Run("game", "wait 1\n");
		var h = new Game_SpHitBG();
		h.SpHitBG(-1, 40, 44, -8, 0, -2.5f, 0, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal((34f, 0f, true), (h.ret_x, h.ret_cvx, h.ret_bv));
		Assert.True(h.ret_vhrec[2]);
		h.SpHitBG(0, 40, 44, -8, 0, -1.25f, 0, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal(1.25f, h.ret_cvx);
		h.SpHitBG(0, 40, 44, -8, 0, -1.25f, 0, null, true, 0, 0, 20, 40, bx, by);
		Assert.Equal(-1.25f, h.ret_cvx);	// already pressed to it: no turn again
		h.SpHitBG(0, 370, 44, 8, 0, 1.25f, 0, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal((16 * 24 - 10f, -1.25f), (h.ret_x, h.ret_cvx));
		Assert.True(h.ret_vhrec[3]);
		h.SpHitBG(57, 40, 44, -8, 0, -5.5f, 0, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal(100f, h.ret_cvx);
		h.SpHitBG(49, 40, 44, -8, 0, -5, 0, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal(0f, h.ret_cvx);	// a boss's dash ends at the wall
		h.SpHitBG(0, 60, 44, 2, 0, 2, 0, null, false, 0, 0, 20, 40, bx, by);
		Assert.Equal((62f, 2f, false), (h.ret_x, h.ret_cvx, h.ret_bv));
	}

	[Fact]
	public void CeilingEndsTheRiseAndTakesHerOffTheLift()
	{
		Play.Run("game", "wait 1\n");
		var h = new Game_SpHitBG();
		var lift = new GameObject("lift");
		h.SpHitBG(0, 11 * 24, 60, 0, 2, 0, 0, lift, false, 0, 0, 20, 40, bx, by);
		Assert.Same(lift, h.ret_lift);
		Assert.Equal(62f, h.ret_y);
		h.SpHitBG(0, 11 * 24, 60, 0, 20, 0, 5, lift, false, 0, 0, 20, 40, bx, by);
		Assert.Equal((76f, 0f), (h.ret_y, h.ret_cvy));
		Assert.True(h.ret_vhrec[1]);
		Assert.Null(h.ret_lift);
		UnityEngine.Object.Destroy(lift);
		Host.Step();
		h.SpHitBG(0, 60, 100, 0, 1, 0, 0, lift, false, 0, 0, 20, 40, bx, by);
		Assert.Null(h.ret_lift);	// a lift that is gone
	}

	[Fact]
	public void SmashBreaksTheBlocksThatTheAttackerMayBreak()
	{
		var lines = Play.Run("game", "wait 1\n");
		var h = new Game_SpHitBG();
		h.SmashBlock(57, 340, 30, 8, 0, 0, 6, 72, 20, 1);	// Rin's shot over columns 13-15 of row 1
		Assert.True(h.ret_smashf);
		Assert.Equal(new[] { 0, 3, 0 }, Game_StageInit.fldhit.Skip(1 * 17 + 13).Take(3));
		Assert.Single(lines, l => l == "SE se_37 volume 0.563");
		Assert.Equal(8, Enemies(76));
		h.SmashBlock(57, 340, 30, 8, 0, 0, 6, 72, 20, 1);
		Assert.False(h.ret_smashf);
		h.SmashBlock(51, 320, 40, 0, 0, 22, 2, 23, 40, 0);	// Sora's sword
		Assert.True(h.ret_smashf);
		Assert.Equal(0, Game_StageInit.fldhit[1 * 17 + 14]);
	}

	[Fact]
	public void CrawlerTurnsRoundCornersAndUpWalls()
	{
		Play.Run("game", "wait 1\n");
		float[] cx = { -11, 10, -11, 10, -12, -12, 11, 11, 0 }, cy = { -12, -12, 11, 11, -11, 10, -11, 10, 0 };
		var h = new Game_SpHitBG();
		h.SpHitBG_For14(14, 231, 132, -1, 0, -1, 0, false, 0, 0, 24, 24, cx, cy);	// on the ceiling block, going left
		Assert.Equal((230f, -1f, false), (h.ret_x, h.ret_cvx, h.ret_rcf));
		h.SpHitBG_For14(14, 229, 132, -1, 0, -1, 0, false, 0, 0, 24, 24, cx, cy);	// past its edge: down its left side
		Assert.Equal((228f, 132f, 0f, -1f, true), (h.ret_x, h.ret_y, h.ret_cvx, h.ret_cvy, h.ret_rcf));
		h.SpHitBG_For14(14, 37, 36, -2, 0, -2, 0, false, 0, 0, 24, 24, cx, cy);	// on the floor into the wall: up it
		Assert.Equal((36f, 0f, 2f, true), (h.ret_x, h.ret_cvx, h.ret_cvy, h.ret_rcf));
		h.SpHitBG_For14(14, 322, 132, 1, 0, 1, 0, true, 0, 0, 24, 24, cx, cy);	// the other way round: off its right edge
		Assert.Equal((324f, 0f, -1f, true), (h.ret_x, h.ret_cvx, h.ret_cvy, h.ret_rcf));
	}
}
