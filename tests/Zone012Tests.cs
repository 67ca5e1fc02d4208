using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The stages of zones 0-2 (0-22), played through the start with the keys of the key config:
// arrows walk, C jumps, X swings the sword, Z shoots, Return pauses, RightControl changes the swordswoman,
// the keypad is the second player's.
public class Zone012Tests : IDisposable
{
	public Zone012Tests() { Play.Prefs(); GameTests.NewFile(3); }
	public void Dispose() { Environment.SetEnvironmentVariable("PLAYERPREFS", null); }

	List<string> lines;

	/// <summary>The stage from its start (or from its checkpoint, once taken), as the map starts it, faded in.</summary>
	List<string> Start(int stage)
	{
		Game_WarpJudge.stage = stage;
		// Area -1 asks for the stage's own start (or its checkpoint) rather than a warp target.
		Game_WarpJudge.area = -1;
		// 31 frames cover the fade-in.
		return lines = Play.Run("game", "wait 31\n");
	}

	/// <summary>In that area at that tile instead, as the game goes on after a story scene.</summary>
	List<string> At(int stage, int area, int x, int y)
	{
		Game_WarpJudge.stage = stage;
		Game_WarpJudge.area = area;
		Game_WarpJudge.warpp = new[] { area, x, y };
		// Cleared so that the run does not begin as it would after a miss.
		Game_WarpJudge.missf = false;
		Game_StageInit.obgm = -1;
		return lines = Play.Run("game", "wait 31\n");
	}

	/// <summary>Runs frames until the condition holds (at most max); a scene that the start's table lacks ends it.</summary>
	bool Until(Func<bool> done, int max)
	{
		for (int i = 0; i < max; i++)
		{
			if (done()) return true;
			// A scene missing from the start's table throws. Its message is added to lines, where
			// AsksFor looks for the scene that was asked for.
			try { Host.Step(); }
			catch (InvalidOperationException e) { lines.Add(e.Message); return false; }
		}
		// Checked once more, so a condition first met on the last frame still counts.
		return done();
	}
	void Wait(int n) => Until(() => false, n);
	/// <summary>
	/// The key is held for n frames and released after them. A scene change can cut this short.
	/// </summary>
	void Press(KeyCode k, int n = 1) { Host.Hold(k); Wait(n); Host.Release(k); }

	static Game_MyCtrl My => Play.My;
	/// <summary>
	/// The list is copied and nulls are dropped, because destroyed objects compare equal to null.
	/// </summary>
	static IEnumerable<Game_EnemyCtrl> Enemies => Play.Enemies().Where(e => e != null).ToList();
	static Game_EnemyCtrl Enemy(int num) => Enemies.FirstOrDefault(e => e.GetNum() == num && !e.GetDie());
	static float Dx(Game_EnemyCtrl e) => e.GetPos().x - My.GetPos().x;
	/// <summary>How far ahead (to the right) the nearest live enemy of that number is.</summary>
	static float Ahead(int num) => Enemies.Where(e => e.GetNum() == num && !e.GetDie() && Dx(e) > 0).Select(Dx).DefaultIfEmpty(9999).Min();

	/// <summary>The scene asked for at the end: where the start's table lacks it, the start stops there.</summary>

	[Theory]
	[InlineData(2, 44, 7)]	// the meadow's flag opens the jungle
	[InlineData(21, 41, 8)]	// the desert's flag opens the sky
	public void HighFlagIsATimeAttackClearThatOpensAHiddenZone(int stage, int ledge, int zone)
	{
		// A fresh array, so the assertion below shows that this clear opened the zone.
		Map_ButtonCtrl.openzf = new bool[10];
		At(stage, 0, ledge, 4);	// on the statue's ledge
		Host.Hold(KeyCode.RightArrow);
		Press(KeyCode.C, 12);	// up onto the flag's ledge
		Assert.True(Until(() => Game_WarpJudge.gamef == 3, 200));
		Host.Release(KeyCode.RightArrow);
		Assert.True(Game_WarpJudge.clearrf);
		Until(() => Host.Scene != "game", 600);
		// Time-attack clears are kept 75 slots above the stage's own slot; for stage 2 that is
		// goalf[77].
		Assert.True(Game_WarpJudge.goalf[stage + 75]);
		Assert.True(Map_ButtonCtrl.openzf[zone]);
		Assert.Equal(zone, Map_ButtonCtrl.zone);
		Play.AsksFor(lines, "demo_0");
	}

