using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the start on a scene with commands, as a player would, and keeps what it prints.
static class Play
{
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
			at = lines.FindIndex(at, l => l == w);
			Assert.True(at >= 0, "missing in order: " + w + "\n" + string.Join("\n", lines));
			at++;
		}
	}

	/// <summary>A scratch PlayerPrefs file with these lines, for the start to read.</summary>
	public static string Prefs(params string[] lines)
	{
		var path = Path.GetTempFileName();
		File.WriteAllLines(path, lines);
		System.Environment.SetEnvironmentVariable("PLAYERPREFS", path);
		return path;
	}
}
