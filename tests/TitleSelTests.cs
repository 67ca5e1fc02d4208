/*
 * Drives the file select (titlesel) and the zone select (mapsel) with clicks, key and pad presses
 * and waits. Each test then checks the sounds, texts and objects that Host prints or shows, and
 * the PlayerPrefs file that Saved reads back. The constructor starts each test with an empty prefs
 * file, the select circle hidden at the middle and both volumes at 2, where BGM plays at 0.5 and
 * SE at 0.75. Most runs start at the title and reach the file select with ToSel.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The file select (titlesel) and the zone select (mapsel), reached as a player reaches them.
public class TitleSelTests : IDisposable
{
	// From the title to the file select: Return, then the 46 frames of the fade.
	const string ToSel = "wait 5\npress Return\nwait 46\n";

	public TitleSelTests()
	{
		Play.Prefs();
		// These are statics that keep their values from one run to the next, so each test resets
		// them.
		SelectCircleCtrl.cirf = false;
		SelectCircleCtrl.cirx = SelectCircleCtrl.ciry = 0;
		Title_ButtonCtrl.bgmvol = Title_ButtonCtrl.sevol = 2;
	}
	public void Dispose() { Environment.SetEnvironmentVariable("PLAYERPREFS", null); }

	/// <summary>Clicks, each let go for a frame so that the next is a new press.</summary>
	static string Clicks(params string[] targets) => string.Concat(targets.Select(t => "click " + t + "\nwait 1\n"));

	static string[] Saved() => File.ReadAllLines(Environment.GetEnvironmentVariable("PLAYERPREFS"));

	static int Key(KeyCode k) => new KeyCodeSetter().KKeyToNum(k);

	[Fact]
	public void FileMenuListsFourFiles()
	{
		Play.Prefs("File_1_Per=42");
		// rogo runs 250 frames into the title. File_1's 42% shows on label [2], so the file keys
		// count from 0 while the labels count from 1, on Buttons 0, 2, 4 and 6.
		var lines = Play.Run("rogo", "wait 250\n" + ToSel + Clicks("Button_0"));
		Play.InOrder(lines, "scene title", "scene titlesel", "SE se_1 volume 0.75", "Text T_Button_0: [1] 始めから",
			"Text T_Button_2: [2] 42%", "Text T_Button_4: [3] 始めから", "Text T_Button_6: [4] 始めから");
	}

	[Fact]
	public void EmptyFileStartsANewGameWithZoneZerosStory()
	{
		// Button_4 is the third file, so filen is 2; since that file is empty, a new game starts
		// at zone 0's warp shop with the new-file values.
		var lines = Play.Run("title", ToSel + Clicks("Button_0", "Button_4") + "wait 45\n");
		Play.InOrder(lines, "SE se_2 volume 0.75", "BGM stopped", "scene demo_0");
		Assert.Equal(2, Game_WarpJudge.filen);
		Assert.Equal(0, Map_ButtonCtrl.zone);
		Assert.Equal(Shop0_ButtonCtrl.b_wpc[0], Map_ButtonCtrl.course);
		Assert.True(Map_ButtonCtrl.openzf[0]);
		Assert.Equal(new[] { 0, -1 }, Game_WarpJudge.mychara);
		Assert.Equal(6, Game_WarpJudge.mylife[0]);
		Assert.Equal(100, Game_WarpJudge.point);
	}

	[Fact]
	public void VolumeButtonsChangeAndSaveTheVolumes()
	{
		// One BGM step from 2 gives 3, heard at 0.75, and the SE level ends at 0, so the next
		// sounds play at volume 0; the save holds just the two volume keys.
		var lines = Play.Run("title", ToSel + Clicks("Button_1", "Button_1", "Button_3", "Button_4", "Button_8"));
		Play.InOrder(lines, "BGM volume 0.75", "SE se_0 volume 0", "SE se_3 volume 0", "PlayerPrefs saved");
		Assert.Equal(new[] { "BGMVolume=3", "SEVolume=0" }, Saved());
		Assert.Equal("Menu_Option_P: active, position (0.00, 0.00, 0.00)", Host.Show("Menu_Option_P"));
	}

	[Fact]
	public void KeyConfigTakesThePressedKeysAndSavesThem()
	{
		var keys = new[] { KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D, KeyCode.J, KeyCode.K, KeyCode.L, KeyCode.P, KeyCode.C };
		// Nine presses fill the nine key slots in order, each prompt naming the next key; after
		// the last, se_50 plays and the save writes KeyConfig_0_0 to KeyConfig_0_8.
		var lines = Play.Run("title", ToSel + Clicks("Button_1", "Button_0", "Button_0", "Button_1")
			+ string.Concat(keys.Select(k => "press " + k + "\n")));
		Play.InOrder(lines, "Text T_Title_0: 上　：↑\\n下　：↓\\n左　：←\\n右　：→\\n跳　：C\\n剣　：X\\n弾　：Z\\n停止：Enter\\n交代：右Ctrl",
			"Text T_Title_0: 「上キー」\\nを割り当てよう", "SE se_2 volume 0.75", "Text T_Title_0: 「下キー」\\nを割り当てよう",
			"Text T_Title_0: 「キャラ交代キー」\\nを割り当てよう", "SE se_50 volume 0.75", "PlayerPrefs saved");
		Assert.Equal(keys.Select((k, i) => "KeyConfig_0_" + i + "=" + Key(k)), Saved());
		Assert.Equal("Menu_KConfig: active, position (0.00, 0.00, 0.00)", Host.Show("Menu_KConfig"));
	}

	[Fact]
	public void ResetButtonRestoresTheDefaultKeys()
	{
		Play.Prefs("KeyConfig_0_0=1", "KeyConfig_3_4=9", "SEVolume=1");
		// SEVolume=1 plays SE at 0.375, half of level 2's 0.75. Reset drops every KeyConfig key
		// but keeps that one and puts keyconf and padconf back to their defaults.
		var lines = Play.Run("title", ToSel + Clicks("Button_1", "Button_0", "Button_5"));
		Play.InOrder(lines, "SE se_1 volume 0.375", "PlayerPrefs saved");
		Assert.Equal(new[] { "SEVolume=1" }, Saved());
		Assert.Equal(Key(KeyCode.UpArrow), Title_ButtonCtrl.keyconf[0, 0]);
		Assert.Equal(27, Title_ButtonCtrl.padconf[1, 4]);
	}

	[Fact]
	public void SoundTestStepsAndPlaysTracks()
	{
		var lines = Play.Run("title", ToSel + Clicks("Button_1", "Button_2", "Button_1", "Button_1", "Button_2", "Button_0",
			"Button_3", "Button_5", "Button_6"));
		Play.InOrder(lines, "BGM stopped", "Text T_Title_1: 00", "Text T_Title_3: 00", "Text T_Title_1: 01", "Text T_Title_1: 02",
			"BGM bgm_1 volume 0.5", "Text T_Title_1: 01", "Text T_Title_3: 57", "SE se_57 volume 0.75", "BGM bgm_0 volume 0.5");
	}

	[Fact]
	public void HoldingDeleteThreeHundredFramesDeletesTheFile()
	{
		string[] kept = { "File_1_Per=7", "File_2_Goal_0=3", "File_2_Per=42", "File_2_Point=900" };
		Play.Prefs(kept);
		// Held for 299 frames, Button_5 deletes nothing; held for 300, the third file's File_2
		// keys go and its label turns back to a new game, while File_1 stays.
		var lines = Play.Run("title", ToSel + Clicks("Button_0") + "click Button_5 299\nwait 1\n");
		Assert.Equal(kept, Saved());
		Assert.DoesNotContain("SE se_49 volume 0.75", lines);
		lines = Play.Run("title", ToSel + Clicks("Button_0") + "click Button_5 300\n");
		Play.InOrder(lines, "Text T_Button_4: [3] 42%", "SE se_0 volume 0.75", "SE se_0 volume 0.25", "PlayerPrefs saved",
			"SE se_49 volume 0.75", "Text T_Button_4: [3] 始めから");
		Assert.Equal(new[] { "File_1_Per=7" }, Saved());
	}

	[Fact]
	public void BackReturnsToTheTitle()
	{
		var lines = Play.Run("title", ToSel + Clicks("Button_0", "Button_8", "Button_2") + "wait 45\n");
		Play.InOrder(lines, "scene titlesel", "SE se_1 volume 0.75", "SE se_3 volume 0.75", "SE se_3 volume 0.75", "scene title");
	}

	[Fact]
	public void RedCircleMovedByArrowsClicksWhatItIsOnWithReturn()
	{
		// The first Return shows the circle at the middle, where no button is; the second clicks.
		var lines = Play.Run("title", ToSel + "press Return\npress UpArrow 20\npress Return\n");
		// Twenty frames of UpArrow take the circle to y 0.60, onto Button_0, so only the later
		// Return clicks and se_1 sounds once.
		Assert.Single(lines, "SE se_1 volume 0.75");
		Play.InOrder(lines, "scene titlesel", "SE se_1 volume 0.75", "Text T_Button_0: [1] 始めから");
		Assert.Contains("position (0.00, 0.60, 0.00)", Host.Show("SelectCircle"));
	}

	[Fact]
	public void ZoneSelectSavesWhatTheFileSelectReadsBack()
	{
		bool[] demo = Flags(30, 0, 16), goal = Flags(150, 0, 5, 49, 149), statue = Flags(75, 74), equip = Flags(4, 1),
			wis = Flags(120, 3, 119), zones = Flags(10, 0, 9);
		Game_WarpJudge.enddemof = (bool[])demo.Clone(); Game_WarpJudge.goalf = (bool[])goal.Clone();
		Game_WarpJudge.statuef = (bool[])statue.Clone(); Game_WarpJudge.equip = (bool[])equip.Clone();
		Shop3_ButtonCtrl.endwisf = (bool[])wis.Clone(); Map_ButtonCtrl.openzf = (bool[])zones.Clone();
		Game_WarpJudge.filen = 1; Game_WarpJudge.deadc = 5; Game_WarpJudge.point = 345;
		Game_WarpJudge.mychara = new[] { 2, 0 }; Game_WarpJudge.mylife = new[] { 9, 6 }; Game_WarpJudge.mylevel = new[] { 2, 0 };
		Game_WarpJudge.tea = 1; Game_WarpJudge.coat = 0; Game_WarpJudge.spring = 2;
		Map_ButtonCtrl.zone = 3; Map_ButtonCtrl.course = 8;
		var lines = Play.Run("mapsel", Clicks("Button_10"));
		Play.InOrder(lines, "scene mapsel", "PlayerPrefs saved", "SE se_1 volume 0.75");
		var saved = Saved();
		// Flags are packed fifteen to a key, bit i standing for flag 15*key+i. Goals 0 and 5 give
		// Goal_0 = 1+32 = 33, goal 149 is bit 14 of Goal_9 (16384), and zones 0 and 9 give
		// OpenZone = 1+512 = 513.
		foreach (var kv in new[] { "File_1_Per=9", "File_1_Goal_0=33", "File_1_Goal_3=16", "File_1_Goal_9=16384", "File_1_EndDemo_1=2",
			"File_1_EndWisdom_0=8", "File_1_EndWisdom_7=16384", "File_1_OpenZone=513", "File_1_Statue_4=16384", "File_1_MapZone=3",
			"File_1_MapCourse=8", "File_1_Chara_0=2", "File_1_Life=9", "File_1_Level=2", "File_1_Point=345", "File_1_Equip=2" })
			Assert.Contains(kv, saved);

		// The statics are wiped, then loading file [2] through Button_2 must bring each value back
		// from the prefs.
		Game_WarpJudge.enddemof = new bool[30]; Game_WarpJudge.goalf = new bool[150]; Game_WarpJudge.statuef = new bool[75];
		Game_WarpJudge.equip = new bool[4]; Shop3_ButtonCtrl.endwisf = new bool[120]; Map_ButtonCtrl.openzf = new bool[10];
		Game_WarpJudge.mychara = new int[2]; Game_WarpJudge.mylife = new int[2]; Game_WarpJudge.mylevel = new int[2];
		Game_WarpJudge.filen = Game_WarpJudge.deadc = Game_WarpJudge.point = Game_WarpJudge.tea = Game_WarpJudge.spring = Map_ButtonCtrl.zone = 0;
		lines = Play.Run("title", ToSel + Clicks("Button_0", "Button_2"));
		Play.InOrder(lines, "Text T_Button_2: [2] 9%", "SE se_2 volume 0.75");
		Assert.Equal(demo, Game_WarpJudge.enddemof); Assert.Equal(goal, Game_WarpJudge.goalf); Assert.Equal(statue, Game_WarpJudge.statuef);
		Assert.Equal(equip, Game_WarpJudge.equip); Assert.Equal(wis, Shop3_ButtonCtrl.endwisf); Assert.Equal(zones, Map_ButtonCtrl.openzf);
		Assert.Equal((1, 5, 345, 1, 2, 3, 8), (Game_WarpJudge.filen, Game_WarpJudge.deadc, Game_WarpJudge.point, Game_WarpJudge.tea,
			Game_WarpJudge.spring, Map_ButtonCtrl.zone, Map_ButtonCtrl.course));
		Assert.Equal(new[] { 2, 0, 9, 6, 2, 0 }, Game_WarpJudge.mychara.Concat(Game_WarpJudge.mylife).Concat(Game_WarpJudge.mylevel));
	}

	[Fact]
	public void PadConfigRefusesAButtonAlreadyGivenAndRightClickSwapsTheSides()
	{
		var pads = new[] { KeyCode.Joystick1Button1, KeyCode.Joystick1Button1, KeyCode.Joystick1Button0, KeyCode.Joystick1Button4,
			KeyCode.Joystick1Button6, KeyCode.Joystick1Button9 };
		// The repeated Joystick1Button1 is refused with se_4, since jump already has it, so the
		// five slots take 1, 0, 4, 6 and 9.
		var lines = Play.Run("title", ToSel + Clicks("Button_1", "Button_0", "Button_2", "Button_1") + Clicks("0,0")
			+ string.Concat(pads.Select(k => "press " + k + "\nwait 1\n")));
		Play.InOrder(lines, "Text T_Title_0: 「ジャンプボタン」\\nを割り当てよう", "SE se_4 volume 0.75", "SE se_7 volume 0.75",
			"Text T_Title_0: 「剣攻撃ボタン」\\nを割り当てよう", "SE se_4 volume 0.75", "SE se_13 volume 0.75", "SE se_50 volume 0.75", "PlayerPrefs saved");
		Assert.Equal(new[] { "KeyConfig_2_0=1", "KeyConfig_2_1=0", "KeyConfig_2_2=4", "KeyConfig_2_3=6", "KeyConfig_2_4=9" }, Saved());

		// A right click swaps A and B, which adds 20 to each stored button (1 becomes 21, 0
		// becomes 20), and the text then names the B pad.
		lines = Play.Run("title", ToSel + Clicks("Button_1", "Button_0", "Button_2", "0,0 1 1"));
		Play.InOrder(lines, "PlayerPrefs saved", "Text T_Title_0: 跳　：Bパッド-01ボタン\\n剣　：Bパッド-00ボタン\\n弾　：Bパッド-04ボタン\\n"
			+ "停止：Bパッド-06ボタン\\n交代：Bパッド-09ボタン\\n\\n<size=8>右クリック、Shift、1ボタンでAB反転</size>");
		Assert.Equal(new[] { "KeyConfig_2_0=21", "KeyConfig_2_1=20", "KeyConfig_2_2=24", "KeyConfig_2_3=26", "KeyConfig_2_4=29" }, Saved());
	}

	[Fact]
	public void MainMenuLeftAloneThirtySecondsStirsTheSwordswoman()
	{
		// After 1799 idle frames Menu_G still has no sprite; six more frames bring se_41 and
		// grapChr_2, and a click on Button_0 sets grapChr_0.
		var lines = Play.Run("titlesel", "wait 1799\nshow Menu_G\nwait 6\nshow Menu_G\n" + Clicks("Button_0") + "show Menu_G\n");
		var shown = lines.Where(l => l.StartsWith("Menu_G")).ToList();
		Play.InOrder(lines, shown[0], "SE se_41 volume 0.75", shown[1]);
		Assert.Contains("sprite none,", shown[0]);
		Assert.Contains("sprite grapChr_2,", shown[1]);
		Assert.Contains("sprite grapChr_0,", shown[2]);
	}

	[Fact]
	public void EnemiesFlyAcrossAndLeaveOrBurstWhenClicked()
	{
		Play.Run("titlesel", "");
		GameObject e = null;
		// Up to 100 frames are stepped until the first enemy appears, 2.12 from the centre on one
		// side. Unity's == makes a destroyed object equal null, so the 900-frame loop stops once
		// it has gone.
		for (int i = 0; i < 100 && e == null; i++) { Host.Step(); e = Host.Get("TitleSel_Enemy(Clone)"); }
		float x = e.transform.position.x;
		Assert.Equal(2.12f, Math.Abs(x), 0.02f);
		Assert.NotNull(e.GetComponent<BoxCollider2D>());
		for (int i = 0; i < 900 && e != null; i++) Host.Step();
		Assert.True(e == null);
		var lines = new System.Collections.Generic.List<string>();
		Host.Print = lines.Add;
		// one sent in as TitleSel_ButtonCtrl sends them, away from the menu's buttons
		e = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/TitleSel_Enemy"));
		e.GetComponent<TitleSel_EnemyCtrl>().enh = -1;
		e.transform.position = new Vector3(1.95f, -1.0f, 0);
		Host.Step();
		Host.Point(e.transform.position);
		// One frame with the left button pressed over it bursts it: se_50 plays at 0.188, the
		// enemy is destroyed and a TitleSel_Clash is made.
		Host.Mouse(0, true);
		Host.Step();
		Host.Mouse(0, false);
		Assert.Contains("SE se_50 volume 0.188", lines);
		Assert.True(e == null);
		Assert.NotNull(Host.Get("TitleSel_Clash(Clone)"));
	}

	[Fact]
	public void ZoneSelectPicksTheSwordswomanAndCompanionThenGoesToTheMap()
	{
		Game_WarpJudge.mychara = new[] { 0, 1 }; Game_WarpJudge.mylife = new[] { 6, 2 };
		// Button_2 picks swordswoman 2 and Button_4 leaves the companion at -1; those two buttons
		// are lit and the others greyed.
		Play.InOrder(Play.Run("mapsel", Clicks("Button_2", "Button_4")), "SE se_0 volume 0.75", "SE se_0 volume 0.75");
		Assert.Equal(new[] { 2, -1 }, Game_WarpJudge.mychara);
		foreach (var (b, lit) in new[] { ("Button_2", true), ("Button_0", false), ("Button_4", true), ("Button_6", false) })
			Assert.Contains(lit ? "colour (1.00, 1.00, 1.00, 1.00)" : "colour (0.50, 0.50, 0.50, 1.00)", Host.Show(b));
		var lines = Play.Run("mapsel", Clicks("Button_9") + "wait 45\n");
		Play.InOrder(lines, "SE se_3 volume 0.75", "scene map");
		// The companion slot's life was 2 before the map was entered with Button_9.
		Assert.Equal(6, Game_WarpJudge.mylife[1]);
		lines = Play.Run("mapsel", Clicks("Button_11") + "wait 45\n");
		Play.InOrder(lines, "PlayerPrefs saved", "SE se_1 volume 0.75", "BGM stopped", "scene title");
	}

	/// <summary>
	/// Returns an array of n flags with only the given indexes set.
	/// </summary>
	static bool[] Flags(int n, params int[] set)
	{
		var f = new bool[n];
		foreach (var i in set) f[i] = true;
		return f;
	}
}