	[Fact]
	public void Stage3IsPlayedToItsGoalAndRespawnsAtItsCheckpointAfterAMiss()
	{
		Start(3);
		Host.Hold(KeyCode.RightArrow);
		// Column 8 starts at 8*24 = 192. The step stops her at x 181 or beyond, at most 11 short
		// of it.
		Assert.True(Until(() => My.GetPos().x >= 8 * 24 - 10 - 1, 120));	// the step stops her
		Press(KeyCode.C, 12);	// jump up onto it and on
		Assert.True(Until(() => My.GetJump() == 0 && Ahead(1) < 40, 300));
		Host.Release(KeyCode.RightArrow);
		Press(KeyCode.X);	// the sword
		Host.Hold(KeyCode.RightArrow);
		Assert.True(Until(() => Game_WarpJudge.point == 105, 120));	// its item picked up
		Assert.True(Until(() => Ahead(0) < 150, 300));
		Host.Release(KeyCode.RightArrow);
		Press(KeyCode.Z);	// a shot
		// Ahead returns 9999 when no live enemy of that number is ahead, so over 999 means the
		// shot beat it.
		Assert.True(Until(() => Ahead(0) > 999, 90));
		Host.Hold(KeyCode.RightArrow);
		Assert.True(Until(() => Game_WarpJudge.checkps == 3, 300));
		Assert.True(Until(() => Game_WarpJudge.missf, 300));	// into the pit
		Host.Release(KeyCode.RightArrow);
		Wait(300);
		Play.InOrder(lines, "SE se_7 volume 0.75", "SE se_13 volume 0.75", "SE se_47 volume 0.75", "SE se_14 volume 0.75",
			"SE se_25 volume 0.75", "BGM stopped");
		Play.AsksFor(lines, "map");

		// From the map again: she starts at the checkpoint, changes to Rin and reaches the goal.
		Game_WarpJudge.equip[3] = true;
		// The equip[3] flag set above lets the change key work. The start now puts her at the
		// checkpoint, column 26, at x 26*24+12 = 636.
		Start(3);
		Assert.Equal(new Vector2(26 * 24 + 12, 68).ToString(), My.GetPos().ToString());
		Press(KeyCode.RightControl);
		Assert.Equal(1, Game_WarpJudge.mychara[0]);
		Host.Hold(KeyCode.RightArrow);
		Assert.True(Until(() => My.GetPos().x >= 29 * 24, 120));
		Press(KeyCode.C, 20);
		Assert.True(Until(() => Game_WarpJudge.gamef == 3, 300));
		Host.Release(KeyCode.RightArrow);
		Wait(400);
		Play.InOrder(lines, "SE se_50 volume 0.75", "SE se_50 volume 0.75", "BGM bgm_19 volume 0.5", "BGM stopped");
		Play.AsksFor(lines, "map");
		Assert.True(Game_WarpJudge.goalf[3]);
		// Reaching the goal resets the checkpoint to -1.
		Assert.Equal(-1, Game_WarpJudge.checkps);
	}

	[Fact]
	public void LifeRunningOutEndsInGameOverAndTheMap()
	{
		Game_WarpJudge.mylife[0] = 1;
		At(1, 0, 4, 7);	// the enemy at column 10 walks to her
		Assert.True(Until(() => Game_WarpJudge.missf, 200));
		Wait(300);
		Play.InOrder(lines, "SE se_21 volume 0.75", "SE se_22 volume 0.75", "BGM stopped");
		Play.AsksFor(lines, "map");
		// After the game over her life is back to 6 and the death count is 1.
		Assert.Equal((6, 1), (Game_WarpJudge.mylife[0], Game_WarpJudge.deadc));
	}

