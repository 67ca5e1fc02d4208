// The start's tables for the stage: the `game` scene and the prefabs of the swordswomen and the enemies.
// Their scripts work in pixels: the prefabs are scaled 0.01 (one world unit is 100 pixels), so that
// their colliders and the LiftCol child (the feet, that rides lifts) are sized and placed in pixels.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Tables
{
	[Scene("game")]
	static void GameScene()
	{
		Common();
		// The phones' pad along the bottom of the screen, each part on its own layer (8…16), as ckLM picks them:
		// up, down, left, right, the Z and X buttons, the item-swap button and the two parts of the virtual pad.
		var pad = new[] { ("Pad_Up", -1.6f, -0.5f), ("Pad_Down", -1.6f, -1f), ("Pad_Left", -1.85f, -0.75f), ("Pad_Right", -1.35f, -0.75f),
			("Pad_Z", 1.85f, -0.9f), ("Pad_X", 1.5f, -0.9f), ("Pad_Change", 1.85f, -0.5f), ("VirtualPad_0", -0.2f, -1f), ("VirtualPad_1", 0.2f, -1f) };
		var ckLM = new LayerMask[pad.Length];
		for (int i = 0; i < pad.Length; i++)
		{
			Click(pad[i].Item1, "Untagged", pad[i].Item2, pad[i].Item3, 0.3f, 0.3f).layer = 8 + i;
			ckLM[i] = 1 << (8 + i);
		}
		Obj("GetButton", 0, 0, typeof(Game_GetButton)).GetComponent<Game_GetButton>().ckLM = ckLM;
		Obj("EnemyParent", 0, 0, typeof(Game_EnemyBorn));
		Obj("BGParent_Main", 0, 0, typeof(BGParent), typeof(Game_StageInit), typeof(Game_FieldScrl), typeof(Game_WarpJudge));
		Obj("Pause", 0, 0, typeof(SpriteRenderer), typeof(Game_PauseDraw));
		var talk = Obj("Talk_Back", 0, 0, typeof(Image), typeof(CharaTalk));
		talk.GetComponent<Image>().enabled = false;
		talk.transform.parent = Obj("Talk_Canvas", 0, 0).transform;
		Obj("HelpTalk", 0, 0, typeof(Game_HelpTalk));
	}

	[Prefab("My_1P")]
	static void My1PPrefab(GameObject g) { PixelBody(g, "1P", "LiftCol_1", typeof(Game_MyCtrl)); }

	[Prefab("My_2P")]
	static void My2PPrefab(GameObject g) { PixelBody(g, "2P", "LiftCol_2", typeof(Game_MyCtrl)); }

	[Prefab("Enemy")]
	static void EnemyPrefab(GameObject g) { PixelBody(g, "Enemy", "LiftCol_E", typeof(Game_EnemyCtrl)); }

	/// <summary>A body in pixels: scale 0.01, renderer, collider, its script, and the LiftCol child.</summary>
	static void PixelBody(GameObject g, string tag, string liftTag, Type script)
	{
		g.tag = tag;
		g.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		Add(g, typeof(SpriteRenderer), typeof(BoxCollider2D), script);
		var lift = new GameObject("LiftCol") { tag = liftTag };
		lift.transform.parent = g.transform;
		lift.AddComponent<BoxCollider2D>();
	}
}
