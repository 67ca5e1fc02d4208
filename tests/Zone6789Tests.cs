using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Zones 6-9 (stages 47-73): their first stages, the time-attack flag, the last stage 49 and zone X's last stage 73.
public class Zone6789Tests : IDisposable
{
	public Zone6789Tests() { Play.Prefs(); }
	public void Dispose() { Environment.SetEnvironmentVariable("PLAYERPREFS", null); }

	List<string> lines;

	/// <summary>Runs the stage; a scene that the start's table lacks stops it there (the lines say which).</summary>
	List<string> Run(string commands)
	{
		lines = new List<string>();
		Host.Print = lines.Add;
		// Cleared so that a fade left over from an earlier test does not carry into this run.
		FadeChange.isFadeIn = FadeChange.isFadeOut = false;
		Player.Run("game", new StringReader(commands));
		Assert.Empty(Host.Errors);
		return lines;
	}

	/// <summary>More frames, as the start runs them, until a scene change leaves the stage.</summary>
	void Steps(int n)
	{
		// Stops at a scene change. Steps after it would run in a scene these tests do not use.
		for (int i = 0; i < n && Host.Scene == "game"; i++)
		{
			try { Host.Step(); } catch (InvalidOperationException e) { lines.Add(e.Message); break; }
		}
		Assert.Empty(Host.Errors);
	}

	void StepsUntilClear()
	{
		// At most 600 frames to reach the clear state, then one more frame so that the clear's own
		// step runs.
		for (int i = 0; i < 600 && Game_WarpJudge.gamef != 3; i++) Steps(1);
		Assert.Equal(3, Game_WarpJudge.gamef);
		Steps(1);
	}


	/// <summary>Starts in that area at that tile, as after a door or a story scene.</summary>
	static void At(int area, int x, int y)
	{
		Game_WarpJudge.area = area;
		Game_WarpJudge.warpp = new[] { area, x, y };
		Game_WarpJudge.missf = false;
		// Reset so that statues from an earlier test do not count here.
		Game_WarpJudge.statuesf = new bool[2];	// as the start of the section left them
		Game_StageInit.obgm = -1;
	}

	static IEnumerable<Game_EnemyCtrl> Enemies() => Play.Enemies();

	static bool PauseShown => Host.Get("Pause").GetComponent<SpriteRenderer>().enabled;

	[Fact]
	public void FirstStageOfEachZoneStartsAndItsEnemiesAct()
	{
		foreach (var (stage, bgm, flyer) in new[] { (47, 9, 22), (50, 10, 22), (57, 11, 24), (64, 12, 22) })
		{
			GameTests.NewFile(stage);
			Run("wait 31\n");
			Assert.Contains("BGM bgm_" + bgm + " volume 0.5", lines);
			Assert.Equal(1, Game_WarpJudge.gamef);
			// Each zone's flyer has its own number: 22 in most, 24 in the third.
			var f = Enemies().First(e => e.GetNum() == flyer);
			float x = f.GetPos().x;
			Steps(30);
			Assert.True(f.GetPos().x < x, "stage " + stage + ": the flyer comes at her");
			Assert.False(Game_WarpJudge.missf);
		}
	}

	[Fact]
	public void TimeAttackFlagClearsTheStageUnderItsSecondIndex()
	{
		GameTests.NewFile(53);
		At(0, 46, 3);	// on the high ledge, left of the flag that stands on the left
		Run("wait 31\npress RightArrow 15\n");
		Assert.Contains("SE se_50 volume 0.75", lines);
		StepsUntilClear();
		Assert.True(Game_WarpJudge.clearrf);
		Assert.Contains("BGM bgm_19 volume 0.5", lines);
		Assert.True(PauseShown);	// the time-attack picture, as on every stage but 49 and 73
		Steps(400);
		Play.AsksFor(lines, "map");
		// The time-attack clear goes in slot 53+75 = 128 and leaves the stage's own slot unset.
		Assert.True(Game_WarpJudge.goalf[53 + 75]);
		Assert.False(Game_WarpJudge.goalf[53]);
	}

	[Fact]
	public void IronBallOfStage49FallsBehindHerAndSheOutrunsItAfterTheWarning()
	{
		GameTests.NewFile(49);
		Run("wait 31\npress RightArrow 40\nwait 120\npress X\nwait 5\npress RightArrow 152\npress C 14\npress RightArrow 40\n");
		Assert.Contains("Text Talk_Lines: 戦慄！！ 巨大鉄球が迫ってくる！\\nワシにかまうな、走れっ！！", lines);
		var ball = Enemies().Single(e => e.GetNum() == 29);
		// The ball's second act value is 0 while it sleeps and 1 once it falls.
		Assert.Equal(0, ball.GetAct(1));	// asleep above the screen
		Host.Hold(KeyCode.RightArrow);
		Steps(100);
		Assert.Equal(1, ball.GetAct(1));
		Assert.True(Play.My.GetPos().x > ball.GetPos().x + 100);
		Assert.False(Game_WarpJudge.missf);
		Assert.True(Game_WarpJudge.mylife[0] > 0);
	}