	[Fact]
	public void PauseKeyStopsAndResumesTheGame()
	{
		At(1, 0, 4, 7);
		Press(KeyCode.Return);
		Assert.True(Game_WarpJudge.pausef);
		var (me, it) = (My.GetPos(), Enemy(0).GetPos());
		Host.Hold(KeyCode.RightArrow);
		Wait(40);
		Assert.Equal((me, it), (My.GetPos(), Enemy(0).GetPos()));
		Assert.True(Host.Get("Pause").GetComponent<SpriteRenderer>().enabled);
		Host.Release(KeyCode.RightArrow);
		Press(KeyCode.Return);
		Assert.False(Game_WarpJudge.pausef);
		Wait(5);
		Assert.True(Enemy(0).GetPos().x < it.x);
		// The pause sound plays twice, once when pausing and once when resuming.
		Assert.Equal(2, lines.Count(l => l == "SE se_6 volume 0.75"));
	}

	/// <summary>One frame's keys: walks up to the enemy and swings the sword at it; true once it is beaten or gone.</summary>
	static bool Aim(int num)
	{
		// Every key is released first, so only this frame's choice is held.
		Host.Release(KeyCode.LeftArrow); Host.Release(KeyCode.RightArrow); Host.Release(KeyCode.X);
		var b = Enemy(num);
		if (b == null) return true;
		float dx = Dx(b);
		// Beyond 34 px she walks toward it. Within that range X is held only on even frames, so
		// every swing is a fresh press.
		if (Math.Abs(dx) > 34) Host.Hold(dx > 0 ? KeyCode.RightArrow : KeyCode.LeftArrow);
		else if (Host.Frame % 2 == 0) Host.Hold(KeyCode.X);
		return false;
	}
	bool Fight(int num, int max) => Until(() => Aim(num), max);

	[Fact]
	public void BossOfStage5IsFoughtToItsEndThenZone1Opens()
	{
		Map_ButtonCtrl.openzf = new bool[10];
		At(5, 1, 19, 7);
		Host.Hold(KeyCode.RightArrow);
		Wait(20);
		Host.Release(KeyCode.RightArrow);
		Press(KeyCode.UpArrow);	// the door to area 2
		Wait(120);
		Play.InOrder(lines, "SE se_30 volume 0.75", "BGM stopped");
		Play.AsksFor(lines, "demo_2");
		// The door leaves her in area 2 at tile (3, 7).
		Assert.Equal(new[] { 2, 3, 7 }, Game_WarpJudge.warpp);

		// The story scene ends as Demo_ButtonCtrl ends it, and loads the game again: the boss's area.
		Game_WarpJudge.enddemof[11] = true;
		// The story flag set above counts as seen, so the game goes on to the boss area instead of
		// the story again.
		lines = Play.Run("game", "wait 31\n");
		Assert.Contains("BGM bgm_13 volume 0.5", lines);
		Assert.True(Game_WarpJudge.bossf);
		Assert.True(Fight(41, 3000));
		Wait(400);
		Play.InOrder(lines, "SE se_22 volume 0.75", "BGM stopped", "SE se_49 volume 0.75", "BGM bgm_19 volume 0.5", "BGM stopped");
		Play.AsksFor(lines, "demo_0");
		Assert.True(Game_WarpJudge.goalf[5]);
		Assert.True(Map_ButtonCtrl.openzf[1]);
		// The map cursor goes to zone 1 and to the course held in Shop0_ButtonCtrl.b_wpc[1].
		Assert.Equal((1, Shop0_ButtonCtrl.b_wpc[1]), (Map_ButtonCtrl.zone, Map_ButtonCtrl.course));
	}

