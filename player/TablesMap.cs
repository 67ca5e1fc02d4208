// The start's table for the world map: what the map scene file holds.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Tables
{
	/// <summary>The world map: ten zones of course points and road dots (only the current zone stays
	/// active), the swordswoman My, the way to the zone select (Button_14) and the HUD. Each zone's
	/// courses are laid out from its Maps/c and Maps/r data: the stages left to right, the warp shop
	/// before the first, the other shops below the course that their road comes from; the dots of a
	/// road evenly between its two courses, the first beside the course it comes from.</summary>
	[Scene("map")]
	static void Map()
	{
		Common();
		Obj("Map", 0, 0, typeof(SpriteRenderer), typeof(Map_ButtonCtrl));
		var csv = new CSVReader();
		for (int z = 0; z < 10; z++)
		{
			var zone = Obj("Zone_" + z, 0, 0).transform;
			csv.CSVRead("Maps/c" + z);
			var kind = new List<int>();
			foreach (var row in csv.csvDatas) kind.Add(int.Parse(row[0]));
			int stages = kind.FindAll(k => k >= 0).Count;
			float[] x = new float[kind.Count], y = new float[kind.Count];
			var placed = new bool[kind.Count];
			for (int i = 0; i < kind.Count; i++)
				if (kind[i] >= -1)
				{
					x[i] = kind[i] >= 0 ? -1.7f + 3.4f * (i + 1) / stages : -1.7f;
					y[i] = 0.25f;
					placed[i] = true;
				}
			csv.CSVRead("Maps/r" + z);
			foreach (var row in csv.csvDatas)
			{
				int from = int.Parse(row[2]), to = int.Parse(row[3]);
				if (placed[to]) continue;
				x[to] = x[from];
				y[to] = y[from] - 0.7f;
				for (int i = 0; i < kind.Count; i++)
					if (placed[i] && x[i] == x[to] && y[i] == y[to]) { x[to] += 0.35f; i = -1; }
				placed[to] = true;
			}
			for (int i = 0; i < kind.Count; i++)
				Click("Point_" + i, "Button_" + i, x[i], y[i], 0.2f, 0.2f, typeof(SpriteRenderer)).transform.parent = zone;
			for (int r = 0; r < csv.csvDatas.Count; r++)
			{
				var row = csv.csvDatas[r];
				int dots = int.Parse(row[0]), a = int.Parse(row[2]), b = int.Parse(row[3]);
				for (int j = 0; j < dots; j++)
				{
					float f = (j + 1f) / (dots + 1);
					Obj("Line_" + r + "_" + j, x[a] + (x[b] - x[a]) * f, y[a] + (y[b] - y[a]) * f, typeof(SpriteRenderer)).transform.parent = zone;
				}
			}
		}
		Obj("My", 0, 0, typeof(SpriteRenderer));
		Click("Button_14", "Button_14", 1.7f, 1.05f, 0.5f, 0.2f, typeof(SpriteRenderer));
		LifeAndPoints(-1.9f, 1.3f, 0.8f);
		for (int i = 0; i < 6; i++) Obj("Dead_" + i, 1.8f - 0.1f * i, -1.1f, typeof(SpriteRenderer));
		var sname = Obj("SName_Canvas", 0, -1f);
		Obj("SName_Lines", 0, -1f, typeof(Text)).transform.parent = sname.transform;
		Obj("SelectCircle", 0, 0, typeof(SpriteRenderer), typeof(SelectCircleCtrl));
	}
}
