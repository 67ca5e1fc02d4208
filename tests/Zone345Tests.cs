using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Zones 3-5 (stages 23-46) through the start: their first stages, the boss of stage 29, and the lake, wind,
// rain and auto-scroll of Game_FieldScrl on the stages that have them.
public class Zone345Tests : IDisposable
{
	public Zone345Tests() { Play.Prefs(); }
	public void Dispose() { Environment.SetEnvironmentVariable("PLAYERPREFS", null); }

	/// <summary>The start's commands, with the test's own steps between them (done when the start reads on).</summary>
	class Script : TextReader
	{
		readonly Queue<object> items;
		public Script(object[] items) { this.items = new Queue<object>(items); }
		/// <summary>
		/// Strings are handed back as commands. Actions run when the start reads past them, so they
		/// act at that point in the game. An empty queue returns null and ends the script.
		/// </summary>
		public override string ReadLine()
		{
			while (items.Count > 0)
			{
				var i = items.Dequeue();
				if (i is string s) return s;
				((Action)i)();
			}
			return null;
		}
	}

	// Where the game goes on to a scene that the start's table may lack, the start stops there (exit 1).
	static List<string> Run(params object[] script)
	{
		var lines = new List<string>();
		Host.Print = lines.Add;
		// Cleared so that a fade left over from an earlier test does not carry into this run.
		FadeChange.isFadeIn = FadeChange.isFadeOut = false;
		Player.Run("game", new Script(script));
		Assert.Empty(Host.Errors);
		return lines;
	}

	/// <summary>Starts in that area at that tile, as a door or a story scene leaves it.</summary>
	static void At(int area, int x, int y)
	{
		Game_WarpJudge.area = area;
		Game_WarpJudge.warpp = new[] { area, x, y };
		Game_WarpJudge.missf = false;
		Game_StageInit.obgm = -1;
	}

	static Game_MyCtrl My => Play.My;
	/// <summary>The enemies, items, doors and goals that the area's data placed.</summary>
	static IEnumerable<Game_EnemyCtrl> Placed() => Play.Enemies().Where(e => e.GetID() >= 0);

	[Fact]
	public void FirstStageOfEachZoneStartsAndItsEnemiesAct()
	{
		foreach (var (stage, bgm) in new[] { (23, 6), (31, 7), (41, 8) })
		{
			GameTests.NewFile(stage);
			var at = new Dictionary<Game_EnemyCtrl, Vector2>();
			// Positions are taken 32 frames in and compared after 60 more.
			var lines = Run("wait 32", (Action)(() => { foreach (var e in Placed()) at[e] = e.GetPos(); }), "wait 60");
			Play.InOrder(lines, "scene game", "BGM bgm_" + bgm + " volume 0.5");
			Assert.Equal(1, Game_WarpJudge.gamef);
			Assert.True(at.Count >= 2, "stage " + stage);
			// The enemies placed in these zones are numbered 11 to 21.
			Assert.All(at.Keys, e => Assert.InRange(e.GetNum(), 11, 21));
			Assert.Contains(at, p => !p.Key.GetPos().Equals(p.Value));
		}
	}