	[Fact]
	public void TwoPlayersPlayStage4WithTheirOwnKeys()
	{
		Game_WarpJudge.mychara[1] = 1;
		Start(4);
		var two = Host.Get("My_2P(Clone)").GetComponent<Game_MyCtrl>();
		Assert.Equal(1, two.GetID());
		Assert.NotNull(Enemy(33));	// the buggy that is there for two only
		float x1 = My.GetPos().x, x2 = two.GetPos().x;
		Press(KeyCode.Keypad6, 30);	// 2P's right
		Assert.True(two.GetPos().x > x2 + 50);
		Assert.Equal(x1, My.GetPos().x);
		Press(KeyCode.Keypad3);	// 2P's jump
		Assert.Equal(1, two.GetJump());
		Wait(60);
		Press(KeyCode.Keypad9);	// 2P's change key: the second player leaves
		Assert.Equal(-1, Game_WarpJudge.mychara[1]);
		Wait(2);
		Assert.Null(Host.Get("My_2P(Clone)"));
		Assert.Contains("SE se_50 volume 0.75", lines);
	}

	[Theory]
	[InlineData(0, "BGM bgm_3 volume 0.5")]
	[InlineData(7, "BGM bgm_4 volume 0.5")]
	[InlineData(15, "BGM bgm_5 volume 0.5")]
	public void FirstStageOfEachZoneStartsAndItsEnemiesAct(int stage, string bgm)
	{
		Start(stage);
		Assert.Contains(bgm, lines);
		Host.Hold(KeyCode.RightArrow);
		Assert.True(Until(() => Enemies.Any(e => e.GetNum() <= 10), 300));
		Host.Release(KeyCode.RightArrow);
		var foes = Enemies.Where(e => e.GetNum() <= 10).ToList();
		var at = foes.Select(e => e.GetPos()).ToList();
		Wait(60);
		// Beaten enemies are null by now. It is enough that one of the others has moved.
		Assert.Contains(foes, e => e != null && !e.GetPos().Equals(at[foes.IndexOf(e)]));
	}

	[Fact]
	public void HelpPointsOfStage1StartTheirTalkThatStopsTheGameUntilAKey()
	{
		Start(1);
		Host.Hold(KeyCode.RightArrow);
		Assert.True(Until(() => Game_WarpJudge.talkf, 200));
		Assert.Contains("SE se_55 volume 0.563", lines);
		Assert.True(Host.Get("Talk_Back").GetComponent<UnityEngine.UI.Image>().enabled);
		float x = My.GetPos().x;
		// Her x divided by the 24-px tile gives column 12.
		Assert.Equal(12, (int)(x / 24));
		Wait(300);	// the lines are written out; the game stands still meanwhile
		Assert.Equal(x, My.GetPos().x);
		Assert.Contains("Text Talk_Lines: 落とし穴だ！！ 落ちないように注意！\\n落ちると、即・死亡だぞ！", lines);
		Press(KeyCode.X);
		Assert.False(Game_WarpJudge.talkf);
		Assert.False(Host.Get("Talk_Back").GetComponent<UnityEngine.UI.Image>().enabled);
		// The X that closed the talk also swung the sword, so the swing is waited out before the
		// jump.
		Wait(12);	// that key swung the sword too
		Press(KeyCode.C, 12);	// over the pit; the help behind her does not start again
		Assert.True(Until(() => Game_WarpJudge.talkf, 200));
		Assert.Equal(20, (int)(My.GetPos().x / 24));
		Host.Release(KeyCode.RightArrow);
		Wait(2);
		// The first X writes the whole line out at once, and the second closes the talk.
		Press(KeyCode.X);	// the whole line at once
		Wait(2);
		Press(KeyCode.X);
		Assert.False(Game_WarpJudge.talkf);
		Assert.Contains("Text Talk_Lines: 剣マークのブロックは、攻撃を当てて破壊できる！", lines);
		Assert.Equal(2, lines.Count(l => l == "SE se_55 volume 0.563"));
	}

	// ---- the rules that these rest on ----

