// Stand-in for the Unity engine: the application, saved settings, resources and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		// Read by Host.Reset from the environment variable UNITY_PLATFORM (Android, IPhonePlayer …); else a desktop player.
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;
		internal static bool Phone => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
		public static void OpenURL(string url) { Host.Print("URL " + url); }
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
	}

	// Ints in a plain text file, one key=value a line, at $PLAYERPREFS (else PlayerPrefs.txt).
	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs;
		static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS") is string p && p != "" ? p : "PlayerPrefs.txt";

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, int>();
				if (File.Exists(Path))
					foreach (var line in File.ReadAllLines(Path))
					{
						int eq = line.IndexOf('=');
						if (eq > 0 && int.TryParse(line.Substring(eq + 1), out var v)) prefs[line.Substring(0, eq)] = v;
					}
				return prefs;
			}
		}
		internal static void Reload() { prefs = null; }

		public static int GetInt(string key, int def = 0) => Prefs.TryGetValue(key, out var v) ? v : def;
		public static void SetInt(string key, int value) { Prefs[key] = value; }
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) { Prefs.Remove(key); }
		public static void Save()
		{
			File.WriteAllLines(Path, Prefs.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => kv.Key + "=" + kv.Value));
			Host.Print("PlayerPrefs saved");
		}
	}

	public static class Resources
	{
		// Prefabs/NAME: the start's prefab; else a TextAsset read from Resources/PATH.csv.
		public static Object Load(string path)
		{
			if (path.StartsWith("Prefabs/")) return Host.prefabs.TryGetValue(path.Substring(8), out var g) ? g : null;
			var file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".csv");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
		public static T[] LoadAll<T>(string path) where T : Object => new T[0];
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public string name; }

	public static class SceneManager
	{
		public static void LoadScene(string name) { Host.loading = name; }
		public static Scene GetActiveScene() => new Scene { name = Host.scene };
	}
}

// The scripts name this namespace in a using line only.
namespace UnityEngine.EventSystems { internal class Namespace { } }
