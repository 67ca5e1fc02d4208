using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The four shops of the map, run through the start from the state that a new save file sets.
public class ShopTests : IDisposable
{
	public ShopTests()
	{
		Play.Prefs();
		// As TitleSel_ButtonCtrl.SelectFile leaves an empty file: Sora alone, life 6, level 1, 100 points.
		Game_WarpJudge.mychara = new[] { 0, -1 };
		Game_WarpJudge.mylife = new[] { 6, 6 };
		Game_WarpJudge.mylevel = new[] { 0, 0 };
		Game_WarpJudge.point = 100;
		Game_WarpJudge.tea = Game_WarpJudge.coat = Game_WarpJudge.spring = 0;
		// Fresh arrays replace whatever an earlier test left in these statics.
		Game_WarpJudge.equip = new bool[4];
		Game_WarpJudge.enddemof = new bool[30];
		Shop3_ButtonCtrl.endwisf = new bool[120];
		Map_ButtonCtrl.openzf = new bool[10];
		Map_ButtonCtrl.zone = 0;
		Map_ButtonCtrl.course = 7;
		// At 2 the sound lines in these tests read BGM volume 0.5 and SE volume 0.75.
		Title_ButtonCtrl.bgmvol = Title_ButtonCtrl.sevol = 2;
		for (int i = 0; i < 9; i++) Title_ButtonCtrl.keyconf[0, i] = keys[i];	// Title_ButtonCtrl's defaults
		SelectCircleCtrl.cirf = false;
	}
	public void Dispose() { Environment.SetEnvironmentVariable("PLAYERPREFS", null); }
	static readonly int[] keys = { 96, 30, 62, 82, 20, 99, 101, 80, 85 };

	// Fade in and walk in, then for each line: a key shows it whole, the next key goes on.
	const string In = "wait 80\n";
	/// <summary>
	/// The frames between presses let each Z count as a new press.
	/// </summary>
	static string Lines(int n) => string.Concat(Enumerable.Repeat("press Z\nwait 2\npress Z\nwait 1\n", n));
	// Walk out and fade out.
	const string Out = "wait 80\n";

	// Leaving a shop asks for the scene `map`; where the start's table lacks it, the start stops there (exit 1).
	static List<string> Run(string scene, string commands)
	{
		var lines = new List<string>();
		Host.Print = lines.Add;
		FadeChange.isFadeIn = FadeChange.isFadeOut = false;
		Player.Run(scene, new StringReader(commands));
		Assert.Empty(Host.Errors);
		return lines;
	}
	/// <summary>
	/// Text lines print a newline as the two characters backslash and n.
	/// </summary>
	static string Said(string text) => "Text Talk_Lines: " + text.Replace("\n", "\\n");

	[Fact]
	public void SageIntroducesHimselfOnceOnly()
	{
		var lines = Run("shop_3", In + Lines(4) + "click Button_8\n" + Lines(1) + Out);
		Play.InOrder(lines, "scene shop_3", Said("ほっほっ、よう来たのう。\n儂はこの地に住む、賢者じゃ。"),
			Said("さて、どの教えを聞きたいかの？"), "Text T_Button_0: 操作キー", "SE se_3 volume 0.75");
		Play.AsksFor(lines, "map");
		// Index 26 marks the sage's greeting as heard, and later visits use the shorter one.
		Assert.True(Game_WarpJudge.enddemof[26]);
		lines = Run("shop_3", In + Lines(1));
		Assert.Contains(Said("ほっほっ、また来たか。\nどの教えを聞きたいかの？"), lines);
		Assert.DoesNotContain(Said("ほっほっ、よう来たのう。\n儂はこの地に住む、賢者じゃ。"), lines);
	}

	[Fact]
	public void HeardTeachingIsMarkedInTheMenu()
	{
		Game_WarpJudge.enddemof[26] = true;
		var lines = Run("shop_3", In + Lines(1) + "click Button_2\n" + Lines(3));
		Play.InOrder(lines, "Text T_Button_2: ポイント", "SE se_1 volume 0.75",
			Said("店では、値段の8割のポイントがあれば買える。\n足りん分はおまけで、ポイントは0で止まるぞい。"),
			"Text T_Button_2: ポイント<size=\"12\"> - 済</size>");
		// Only Button_2's teaching is marked, at index 2.
		Assert.Equal(new[] { 2 }, Enumerable.Range(0, 120).Where(i => Shop3_ButtonCtrl.endwisf[i]));
	}