	[Fact]
	public void TouchHurtsThenSheIsInvincibleForAWhileAndACoatTakesTheBlowInstead()
	{
		Game_WarpJudge.mylevel[0] = 1;
		At(1, 0, 4, 7);	// the walker at column 10 comes to her, goes on to the wall behind her and back through her
		Assert.True(Until(() => Game_WarpJudge.mylife[0] < 6, 200));
		// One touch takes life from 6 to 5 and level from 1 to 0, then leaves her invincible for
		// 134 frames.
		Assert.Equal((5, 0, 134), (Game_WarpJudge.mylife[0], Game_WarpJudge.mylevel[0], My.GetMuteki()));
		Assert.True(Until(() => My.GetMuteki() == 0, 200));
		Assert.True(Enemy(0).GetPos().x > My.GetPos().x);	// it went through her meanwhile
		Assert.Equal(5, Game_WarpJudge.mylife[0]);
		(Game_WarpJudge.coat, Game_WarpJudge.mylevel[0]) = (1, 1);
		// The coat and level set above change the outcome: the coat takes the next blow, so life
		// stays 5 and level stays 1.
		Host.Hold(KeyCode.RightArrow);	// after it
		Assert.True(Until(() => Game_WarpJudge.coat == 0, 300));
		Assert.Equal((5, 1, 134), (Game_WarpJudge.mylife[0], Game_WarpJudge.mylevel[0], My.GetMuteki()));
		Assert.Equal(2, lines.Count(l => l == "SE se_21 volume 0.75"));
	}

	[Fact]
	public void ItemsGivePointsLifeLevelAndTheStatue()
	{
		At(3, 0, 4, 7);
		Game_WarpJudge.mylife[0] = 9;
		void Take(int kind)
		{
			// Spawns item 37 of the given kind on top of her, so she picks it up within a few
			// frames.
			Host.Get("EnemyParent").GetComponent<Game_EnemyBorn>().EnemyBorn(-1, 37, My.GetPos().x, My.GetPos().y, null, kind, 0);
			Assert.True(Until(() => Enemy(37) == null, 60));
		}
		Take(0); Take(1);
		Assert.Equal(155, Game_WarpJudge.point);
		Take(2); Take(2);
		// Two life items from 9 stop at 10.
		Assert.Equal(10, Game_WarpJudge.mylife[0]);	// not past 10
		Game_WarpJudge.mylife[0] = 3;
		Take(3);
		Assert.Equal(10, Game_WarpJudge.mylife[0]);
		Take(4); Take(4); Take(4);
		Assert.Equal(2, Game_WarpJudge.mylevel[0]);
		Assert.Equal((false, false), (Game_WarpJudge.statuesf[0], Game_WarpJudge.statuesf[1]));
		Take(5);
		Assert.True(Game_WarpJudge.statuesf[0]);
		// Once the checkpoint is taken, the statue counts in the second slot.
		Game_WarpJudge.checkps = 3;	// after the checkpoint it counts as found from there
		Take(5);
		Assert.True(Game_WarpJudge.statuesf[1]);
		Play.InOrder(lines, "SE se_23 volume 0.75", "SE se_23 volume 0.75", "SE se_24 volume 0.75");
	}

	[Fact]
	public void DoorOpensToItsWarpOnlyForTheUpKeyOnTheGround()
	{
		At(1, 0, 43, 7);
		Host.Hold(KeyCode.C);
		Wait(4);
		Press(KeyCode.UpArrow);	// in the air: nothing
		Host.Release(KeyCode.C);
		Assert.DoesNotContain("SE se_30 volume 0.75", lines);
		Assert.True(Until(() => My.GetJump() == 0, 100));
		Press(KeyCode.UpArrow);
		Assert.Contains("SE se_30 volume 0.75", lines);
		Assert.True(Until(() => Game_WarpJudge.area == 1 && Game_WarpJudge.gamef == 1, 200));
		Assert.Equal(new Vector2(2 * 24 + 12, 68).ToString(), My.GetPos().ToString());
		Assert.Equal(24, Game_StageInit.fldw);
	}

