// The start's tables: the four shops of the map (warp, capsules, tea and goods, the sage).
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Tables
{
	[Scene("shop_0", "shop_1", "shop_2", "shop_3")]
	static void Shops(string name)
	{
		switch (name)
		{
			case "shop_0":
				Shop(typeof(Shop0_ButtonCtrl), 10);	// zones 0..9
				break;
			case "shop_1":
				Shop(typeof(Shop1_ButtonCtrl), 3);	// two capsules, the way out
				for (int i = 0; i < 2; i++) Obj("Capsel_" + i, -0.45f - 0.48f * i, 2.4f, typeof(SpriteRenderer));
				break;
			case "shop_2":
				Shop(typeof(Shop2_ButtonCtrl), 4);	// three goods, the way out
				for (int i = 0; i < 11; i++) Obj("Equip_" + i, -1.9f + 0.2f * i, -1.1f, typeof(SpriteRenderer));
				for (int i = 0; i < 3; i++) Obj("PItem_" + i, 1.0f + 0.3f * i, 0.1f, typeof(SpriteRenderer));
				Obj("FItem", -0.45f, 2.4f, typeof(SpriteRenderer));
				break;
			case "shop_3":
				Shop(typeof(Shop3_ButtonCtrl), Shop3_ButtonCtrl.b_wname.Length + 1);	// the teachings, the way out
				break;
		}
	}

	/// <summary>What the shops share: the scene script, the two swordswomen and the master, the life,
	/// level and point displays, the talk box with CharaTalk, the red circle, and the menu of buttons
	/// Button_0.. (two columns of five) with their texts T_Button_i.</summary>
	static void Shop(Type script, int buttons)
	{
		GameObject Under(GameObject parent, GameObject g) { g.transform.parent = parent.transform; return g; }

		Common();
		Obj("Shop_Back", 0, 0, typeof(SpriteRenderer), script);
		Obj("My_0", -1.9f, -0.3f, typeof(SpriteRenderer));
		Obj("My_1", -2.3f, -0.3f, typeof(SpriteRenderer));
		Obj("Master", 1.2f, -0.3f, typeof(SpriteRenderer));
		LifeAndPoints(-0.6f, 1.8f, 1.1f);

		var back = Under(Obj("Talk_Canvas", 0, 0), Obj("Talk_Back", 0, -0.9f, typeof(Image), typeof(CharaTalk)));
		foreach (var t in new[] { "Talk_Name", "Talk_Lines", "Talk_Tap" }) Under(back, Obj(t, 0, -0.9f, typeof(Text)));

		var menu = Obj("Menu", 0, 0);
		var menuT = Under(menu, Obj("Menu_T", 0, 0));
		var menuC = Under(menu, Obj("Menu_Canvas", 0, 0));
		for (int i = 0; i < buttons; i++)
		{
			float x = i < 5 ? -0.7f : 0.7f, y = 0.8f - 0.4f * (i % 5);
			Under(menuT, Click("Button_" + i, "Button_" + i, x, y, 1.2f, 0.3f, typeof(SpriteRenderer)));
			Under(menuC, Obj("T_Button_" + i, x, y, typeof(Text)));
		}
		Obj("SelectCircle", 0, 0, typeof(SpriteRenderer), typeof(SelectCircleCtrl));
	}
}