	[Fact]
	public void WideStage43DrawsItsGateInFrontOfTheSwordswomen()
	{
		GameTests.NewFile(43);
		Play.Run("game", "wait 1\n");
		// Chip 187 draws at order 210, in front of the swordswomen, while its neighbour 185 stays
		// at 0.
		Assert.Equal(210, Host.Get("BGChip_5_187").GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(0, Host.Get("BGChip_5_185").GetComponent<SpriteRenderer>().sortingOrder);
	}

	[Fact]
	public void BossOfStage29IsReachedThenFoughtToItsEndAndZone4Opens()
	{
		GameTests.NewFile(29);
		Map_ButtonCtrl.openzf = new bool[10];
		At(1, 21, 7);	// at the door of area 1
		var lines = Run("wait 40", "press UpArrow", "wait 100");
		Play.AsksFor(lines, "demo_3");
		Assert.Equal(2, Game_WarpJudge.area);

		// Back as Demo_ButtonCtrl leaves it: the story seen, the same area and place.
		Game_WarpJudge.enddemof[14] = true;
		// The story flag set above counts as seen, so the game returns to the boss area instead of
		// the story.
		Game_EnemyCtrl boss = null;
		lines = Run("wait 34", (Action)(() =>
		{
			boss = Placed().Single(e => e.GetNum() == 43);
			Assert.True(Game_WarpJudge.bossf);
			// With life 1, the single X below ends the fight.
			boss.SetLife(1);	// the last blow
			My.SetPos(new Vector2(boss.GetPos().x - 30, My.GetPos().y));
		}), "press X", "wait 500");
		Play.InOrder(lines, "scene game", "BGM bgm_13 volume 0.5", "SE se_22 volume 0.75", "BGM stopped",
			"BGM bgm_19 volume 0.5", "BGM stopped");
		Play.AsksFor(lines, "demo_0");
		Assert.True(boss.GetDie());
		Assert.True(Game_WarpJudge.goalf[29]);
		Assert.True(Map_ButtonCtrl.openzf[4]);
		Assert.Equal(4, Map_ButtonCtrl.zone);
	}

	[Fact]
	public void LakeWindRainAndAutoScrollActOnTheSwordswoman()
	{
		// Lake (stage 32, water): after the submarine's help, walking off the shore she falls in with a splash, and is in the water.
		GameTests.NewFile(32);
		// The X closes the submarine's talk before she walks on off the shore.
		var lines = Run("wait 31", "press RightArrow 40", "wait 120", "press X", "press RightArrow 100", "wait 30");
		Assert.Contains("Text Talk_Lines: テツさん特製の乗り物、潜水艦！\\n水中を直線的に移動できる！", lines);
		Assert.Contains("SE se_20 volume 0.75", lines);
		Assert.NotEqual(0, My.GetLake());
		Assert.True(My.GetPos().y < Game_StageInit.lakeh);

		// Wind (stage 42, from the right): calm for 3 seconds, then it blows her back while she stands.
		GameTests.NewFile(42);
		// The wind count is reset, so the calm is timed from this start. At 178 frames she has not
		// yet moved.
		Game_FieldScrl.windc = 0;
		float x0 = 0;
		Run("wait 31", (Action)(() => x0 = My.GetPos().x), "wait 178",
			(Action)(() => Assert.Equal(x0, My.GetPos().x)), "wait 60");
		Assert.Equal(-1, Game_FieldScrl.windp);
		Assert.True(My.GetPos().x < x0 - 24, "pushed back");

		// Rain (stage 44, lightning): after 10 seconds the bolt falls where she stands, and takes all her life.
		GameTests.NewFile(44);
		// The rain count is reset, so the bolt comes within the 620 frames waited.
		Game_EnemyBorn.rainc = 0;
		lines = Run("wait 31", "wait 620");
		Play.InOrder(lines, "SE se_52 volume 0.75", "SE se_42 volume 0.75", "SE se_21 volume 0.75");
		Assert.Equal(0, Game_WarpJudge.mylife[0]);
		Assert.NotEqual(0, My.GetDie());

		// Auto-scroll (stage 28, to the right): the screen moves on without her.
		GameTests.NewFile(28);
		// Her x on the field stays at column 2's centre, 60, while the screen runs on. Her drawn
		// position therefore moves left by more than 1.4 units.
		Run("wait 31", (Action)(() => x0 = Host.Get("My_1P(Clone)").transform.position.x), "wait 100");
		Assert.InRange(Game_FieldScrl.scrx, 4 + 140, 4 + 160);
		Assert.Equal(2 * 24 + 12, My.GetPos().x);
		Assert.True(Host.Get("My_1P(Clone)").transform.position.x < x0 - 1.4f);
	}
}
