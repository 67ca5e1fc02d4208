// The start's tables for the file select (`titlesel`, after the title) and the zone select (`mapsel`,
// from the map), and the enemies that fly across both.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Tables
{
	// The file select. TitleSel_ButtonCtrl finds its nine menus by name while all are active, then shows
	// one at a time; each menu's buttons lie in a grid of their own, so one menu's can overlap another's.
	// Menu_Main:        0 files, 1 options, 2 back to the title; Menu_B/Menu_G the idle swordswoman.
	// Menu_File:        0 2 4 6 file 1..4 (its text T_Button_0 2 4 6), 1 3 5 7 delete it (hold), 8 back.
	// Menu_Option_A/_P: 0 key config, 1 volume, 2 sound test, 3 back (A on phones, P elsewhere).
	// Menu_KConfig:     0 keys 1P, 1 keys 2P, 2 pad 1P, 3 pad 2P, 4 back, 5 defaults.
	// Menu_KConfigQ:    0 back, 1 set anew (T_Title_0 lists the keys; right click swaps the pad's A/B).
	// Menu_KConfiging:  no buttons: the next key pressed is taken (T_Title_0 asks for it).
	// Menu_Volume:      0..3 BGM volume, 4..7 SE volume, 8 save and back.
	// Menu_STest:       0 1 BGM track down/up (T_Title_1), 2 play, 3 4 SE down/up (T_Title_3), 5 play, 6 back.
	[Scene("titlesel")]
	static void TitleSel()
	{
		Common();
		Obj("TitleSel_Back", 0, -1.2f, typeof(SpriteRenderer), typeof(TitleSel_ButtonCtrl));
		var main = Menu("Menu_Main", 3, 1);
		var back = Obj("Menu_B", 1.3f, -0.3f, typeof(SpriteRenderer));
		back.transform.parent = main.transform;
		Obj("Menu_G", 1.3f, -0.3f, typeof(SpriteRenderer)).transform.parent = back.transform;
		Menu("Menu_File", 9, 2);
		Menu("Menu_Option_A", 4, 1);
		Menu("Menu_Option_P", 4, 1);
		Menu("Menu_KConfig", 6, 2);
		Menu("Menu_KConfigQ", 2, 2, "T_Title_0");
		Menu("Menu_KConfiging", 0, 1, "T_Title_0");
		Menu("Menu_Volume", 9, 4);
		Menu("Menu_STest", 7, 3, "T_Title_1", "T_Title_3");
		Obj("SelectCircle", 0, 0, typeof(SpriteRenderer), typeof(SelectCircleCtrl));
	}

	/// <summary>A menu: buttons Button_0.. in rows of `cols` from the top, each with its text
	/// T_Button_i in Menu_Canvas, and these other texts there.</summary>
	static GameObject Menu(string name, int buttons, int cols, params string[] texts)
	{
		var menu = Obj(name, 0, 0);
		var canvas = Obj("Menu_Canvas", 0, 0);
		canvas.transform.parent = menu.transform;
		float w = 3.6f / cols;
		for (int i = 0; i < buttons; i++)
		{
			float x = -1.8f + w * (i % cols + 0.5f), y = 0.6f - 0.4f * (i / cols);
			Click("Button_" + i, "Button_" + i, x, y, w - 0.1f, 0.3f, typeof(SpriteRenderer)).transform.parent = menu.transform;
			Obj("T_Button_" + i, x, y, typeof(Text)).transform.parent = canvas.transform;
		}
		foreach (var t in texts) Obj(t, 0, 0.6f, typeof(Text)).transform.parent = canvas.transform;
		return menu;
	}

	// The zone select: the swordswoman (Button_0..3), her companion (Button_4 none, 5..8; in Menu_P,
	// which phones hide for Menu_A), Button_9 off to the map, Button_10 save, Button_11 save and title.
	[Scene("mapsel")]
	static void MapSel()
	{
		Common();
		Obj("BackColor", 0, 0, typeof(SpriteRenderer));
		Obj("MapSel_Back", 0, -1.2f, typeof(SpriteRenderer), typeof(MapSel_ButtonCtrl));
		for (int i = 0; i < 4; i++)
			Click("Button_" + i, "Button_" + i, -1.2f + 0.8f * i, 0.7f, 0.6f, 0.3f, typeof(SpriteRenderer));
		var pc = Obj("Menu_P", 0, 0);
		for (int i = 4; i < 9; i++)
			Click("Button_" + i, "Button_" + i, -1.6f + 0.8f * (i - 4), 0.2f, 0.6f, 0.3f, typeof(SpriteRenderer)).transform.parent = pc.transform;
		Obj("Menu_A", 0, 0);
		for (int i = 9; i < 12; i++)
			Click("Button_" + i, "Button_" + i, -1.0f + 1.0f * (i - 9), -0.6f, 0.8f, 0.3f, typeof(SpriteRenderer));
		Obj("SelectCircle", 0, 0, typeof(SpriteRenderer), typeof(SelectCircleCtrl));
	}

	[Prefab("TitleSel_Enemy")]
	static void TitleSelEnemy(GameObject g)
	{
		Add(g, typeof(SpriteRenderer), typeof(TitleSel_EnemyCtrl));
		g.AddComponent<BoxCollider2D>().size = new Vector2(0.24f, 0.24f);
		// Enemies on layer 8: ckLM[0] looks for the buttons (Default layer), ckLM[1] for the enemies.
		g.layer = 8;
		g.GetComponent<TitleSel_EnemyCtrl>().ckLM = new LayerMask[] { 1, 1 << 8 };
	}

	[Prefab("TitleSel_Clash")]
	static void TitleSelClash(GameObject g) { Add(g, typeof(SpriteRenderer), typeof(TitleSel_ClashCtrl)); }
}