	[Fact]
	public void SagesWayOutReturnsToTheMap()
	{
		Game_WarpJudge.enddemof[26] = true;
		var lines = Run("shop_3", In + Lines(1) + "click Button_8\n" + Lines(1) + Out);
		Play.InOrder(lines, "SE se_3 volume 0.75", Said("教えを忘れずにの。 また来るがよい。"));
		Play.AsksFor(lines, "map");
	}

	[Fact]
	public void WarpShopIntroducesOnceThenWarpsToAnOpenedZone()
	{
		Map_ButtonCtrl.openzf[0] = Map_ButtonCtrl.openzf[3] = true;
		var lines = Run("shop_0", In + Lines(6) + "click Button_0\n" + Lines(2) + Out);
		Play.InOrder(lines, Said("あっ、ソラ！ 大丈夫？\n大変な目に会っちゃったね…。"), Said("じゃ、行きたいゾーンを選んでね。"),
			"SE se_1 volume 0.75", Said("うん、故郷とユウさんのために、私頑張るよ！"));
		Play.AsksFor(lines, "map");
		// Index 23 marks the warp shop's greeting as heard.
		Assert.True(Game_WarpJudge.enddemof[23]);
		lines = Run("shop_0", In + Lines(1) + "click Button_3\n" + Lines(1) + Out);
		Play.InOrder(lines, Said("あっ、どこかへワープする？\nじゃ、行きたいゾーンを選んでね。"), "SE se_1 volume 0.75",
			Said("この先も頑張ってね！"));
		Play.AsksFor(lines, "map");
		Assert.Equal(3, Map_ButtonCtrl.zone);
		// A warp lands on the new zone's warp shop course.
		Assert.Equal(Shop0_ButtonCtrl.b_wpc[3], Map_ButtonCtrl.course);
	}

	[Fact]
	public void CapsuleRefillsLifeForItsPoints()
	{
		Game_WarpJudge.enddemof[24] = true;
		// The refill costs 200 and 80% of that, 160, is enough to buy it, so 300 points pay the
		// full 200 and leave 100.
		Game_WarpJudge.point = 300;
		Game_WarpJudge.mylife[0] = 3;
		var lines = Run("shop_1", In + Lines(1) + "click Button_0\nwait 130\n");
		Play.InOrder(lines, "SE se_1 volume 0.75", Said("はーい、体力ぜんかーい！！"), "SE se_24 volume 0.75");
		Assert.Equal(10, Game_WarpJudge.mylife[0]);
		Assert.Equal(100, Game_WarpJudge.point);
		// At life 10, Life_0 is drawn 100 wide.
		Assert.Equal(new Vector2(100, 16), Host.Get("Life_0").GetComponent<SpriteRenderer>().size);
		Assert.True(Host.Get("Menu").activeSelf);
	}

	[Fact]
	public void CapsuleRefusesWhenPointsFallShort()
	{
		Game_WarpJudge.enddemof[24] = true;
		Game_WarpJudge.mylife[0] = 3;
		var lines = Run("shop_1", In + Lines(1) + "click Button_0\nwait 130\n");
		Assert.Contains("SE se_4 volume 0.75", lines);
		Assert.DoesNotContain("SE se_1 volume 0.75", lines);
		Assert.Equal(3, Game_WarpJudge.mylife[0]);
		Assert.Equal(100, Game_WarpJudge.point);
		// A button that can't be afforded is drawn at half colour.
		Assert.Contains("colour (0.50, 0.50, 0.50, 1.00)", Host.Show("Button_0"));
	}

	[Fact]
	public void CapsuleRaisesTheSwordLevelForItsPoints()
	{
		Game_WarpJudge.enddemof[24] = true;
		var lines = Run("shop_1", In + Lines(1) + "click Button_1\nwait 130\n");
		Play.InOrder(lines, "SE se_1 volume 0.75", Said("そーれ、レベルマーックス！！"));
		Assert.Equal(2, Game_WarpJudge.mylevel[0]);
		Assert.Equal(0, Game_WarpJudge.point);
	}