	[Fact]
	public void LastStagesDoorLeadsToTheLastBossStory()
	{
		GameTests.NewFile(49);
		At(0, 47, 7);
		Run("wait 40\npress UpArrow\n");
		Steps(150);
		Play.InOrder(lines, "SE se_30 volume 0.75", "BGM stopped");
		Play.AsksFor(lines, "demo_4");
		Assert.Equal(1, Game_WarpJudge.area);
	}

	[Theory]
	[InlineData(false, "demo_5")]
	[InlineData(true, "staff_1")]
	public void LastBossBeatenEndsTheStory(bool endingSeen, string next)
	{
		GameTests.NewFile(49);
		Game_WarpJudge.enddemof[17] = true;
		Game_WarpJudge.enddemof[21] = endingSeen;
		At(1, 2, 7);	// back in the boss area after the story scene
		Run("wait 31\n");
		Assert.Contains("BGM bgm_14 volume 0.5", lines);
		Assert.True(Game_WarpJudge.bossf);
		var boss = Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>();
		Assert.Equal(49, boss.GetNum());
		// Damage equal to its life ends it in one blow.
		boss.DamageEnemy(null, 0, 1, false, boss.GetLife());	// the last blow
		Assert.Contains(Enemies(), e => e.GetNum() == 37 && e.GetAct(0) == 5);	// it leaves the statue
		StepsUntilClear();
		Assert.False(Game_WarpJudge.clearrf);
		Assert.False(PauseShown);	// stage 49 hides it while the next scene loads
		Assert.DoesNotContain("BGM bgm_19 volume 0.5", lines);
		Steps(100);
		Play.AsksFor(lines, next);
		Assert.True(Game_WarpJudge.goalf[49]);
	}

	// Zone 8's boss 46 holds a missile before it shoots, zone 7's boss 47 a bomb before it throws: each goes with its boss.
	[Theory]
	[InlineData(61, 19, 70)]
	[InlineData(54, 18, 71)]
	public void WhatABossHoldsGoesWhenTheBossIsRemoved(int stage, int story, int held)
	{
		GameTests.NewFile(stage);
		Game_WarpJudge.enddemof[story] = true;
		At(2, 2, 7);
		Run("wait 31\n");
		Game_EnemyCtrl shot = null;
		for (int i = 0; i < 600 && shot == null; i++)
		{
			Steps(1);
			// An act value of -1 marks a shot that the boss still holds.
			shot = Enemies().FirstOrDefault(e => e != null && e.GetNum() == held && e.GetAct(1) == -1);
		}
		Assert.NotNull(shot);
		Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>().DestroyEnemy(false);
		Steps(2);
		// Compared with == because a destroyed object equals null only through Unity's equality.
		Assert.True(shot == null);	// destroyed
	}

	[Fact]
	public void ZoneXLastStageIsSoraAtLevelOneUntilCleared()
	{
		foreach (var cleared in new[] { false, true })
		{
			GameTests.NewFile(73);
			Game_WarpJudge.goalf[73] = cleared;
			Game_WarpJudge.mychara = new[] { 2, -1 };
			Game_WarpJudge.mylevel = new[] { 2, 0 };
			Game_WarpJudge.equip[3] = true;	// the change key works
			Run("wait 31\npress RightControl\nwait 5\n");
			Assert.Contains("SE se_50 volume 0.75", lines);
			// Before the stage is cleared, the change gives character 0 at level 0. Once it is
			// cleared, character 3 keeps level 2.
			Assert.Equal(cleared ? (3, 2) : (0, 0), (Game_WarpJudge.mychara[0], Game_WarpJudge.mylevel[0]));
		}
		At(0, 27, 7);	// on the door to the boss area
		Run("wait 40\npress UpArrow\n");
		Steps(150);
		Play.AsksFor(lines, "demo_2");
	}

	[Fact]
	public void ZoneXLastBossGivesTheStatueAndTheLastStory()
	{
		GameTests.NewFile(73);
		Game_WarpJudge.enddemof[20] = true;
		At(1, 2, 7);
		Run("wait 31\n");
		var boss = Game_WarpJudge.bossob.GetComponent<Game_EnemyCtrl>();
		Assert.Equal(50, boss.GetNum());
		boss.DamageEnemy(null, 0, 1, false, boss.GetLife());
		Assert.True(Game_WarpJudge.statuesf[0]);
		StepsUntilClear();
		Assert.False(PauseShown);
		Steps(100);
		Play.AsksFor(lines, "demo_2");
		Assert.Equal(74, Game_WarpJudge.stage);	// demo_2 tells the last story, then sets 73 back
		Assert.True(Game_WarpJudge.goalf[73]);
		Assert.True(Game_WarpJudge.statuef[73]);
	}
}