	[Fact]
	public void BeatenEnemyStaysAwayUntilItsRespawnCountRunsOut()
	{
		At(3, 0, 11, 7);
		// Exactly one field entry holds enemy 14, and its index reaches that entry's flags and
		// respawn count.
		int i = Enumerable.Range(0, Game_StageInit.fldenc).Single(k => Game_StageInit.flden[k, 0] == 14);
		Host.Hold(KeyCode.RightArrow);
		Assert.True(Until(() => Ahead(1) < 40, 100));
		Host.Release(KeyCode.RightArrow);
		Press(KeyCode.X);
		Assert.True(Until(() => Game_StageInit.fldenrc[i] > 0, 60));
		Assert.False(Game_StageInit.fldenf[i]);
		Assert.InRange(Game_StageInit.fldenrc[i], 550, 600);
		Press(KeyCode.Return);
		int rc = Game_StageInit.fldenrc[i];
		Wait(30);
		Assert.Equal(rc, Game_StageInit.fldenrc[i]);	// paused: the count stands
		Press(KeyCode.Return);
		rc = Game_StageInit.fldenrc[i];
		Wait(30);
		// Unpaused, the count falls by one each frame, so 30 frames take off 30.
		Assert.Equal(rc - 30, Game_StageInit.fldenrc[i]);

		// Out of sight and back while it counts: it does not come; after it ran out, it does.
		Host.Hold(KeyCode.RightArrow);
		// Scrolling past 14*24+72 = 408 takes column 14 out of sight. Scrolling back under 336
		// brings it in again.
		Assert.True(Until(() => Game_FieldScrl.scrx > 14 * 24 + 72, 300));
		Host.Release(KeyCode.RightArrow);
		Host.Hold(KeyCode.LeftArrow);
		Assert.True(Until(() => Game_FieldScrl.scrx < 14 * 24, 300));
		Host.Release(KeyCode.LeftArrow);
		Assert.Null(Enemy(1));
		Assert.True(Until(() => Game_StageInit.fldenrc[i] == 0, 600));
		Host.Hold(KeyCode.RightArrow);
		Assert.True(Until(() => Game_FieldScrl.scrx > 14 * 24 + 72, 300));
		Host.Release(KeyCode.RightArrow);
		Host.Hold(KeyCode.LeftArrow);
		Assert.True(Until(() => Enemy(1) != null, 300));
		Assert.True(Game_StageInit.fldenf[i]);
	}

	[Fact]
	public void BossLifeGaugeShowsItsLifeAndItIsInvincibleAfterEachHit()
	{
		At(5, 2, 9, 7);
		var gauge = Host.Get("Life_2").GetComponent<SpriteRenderer>();
		var back = Host.Get("LifeB_2").GetComponent<SpriteRenderer>();
		Assert.True(gauge.enabled && back.enabled);
		// 32 life fills a 160-px gauge at 5 px each, so 30 life shows as 150.
		Assert.Equal((32, 32), (Game_WarpJudge.bosslifem, Game_WarpJudge.bosslifegl));
		Assert.Equal(new Vector2(160, 16), back.size);
		Assert.Equal(new Vector2(160, 16), gauge.size);
		var boss = Enemy(41);
		Assert.True(Until(() => boss.GetLife() < 32 || Aim(41), 600));
		Assert.Equal(30, boss.GetLife());
		Assert.Equal(new Vector2(150, 16), gauge.size);
		Assert.Equal(60, boss.GetMuteki());
		int swings = lines.Count(l => l == "SE se_13 volume 0.75");
		// The && false keeps the swings going for all 40 frames while it is invincible.
		Until(() => Aim(41) && false, 40);	// at it on and on meanwhile: it takes nothing
		Assert.True(lines.Count(l => l == "SE se_13 volume 0.75") > swings);
		Assert.Equal(30, boss.GetLife());
		Assert.True(Fight(41, 3000));
		// At the end the gauge is empty, while its back keeps its full 160 px.
		Assert.Equal(new Vector2(0, 16), gauge.size);
		Assert.Equal(new Vector2(160, 16), back.size);
	}
}