	[Fact]
	public void TeaShopSellsAndEquipsTeaCoatAndSpring()
	{
		Game_WarpJudge.enddemof[25] = true;
		Game_WarpJudge.point = 1000;
		Map_ButtonCtrl.zone = 1;	// 紅茶(銅)、合羽(銅)、ジャンプ台(銅)
		var lines = Run("shop_2", In + Lines(1) + "click Button_0\nwait 130\nclick Button_1\nwait 130\nclick Button_2\nwait 130\n");
		Play.InOrder(lines, "Text T_Button_0: 紅茶(銅)<size=\"12\"> - 50PT</size>", Said("赤銅紅茶、あざすっ！！"),
			Said("赤銅合羽、あざすっ！！"), Said("赤銅跳び台、あざすっ！！"));
		Assert.Equal((2, 2, 2), (Game_WarpJudge.tea, Game_WarpJudge.coat, Game_WarpJudge.spring));
		// The three cost 50, 90 and 140 points, 280 in all, which leaves 720.
		Assert.Equal(1000 - 50 - 90 - 140, Game_WarpJudge.point);
		for (int i = 7; i <= 9; i++) Assert.Contains("sprite txChr_41", Host.Show("Equip_" + i));
	}

	// Rules that the jobs rest on.

	[Fact]
	public void ShopsSellAtFourFifthsOfThePriceAndPointsStopAtZero()
	{
		Game_WarpJudge.enddemof[24] = true;
		// 160 is exactly 80% of the 200 price, so the refill goes through and points stop at 0
		// instead of going to -40.
		Game_WarpJudge.point = 160;
		Game_WarpJudge.mylife[0] = 3;
		Run("shop_1", In + Lines(1) + "click Button_0\nwait 130\n");
		Assert.Equal((10, 0), (Game_WarpJudge.mylife[0], Game_WarpJudge.point));
	}

	[Fact]
	public void WhatIsFullOrOwnedOrNotOpenedIsNotOffered()
	{
		Game_WarpJudge.enddemof[23] = Game_WarpJudge.enddemof[24] = Game_WarpJudge.enddemof[25] = true;
		Game_WarpJudge.point = 1000;
		Game_WarpJudge.mylife[0] = 10;
		Game_WarpJudge.mylevel[0] = 2;
		var lines = Run("shop_1", In + Lines(1) + "click Button_0\nwait 1\nclick Button_1\n");
		// Life is already 10 and level already 2, so both buttons sound se_4.
		Assert.Equal(2, lines.Count(l => l == "SE se_4 volume 0.75"));
		Game_WarpJudge.tea = 2;	// 紅茶(銅)は持っている; ゾーン0の3つ目は空き
		// Owned goods sound se_4, and an empty slot has no button at all.
		lines = Run("shop_2", In + Lines(1) + "click Button_0\nwait 1\nclick Button_2\n");
		Assert.Contains("SE se_4 volume 0.75", lines);
		Assert.Contains("nothing to click at Button_2", lines);
		Map_ButtonCtrl.openzf[0] = true;
		// With zone 0 alone open, only Button_0 is offered.
		lines = Run("shop_0", In + Lines(1) + "click Button_1\n");
		Assert.Contains("nothing to click at Button_1", lines);
		Assert.StartsWith("Button_0: active", Host.Show("Button_0"));
	}

	[Fact]
	public void RedCircleAndReturnPickWhatItIsOn()
	{
		Game_WarpJudge.enddemof[26] = true;
		SelectCircleCtrl.cirx = SelectCircleCtrl.ciry = 0;
		// From the centre, 24 presses right and 14 down reach the way out, as se_3 and the
		// farewell show.
		var lines = Run("shop_3", In + Lines(1) + "press RightArrow 24\npress DownArrow 14\npress Return\n" + Lines(1) + Out);
		Play.InOrder(lines, "SE se_3 volume 0.75", Said("教えを忘れずにの。 また来るがよい。"));
		Play.AsksFor(lines, "map");
	}

	[Fact]
	public void TeachingsNameTheKeysAsConfigured()
	{
		Game_WarpJudge.enddemof[26] = true;
		Title_ButtonCtrl.keyconf[0, 4] = 101;	// ジャンプをZに
		var lines = Run("shop_3", In + Lines(1) + "click Button_0\n" + Lines(1));
		Assert.Contains(Said("「←」「→」で歩いて、「Z」でジャンプじゃ。\n「X」で剣、「Z」で弾を撃てるぞい。"), lines);
	}
}
