/*
 * Drives the world map (scene map) with Play.Run clicks and, through reflection, reaches
 * Map_ButtonCtrl's private route search and walk list. Each test starts from the empty save that
 * the constructor lays over the title's statics. Load then puts the map in a zone at that zone's
 * warp shop. Way runs SearchRoad_Neo from the current Map_ButtonCtrl.course, so the tests set goal
 * and statue flags, or move course, between calls to see which courses open and how the walk is
 * laid out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MapTests : IDisposable
{
	// The zones' stages, as CheckWalk's ranges fix them.
	static readonly int[] first = { 0, 7, 15, 23, 31, 41, 47, 50, 57, 64 }, end = { 7, 15, 23, 31, 41, 47, 50, 57, 64, 74 };

	// The title's settings from empty PlayerPrefs, then what TitleSel_ButtonCtrl.SelectFile and its
	// new-game branch set for an empty file.
	public MapTests()
	{
		Play.Prefs();
		Play.Run("title", "wait 1\n");
		Game_WarpJudge.deadc = 0;
		Array.Clear(Game_WarpJudge.enddemof, 0, 30);
		Array.Clear(Shop3_ButtonCtrl.endwisf, 0, 120);
		Array.Clear(Map_ButtonCtrl.openzf, 0, 10);
		Array.Clear(Game_WarpJudge.goalf, 0, 150);
		Array.Clear(Game_WarpJudge.statuef, 0, 75);
		Game_WarpJudge.mychara = new[] { 0, -1 };
		Game_WarpJudge.mylife = new[] { 6, 6 };
		Game_WarpJudge.mylevel = new[] { 0, 0 };
		Game_WarpJudge.point = 100;
		Game_WarpJudge.tea = Game_WarpJudge.coat = Game_WarpJudge.spring = 0;
		Array.Clear(Game_WarpJudge.equip, 0, 4);
		Game_EnemyBorn.beatc = 0; Game_WarpJudge.checkps = -1; Game_WarpJudge.filen = 0;
		Map_ButtonCtrl.zone = 0; Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[0]; Map_ButtonCtrl.openzf[0] = true;
	}
	public void Dispose() { Environment.SetEnvironmentVariable("PLAYERPREFS", null); }

	// Where My stands on that point or dot.
	static string At(string point)
	{
		// My is shown 0.16 above the point it stands on, and the string is built to match a
		// position in Host.Show's output.
		var p = Host.Get(point).transform.position;
		return "position " + new Vector3(p.x, p.y + 0.16f, 0);
	}

	[Fact]
	public void ANewFileShowsZoneZerosWarpShop()
	{
		var lines = Play.Run("map", "wait 1\n");
		Play.InOrder(lines, "scene map", "BGM bgm_2 volume 0.5", "Text SName_Lines: ワープ屋");
		// b_wpc[0] is 7, so a new file stands on Point_7, the warp shop, and Zone_1 stays hidden
		// because only openzf[0] is set.
		Assert.Contains(At("Point_7"), Host.Show("My"));
		Assert.False(Host.Get("Zone_1").activeSelf);
	}

	[Fact]
	public void WalkingToAnOpenCourseMovesMyAndShowsItsName()
	{
		// Two frames in, My is on the road's first dot, Line_0_0; five more and it has reached
		// Point_0, and the shown name has turned to course 0's.
		var lines = Play.Run("map", "wait 1\nclick Point_0\nwait 2\nshow My\nwait 5\nshow My\n");
		var shown = lines.FindAll(l => l.StartsWith("My: ")).Select(l => l.Split(", sprite")[0]);
		Assert.Equal(new[] { "My: active, " + At("Line_0_0"), "My: active, " + At("Point_0") }, shown);
		Play.InOrder(lines, "Text SName_Lines: ワープ屋", "SE se_0 volume 0.75", "Text SName_Lines: 1-1 草原の入口");
	}

	[Fact]
	public void ACourseNotYetOpenedSoundsSE4()
	{
		// goalf[0] is unset, so course 1 is shut: a refusal sound plays and My does not move.
		var lines = Play.Run("map", "wait 1\nclick Point_1\nwait 10\n");
		Assert.Contains("SE se_4 volume 0.75", lines);
		Assert.Contains(At("Point_7"), Host.Show("My"));
	}

	[Fact]
	public void EnteringStageZeroAsksForTheGame()
	{
		Map_ButtonCtrl.course = 0;
		var lines = Play.Run("map", "wait 1\nclick Point_0\nwait 46\n");
		Play.InOrder(lines, "SE se_2 volume 0.75", "BGM stopped", "scene game");
		Assert.Equal(0, Game_WarpJudge.stage);
		Assert.Equal(-1, Game_WarpJudge.area);
	}

	[Fact]
	public void Button14AsksForTheZoneSelect()
	{
		var lines = Play.Run("map", "wait 1\nclick Button_14\nwait 46\n");
		Play.InOrder(lines, "SE se_1 volume 0.75", "scene mapsel");
	}

	static object Call(Map_ButtonCtrl m, string name, params object[] args) =>
		typeof(Map_ButtonCtrl).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m, args);
	static T Field<T>(Map_ButtonCtrl m, string name) =>
		(T)typeof(Map_ButtonCtrl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m);

	/// <summary>
	/// One frame of the map builds the zone's course lists that the tests read.
	/// </summary>
	static Map_ButtonCtrl Load(int zone)
	{
		Map_ButtonCtrl.zone = zone;
		Map_ButtonCtrl.course = Shop0_ButtonCtrl.b_wpc[zone];
		Play.Run("map", "wait 1\n");
		return Host.Get("Map").GetComponent<Map_ButtonCtrl>();
	}

	/// <summary>The courses the map walks through from its current course to this one, or null.</summary>
	static int[] Way(Map_ButtonCtrl m, int to) =>
		(bool)Call(m, "SearchRoad_Neo", Map_ButtonCtrl.course, to) ? Field<int[]>(m, "via") : null;

	[Fact]
	public void EachZoneListsItsStagesThenTheWarpShopAtBwpcThenTheOtherShops()
	{
		for (int z = 0; z < 10; z++)
		{
			var m = Load(z);
			var crs = Field<List<int>>(m, "l_crsnum");
			// Course indexes run over the zone's stage numbers, then -1 to -4 for the shops; zone
			// 0 gives 0..6, -1, -2, -3, -4, so its warp shop is index 7.
			var want = Enumerable.Range(first[z], end[z] - first[z]).Concat(new[] { -1, -2, -3, -4 });
			Assert.Equal(want, crs);
			Assert.Equal(crs.IndexOf(-1), Shop0_ButtonCtrl.b_wpc[z]);
			Assert.True(crs.Count <= 14);	// Button_14 is the zone select's
			Assert.All(Field<List<string>>(m, "l_crsname"), n => Assert.False(string.IsNullOrEmpty(n)));
		}
	}

	[Fact]
	public void EachGoalOpensTheNextCourseOfItsZoneAndTheShopsBesideIt()
	{
		for (int z = 0; z < 9; z++)
		{
			var m = Load(z);
			int n = end[z] - first[z];
			var crs = Field<List<int>>(m, "l_crsnum");
			// via lists the courses walked from course 0 up to the target, without the shop the
			// walk starts from.
			Assert.Equal(new[] { 0 }, Way(m, 0));
			for (int k = 1; k < n; k++)
			{
				Assert.Null(Way(m, k));
				// Course k opens with the goal of the stage before it: in zone 1 (first 7), course
				// 1 needs goalf[7].
				Game_WarpJudge.goalf[first[z] + k - 1] = true;
				Assert.Equal(Enumerable.Range(0, k + 1), Way(m, k));
			}
			// Clearing every goal shuts the other shops again and leaves goalf clear for the next
			// zone.
			for (int s = -2; s >= -4; s--) Assert.NotNull(Way(m, crs.IndexOf(s)));
			Array.Clear(Game_WarpJudge.goalf, 0, 150);
			for (int s = -2; s >= -4; s--) Assert.Null(Way(m, crs.IndexOf(s)));
		}
	}

	[Fact]
	public void ZoneXsCoursesOpenWithEachZonesStatuesAndTheLastWith87Goals()
	{
		var m = Load(9);
		for (int k = 0; k < 10; k++)
		{
			Assert.Null(Way(m, k));
			// Statue flags are never cleared, so the earlier zones' stay set; for course 9, zone
			// 9's last stage, 73, is left out.
			for (int s = first[k]; s < end[k] - (k == 9 ? 1 : 0); s++) Game_WarpJudge.statuef[s] = true;
			if (k == 9)
			{
				// g below 73 sets goals 0-72 and the rest land on 75-87, skipping 73 and 74: that
				// is 86 goals, one short, so course 9 stays shut until goalf[148] makes 87.
				for (int g = 0; g < 86; g++) Game_WarpJudge.goalf[g < 73 ? g : g + 2] = true;
				Assert.Null(Way(m, k));
				Game_WarpJudge.goalf[148] = true;
			}
			Assert.Equal(Enumerable.Range(0, k + 1), Way(m, k));
		}
	}

	[Fact]
	public void TheWalkFollowsTheRoadsDotsBothWays()
	{
		var m = Load(0);
		Game_WarpJudge.goalf[0] = Game_WarpJudge.goalf[1] = true;
		var path = new[] { "Line_0_0", "Line_0_1", "Line_0_2", "Point_0", "Line_1_0", "Line_1_1", "Line_1_2", "Point_1", "Line_2_0", "Line_2_1", "Line_2_2", "Point_2" };
		Call(m, "SetRoot_Neo", 7, Way(m, 2));
		// l_walk holds the dots destination first, so it is reversed to read in walking order,
		// from Line_0_0 to Point_2, without the starting Point_7.
		var walk = Field<List<Vector2>>(m, "l_walk").Select(p => "position " + (Vector3)p).Reverse();
		Assert.Equal(path.Select(p => At(p)), walk);
		Map_ButtonCtrl.course = 2;
		Call(m, "SetRoot_Neo", 2, Way(m, 7));
		walk = Field<List<Vector2>>(m, "l_walk").Select(p => "position " + (Vector3)p);
		// On the way back the stored list is already Point_7, then Line_0_0 up to Line_2_2:
		// destination first, without Point_2 itself.
		Assert.Equal(path.Take(11).Prepend("Point_7").Select(p => At(p)), walk);
	}
}
