using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DemoTests : IDisposable
{
	// The statics as a new save file and the title leave them (TitleSel_ButtonCtrl.SelectFile).
	public DemoTests()
	{
		Play.Prefs();
		Title_ButtonCtrl.bgmvol = Title_ButtonCtrl.sevol = 2;
		Array.Clear(Game_WarpJudge.enddemof);
		Game_WarpJudge.mychara[0] = 0; Game_WarpJudge.mychara[1] = -1;
		Game_WarpJudge.deadc = 0;
		Array.Clear(Map_ButtonCtrl.openzf);
		Map_ButtonCtrl.openzf[0] = true; Map_ButtonCtrl.zone = 0; Map_ButtonCtrl.course = 7;
	}
	public void Dispose() { Environment.SetEnvironmentVariable("PLAYERPREFS", null); }

	// The start's input: the first commands, then a key every third frame, until the scene NEXT is asked for.
	class Keys : TextReader
	{
		readonly string next; readonly Queue<string> first; int n;
		public Keys(string next, string first) { this.next = next; this.first = new Queue<string>(first.Split('\n', StringSplitOptions.RemoveEmptyEntries)); }
		public override string ReadLine() => Host.Scene == next || n > 5000 ? null : first.Count > 0 ? first.Dequeue() : ++n % 3 == 0 ? "press Return" : "wait 1";
	}

	/// <summary>Plays SCENE with keys until it asks for NEXT.</summary>
	static List<string> PlayTo(string scene, string next, string first = "wait 40")
	{
		var lines = new List<string>();
		Host.Print = lines.Add;
		FadeChange.isFadeIn = FadeChange.isFadeOut = false;
		Player.Run(scene, new Keys(next, first));
		Assert.Empty(Host.Errors);
		Assert.Equal("scene " + next, lines.Last());
		return lines;
	}

	[Fact]
	public void NewFileZone0StoryTypesOutSkipsGoesOnAndAsksForTheMap()
	{
		var lines = PlayTo("demo_0", "map", "wait 105\npress Return\nwait 2");
		Play.InOrder(lines, "scene demo_0", "BGM bgm_1 volume 0.5", "SE se_27 volume 0.75", "Text Talk_Name: 謎の男",
			"Text Talk_Lines: お", "SE se_5 volume 0.75", "Text Talk_Lines: おっ", "SE se_5 volume 0.75",
			"Text Talk_Lines: おっと待ちなよ！", "Text Talk_Name: ソラ", "Text Talk_Lines: ？！",
			"Text Talk_Lines: いいさいいさ。 奴らには用心していけよ！", "BGM stopped");
		// the key showed the rest of the first line at once
		Assert.True(lines.Count(l => l.StartsWith("Text Talk_Lines: お")) < "おっと待ちなよ！".Length);
		Assert.True(Game_WarpJudge.enddemof[0]);
	}

	// Each story scene as its caller starts it: Map_ButtonCtrl (demo_1 at stages 26, 37), Game_WarpJudge
	// (demo_2..demo_4 at a boss's area, demo_2 with stage 74 after zone X's last stage).
	[Theory]
	[InlineData("demo_1", 26, "大蛇兄貴", 10, "game")]
	[InlineData("demo_1", 37, "大蛇兄貴", 10, "game")]
	[InlineData("demo_2", 5, "モトユキ", 11, "game")]
	[InlineData("demo_2", 61, "ロンジロウ", 19, "game")]
	[InlineData("demo_2", 73, "謎の男", 20, "game")]
	[InlineData("demo_3", 29, "マリ", 14, "game")]
	[InlineData("demo_4", 49, "ヨネトシ", 17, "game")]
	[InlineData("demo_2", 74, "謎の男", 22, "allclear")]
	public void StoryScenePlaysItsTalkAndAsksForTheNextScene(string scene, int stage, string first, int flag, string next)
	{
		Game_WarpJudge.stage = stage;
		Play.InOrder(PlayTo(scene, next), "scene " + scene, "Text Talk_Name: " + first);
		Assert.True(Game_WarpJudge.enddemof[flag]);
		Assert.Equal(stage == 74 ? 73 : stage, Game_WarpJudge.stage);
	}

	[Fact]
	public void EndingTakesThePhotoFadesTheMusicAndRollsTheStaff()
	{
		var lines = PlayTo("demo_5", "staff_0");
		Play.InOrder(lines, "scene demo_5", "BGM bgm_17 volume 0.5", "Text Talk_Name: ヨネトシ",
			"Text Talk_Lines: ごめんなさい今の取り消します。", "scene demo_6", "Text Talk_Name: ソラ",
			"SE se_57 volume 0.75", "BGM volume 0", "BGM stopped");
		Assert.True(Game_WarpJudge.enddemof[21]);
	}

	[Theory]
	[InlineData("staff_0")]
	[InlineData("staff_1")]
	public void StaffRollLeadsToTheInvitationToZoneX(string scene)
	{
		Game_WarpJudge.enddemof[9] = true;
		Play.InOrder(PlayTo(scene, "map"), "scene " + scene, "SE se_3 volume 0.75", "scene xinvit", "BGM bgm_19 volume 0.5",
			"Text Talk_Lines: プレイしてくれてありがとう！\\nしかし、旅はもうちょっと続くぞ。\\nゾーンXを開けて待ってるぜ！　謎の男より",
			"SE se_3 volume 0.75", "BGM stopped");
	}

	[Fact]
	public void InvitationOpensZone9AndItsStory()
	{
		Play.InOrder(PlayTo("xinvit", "demo_0"), "scene xinvit", "SE se_3 volume 0.75", "BGM stopped");
		Assert.Equal(9, Map_ButtonCtrl.zone);
		Assert.Equal(10, Map_ButtonCtrl.course);
		Assert.True(Map_ButtonCtrl.openzf[9]);
	}

	[Fact]
	public void AllClearCountsTheSwordswomanAndReturnsToTheMap()
	{
		Game_WarpJudge.deadc = 4;
		Play.InOrder(PlayTo("allclear", "map"), "scene allclear", "BGM bgm_20 volume 0.5",
			"Text Talk_Lines: やったぜ！ オールステージクリアだ！\\nキミはオールクリアの栄光を勝ち取った\\n第5番目の剣士だっ！\\nやりこみ、ありがとう！ 気が向いたら\\nまたプレイしてくれ！　　　　　　ダンより",
			"SE se_3 volume 0.75", "BGM stopped");
	}

	// A second swordswoman is shown and says her own line before the last boss.
	[Theory]
	[InlineData(-1, false)]
	[InlineData(3, true)]
	public void SecondSwordswomanIsShownAndSpeaksOnlyWhenThereIsOne(int second, bool shown)
	{
		Game_WarpJudge.stage = 49;
		Game_WarpJudge.mychara[1] = second;
		Play.Run("demo_4", "wait 5\n");
		Assert.Equal(shown, Host.Get("My_1").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(shown, PlayTo("demo_4", "game").Contains("Text Talk_Name: ミヤ"));
	}

	[Theory]
	[InlineData("demo_zone0")] [InlineData("demo_zone1")] [InlineData("demo_snake0")] [InlineData("demo_snake1")]
	[InlineData("demo_boss0")] [InlineData("demo_boss1")] [InlineData("demo_boss2")] [InlineData("demo_boss3")]
	public void StoryStageDataHasItsSizeAndThreeNumbersATileInTheChipSet(string name)
	{
		var csv = new CSVReader();
		csv.CSVRead("Stages/" + name);
		int w = int.Parse(csv.csvDatas[0][1]), h = int.Parse(csv.csvDatas[0][2]);
		Assert.Equal(h + 1, csv.csvDatas.Count);
		foreach (var row in csv.csvDatas.Skip(1))
		{
			Assert.Equal(w * 3, row.Length);
			for (int j = 0; j < w; j++)
			{
				int set = int.Parse(row[j * 3]), x = int.Parse(row[j * 3 + 1]), y = int.Parse(row[j * 3 + 2]);
				Assert.True(set <= 1 && x < 12 && y < 9 && (set == 1 || y * 12 + x < 60));
			}
		}
	}

	[Fact]
	public void TalkSoundsEachLetterButNotSpacesOrBreaksAndShowsTheTapMarkAtTheEnd()
	{
		Host.Reset();
		new GameObject("SoundManager").AddComponent<SoundManager>();
		var talk = new GameObject("Talk_Back").AddComponent<CharaTalk>();
		var lines = new List<string>();
		Host.Print = lines.Add;
		Host.Step();
		talk.StartCT("ソラ", "あ い\nう", true);
		for (int i = 0; i < 20; i++) Host.Step();
		Assert.Equal(3, lines.Count(l => l == "SE se_5 volume 0.75"));
		Assert.Equal("あ い\nう", GameObject.Find("Talk_Lines").GetComponent<Text>().text);
		Assert.True(GameObject.Find("Talk_Tap").GetComponent<Text>().enabled);
		Assert.False(talk.talkf);
	}
}
