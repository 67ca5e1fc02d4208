using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the start on a scene with commands, as a player would, and keeps what it prints.
static class Play
{
	/// <summary>
	/// Print and the fade flags are static, so each run starts with a fresh list and no fade left
	/// over from the run before.
	/// </summary>
	public static List<string> Run(string scene, string commands, int expect = 0)
	{
		var lines = new List<string>();
		Host.Print = lines.Add;
		FadeChange.isFadeIn = FadeChange.isFadeOut = false;
		int rc = Player.Run(scene, new StringReader(commands));
		Assert.Empty(Host.Errors);
		Assert.Equal(expect, rc);
		return lines;
	}

	/// <summary>The lines in this order, others between them allowed.</summary>
	public static void InOrder(List<string> lines, params string[] wanted)
	{
		int at = 0;
		foreach (var w in wanted)
		{
			// Each search starts past the last match, so a line wanted twice must appear twice.
			at = lines.FindIndex(at, l => l == w);
			Assert.True(at >= 0, "missing in order: " + w + "\n" + string.Join("\n", lines));
			at++;
		}
	}

	/// <summary>The scene that the game asked for, loaded by the start.</summary>
	public static void AsksFor(List<string> lines, string scene) => Assert.Contains("scene " + scene, lines);

	/// <summary>The first player's swordswoman in the stage.</summary>
	public static Game_MyCtrl My => Host.Get("My_1P(Clone)").GetComponent<Game_MyCtrl>();

	/// <summary>What Game_EnemyBorn has made in the stage: enemies, items, doors, goals, shots.</summary>
	public static List<Game_EnemyCtrl> Enemies()
	{
		var p = Host.Get("EnemyParent").transform;
		var all = new List<Game_EnemyCtrl>();
		for (int i = 0; i < p.childCount; i++) all.Add(p.GetChild(i).GetComponent<Game_EnemyCtrl>());
		return all;
	}

	/// <summary>A scratch PlayerPrefs file with these lines, for the start to read.</summary>
	public static string Prefs(params string[] lines)
	{
		// With no lines the file is empty, which the start reads as no saved settings.
		var path = Path.GetTempFileName();
		File.WriteAllLines(path, lines);
		System.Environment.SetEnvironmentVariable("PLAYERPREFS", path);
		return path;
	}
}
