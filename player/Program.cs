// The start: it does the host's part of Unity. It builds the scenes and prefabs from its tables,
// reads commands from standard input, one a line, feeds the keys and clicks, and runs the frames.
//   wait N                      run N frames
//   press KEY [N]               hold the KeyCode KEY for N frames (default 1), then release it
//   click TARGET [N] [BUTTON]   hold mouse BUTTON (0 left, 1 right, 2 middle) for N frames on TARGET:
//                               X,Y in world units, or a tag or object name (the centre of its collider)
//   touch TARGET [N]            a finger on TARGET for N frames (a phone's touch; it works the mouse too)
//   axis NAME VALUE [N]         hold a game pad's axis NAME (X_1P, Y_1P …) at VALUE for N frames
//   show NAME                   print the object: active, position, sprite, colour, text
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Player
{
	public static int Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		Host.Print = Console.WriteLine;
		// With no argument the scene is rogo; the returned int becomes the process exit code.
		return Run(args.Length > 0 ? args[0] : "rogo", Console.In);
	}

	/// <summary>Loads the scene, then carries out each command of the input; 1 where a scene is missing.</summary>
	public static int Run(string scene, TextReader input)
	{
		Host.Reset();
		Tables.Install();
		try
		{
			Host.Load(scene);
			string line;
			while ((line = input.ReadLine()) != null)
			{
				// Trim and RemoveEmptyEntries turn a blank line into an empty array and let words
				// be split by any run of spaces. Only parse and missing-word errors are caught, so
				// a bad line is reported and the next line still runs.
				try { Command(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
				catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
				{
					Host.Print("bad command " + line.Trim() + ": " + e.Message);
				}
			}
		}
		catch (InvalidOperationException e)
		{
			// Any InvalidOperationException ends the run with exit code 1, whether it comes from
			// Load or from a command.
			Host.Print(e.Message);
			return 1;
		}
		return 0;
	}

	static void Command(string[] w)
	{
		if (w.Length == 0) return;
		// The frame count: w[i] if given, else 1.
		int Count(int i) => w.Length > i ? int.Parse(w[i]) : 1;
		int n;
		switch (w[0])
		{
			case "wait":
				Frames(int.Parse(w[1]));
				break;
			case "press":
				var key = Enum.Parse<KeyCode>(w[1], true);
				// The count is parsed before the key goes down, so a bad count throws without
				// leaving the key held; click and axis likewise parse everything before they touch
				// Host.
				n = Count(2);
				Host.Hold(key);
				Frames(n);
				Host.Release(key);
				break;
			case "click":
				var at = Target(w[1]);
				if (at == null) { Host.Print("nothing to click at " + w[1]); break; }
				int button = w.Length > 3 ? int.Parse(w[3]) : 0;
				n = Count(2);
				Host.Point(at.Value);
				Host.Mouse(button, true);
				Frames(n);
				Host.Mouse(button, false);
				break;
			case "touch":
				var on = Target(w[1]);
				if (on == null) { Host.Print("nothing to touch at " + w[1]); break; }
				n = Count(2);
				Host.Touch(on);
				Frames(n);
				Host.Touch(null);
				break;
			case "axis":
				n = Count(3);
				Host.Axis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture));
				Frames(n);
				Host.Axis(w[1], 0);
				break;
			case "show":
				Host.Print(Host.Show(w[1]));
				break;
			default:
				Host.Print("unknown command " + w[0]);
				break;
		}
	}

	static Vector2? Target(string t)
	{
		// Two comma-separated numbers are read as world X,Y in the invariant culture. Anything
		// else is looked up as a tag or name, and the callers handle a null result.
		var xy = t.Split(',');
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
			&& float.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
			return new Vector2(x, y);
		return Host.Where(t);
	}

	static void Frames(int n)
	{
		// A count of zero or less runs no frame.
		for (int i = 0; i < n; i++) Host.Step();
	}
}
