// The start's tables: what Unity keeps in the scene and prefab files, in the plainest form that lets
// each script do its job. A scene holds the objects that carry its own scripts and the objects that a
// player clicks; whatever else a script looks up by name the engine stand-in makes empty.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Tables
{
	/// <summary>Marks a scene builder: a static method of Tables that makes the named scenes' objects.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	class SceneAttribute : Attribute
	{
		public readonly string[] names;
		public SceneAttribute(params string[] names) { this.names = names; }
	}

	/// <summary>Marks a prefab builder: a static method of Tables that fills the prefab of that name.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	class PrefabAttribute : Attribute
	{
		public readonly string name;
		public PrefabAttribute(string name) { this.name = name; }
	}

	public static void Install()
	{
		var scenes = new Dictionary<string, MethodInfo>();
		foreach (var m in typeof(Tables).GetMethods(BindingFlags.Static | BindingFlags.NonPublic))
		{
			foreach (var n in m.GetCustomAttribute<SceneAttribute>()?.names ?? new string[0]) scenes[n] = m;
			var prefab = m.GetCustomAttribute<PrefabAttribute>();
			if (prefab != null) Host.Prefab(prefab.name, g => m.Invoke(null, new object[] { g }));
		}
		Host.Build = name =>
		{
			if (!scenes.TryGetValue(name, out var build)) return false;
			build.Invoke(null, build.GetParameters().Length == 0 ? null : new object[] { name });
			return true;
		};
	}

	[Prefab("BGChip")]
	static void BGChipPrefab(GameObject g) { Add(g, typeof(SpriteRenderer), typeof(BGChip)); }

	static GameObject Add(GameObject g, params Type[] components)
	{
		foreach (var t in components) g.AddComponent(t);
		return g;
	}

	/// <summary>An object at (x, y) with these components.</summary>
	static GameObject Obj(string name, float x, float y, params Type[] components)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		return Add(g, components);
	}

	/// <summary>An object that a player clicks: a w×h box collider at (x, y), with its tag.</summary>
	static GameObject Click(string name, string tag, float x, float y, float w, float h, params Type[] components)
	{
		var g = Obj(name, x, y, components);
		g.tag = tag;
		g.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
		return g;
	}

	/// <summary>The life gauges (Life_i, LifeB_i) and levels (Lv_i_NC, Lv_i) of both players, top left,
	/// levels from x = lvx; the point digits MPoint_0..4 leftwards from (px, py).</summary>
	static void LifeAndPoints(float lvx, float px, float py)
	{
		for (int i = 0; i < 2; i++)
		{
			Obj("Life_" + i, -1.5f, 1.1f - 0.15f * i, typeof(SpriteRenderer));
			Obj("LifeB_" + i, -1.5f, 1.1f - 0.15f * i, typeof(SpriteRenderer));
			Obj("Lv_" + i + "_NC", lvx, 1.1f - 0.15f * i, typeof(SpriteRenderer));
			Obj("Lv_" + i, lvx + 0.1f, 1.1f - 0.15f * i, typeof(SpriteRenderer));
		}
		for (int i = 0; i < 5; i++) Obj("MPoint_" + i, px - 0.1f * i, py, typeof(SpriteRenderer));
	}

	/// <summary>What every scene holds: the camera, the fade and the sound.</summary>
	static void Common()
	{
		Obj("Main Camera", 0, 0, typeof(Camera), typeof(CameraSizeSet)).tag = "MainCamera";
		Obj("Fade", 0, 0, typeof(Image), typeof(FadeChange));
		Obj("SoundManager", 0, 0, typeof(SoundManager));
	}

	[Scene("rogo")]
	static void Rogo()
	{
		Common();
		Obj("rogo", 0, 0, typeof(SpriteRenderer), typeof(RogoTimer));
	}

	[Scene("title")]
	static void Title()
	{
		Common();
		Obj("BGParent", 0, 0, typeof(BGParent));
		Obj("Title_Back", 0, 0, typeof(SpriteRenderer), typeof(Title_ButtonCtrl));
		string[] charas = { "Sora", "Rin", "Sakae", "Miya" };
		for (int i = 0; i < 4; i++)
			Click(charas[i], "Button_" + i, -1.2f + 0.8f * i, -0.6f, 0.3f, 0.3f, typeof(SpriteRenderer));
		Click("PrivacyLink", "Untagged", 1.6f, -1.05f, 0.6f, 0.2f, typeof(Title_PrivacyLink));
	}
}
