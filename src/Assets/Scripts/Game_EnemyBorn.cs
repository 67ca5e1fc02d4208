/*
 * Loads and caches the sprite tables for every enemy number, spawns and clears enemy objects, runs
 * the stage's timed falling hazards, and answers nearest-target and sprite-selection queries.
 * Awake fills the static b_Chr list once, so that each index matches an enemy number from 0 to 77.
 * ChrPreset later cuts those arrays by stage theme, stage number and a variant argument. Each
 * unpaused frame, Update advances the shared static rainc counter to call EnemyBorn on a fixed
 * schedule, and it also counts down respawn timers kept in Game_StageInit. Every enemy made by
 * EnemyBorn becomes a child of this object's transform, and that set of children is what
 * DestroyEnemys removes and SearchTarget scans.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Game_EnemyBorn : MonoBehaviour {
	/// <summary>
	/// Sprite arrays indexed by enemy number. The list is static, so the arrays loaded by the first
	/// Awake are shared by every instance, and the Count check in Awake stops a second load. The 78
	/// is only the starting capacity; the list's length comes from the 78 Add calls.
	/// </summary>
	public static List<Sprite[]> b_Chr = new List<Sprite[]>(78);
	public static int b_stheme = -1;
	public static int beatc = 0;
	/// <summary>
	/// Frame counter for the falling-hazard schedule in Update; within this class it is reset only
	/// when a cycle completes.
	/// </summary>
	public static int rainc = 0;
	/// <summary>
	/// Player controller, looked up by object name the first time Update runs with gamef equal to
	/// 1, and then kept.
	/// </summary>
	private Game_MyCtrl myMC;
	/// <summary>
	/// Used by Update to play the hazard sounds.
	/// </summary>
	private SoundManager soundM;

	// ====================================================
	void Awake() {
		// Runs once per instance, but the table is built only while b_Chr is still empty. Each
		// sprite is matched by exact name from a single LoadAll of the folder. A name with no
		// match leaves a null entry instead of throwing, so a missing asset only shows up when
		// that entry is drawn.
		int i, j;

		// キャラチップ画像読み込み
		if(b_Chr.Count == 0) {
			Sprite[] bc0 = Resources.LoadAll<Sprite>("Images/gchara/");
			Sprite[] k;
			int stheme;
			// Each pass appends exactly one array, so b_Chr[i] is the table for enemy number i;
			// inserting or reordering cases would shift every later number.
			for(i = 0; i < 78; i++) {
				// -----------------------------------
				// キャラチップ画像読み込み
				switch(i) {
					// The anonymous delegate reads j when Array.Find calls it, which happens
					// before j changes, so each search sees the current frame index. The name is
					// the prefix plus the frame number; for example, j = 2 looks for "en00_2".
					case 0:  k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en00_" + j.ToString()); }); }  break;
					case 1:  k = new Sprite[8];  for(j = 0; j < 8; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en00_" + j.ToString()); }); }  break;
					case 2:  k = new Sprite[4];  for(j = 0; j < 4; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en02_" + j.ToString()); }); }  break;
					case 3:  k = new Sprite[2];  for(j = 0; j < 2; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en03_" + j.ToString()); }); }  break;
					case 4:  k = new Sprite[6];  for(j = 0; j < 6; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en04_" + j.ToString()); }); }  break;
					case 5:  k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en05_" + j.ToString()); }); }  break;
					case 6:  k = new Sprite[6];  for(j = 0; j < 6; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en06_" + j.ToString()); }); }  break;
					case 7:  k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en07_" + j.ToString()); }); }  break;
					case 8:  k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en08_" + j.ToString()); }); }  break;
					case 9:  k = new Sprite[4];  for(j = 0; j < 4; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en09_" + j.ToString()); }); }  break;
					case 10: k = new Sprite[4];  for(j = 0; j < 4; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en10_" + j.ToString()); }); }  break;
					case 11: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en11_" + j.ToString()); }); }  break;
					case 12: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en12_" + j.ToString()); }); }  break;
					case 13: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en13_" + j.ToString()); }); }  break;
					case 14: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en14_" + j.ToString()); }); }  break;
					case 15: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en15_" + j.ToString()); }); }  break;
					// Single-frame entries look up the bare name with no index suffix.
					case 16: k = new Sprite[1];  k[0] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en16"); });  break;
					case 17: k = new Sprite[5];  for(j = 0; j < 5; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en17_" + j.ToString()); }); }  break;
					case 18: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en18_" + j.ToString()); }); }  break;
					case 19: k = new Sprite[2];  for(j = 0; j < 2; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en19_" + j.ToString()); }); }  break;
					case 20: k = new Sprite[4];  for(j = 0; j < 4; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en20_" + j.ToString()); }); }  break;
					case 21: k = new Sprite[13];  for(j = 0; j < 13; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en21_" + j.ToString()); }); }  break;
					case 22: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en22_" + j.ToString()); }); }  break;
					case 23: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en23_" + j.ToString()); }); }  break;
					case 24: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en24_" + j.ToString()); }); }  break;
					case 25: k = new Sprite[6];  for(j = 0; j < 6; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en25_" + j.ToString()); }); }  break;
					case 26: k = new Sprite[1];  k[0] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en26"); });  break;
					// Entry 27 is a one-element array whose only element stays null.
					case 27: k = new Sprite[1];  break;
					case 28: k = new Sprite[18];  for(j = 0; j < 18; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en28_" + j.ToString()); }); }  break;
					case 29: k = new Sprite[8];  for(j = 0; j < 8; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en29_" + j.ToString()); }); }  break;
					case 30: k = new Sprite[2];  for(j = 0; j < 2; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en30_" + j.ToString()); }); }  break;
					case 31: k = new Sprite[6];  for(j = 0; j < 6; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en31_" + j.ToString()); }); }  break;
					case 32: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en32_" + j.ToString()); }); }  break;
					case 33: k = new Sprite[1];  k[0] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en33"); });  break;
					case 34: k = new Sprite[2];  for(j = 0; j < 2; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en34_" + j.ToString()); }); }  break;
					case 35: k = new Sprite[1];  k[0] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en35"); });  break;
					case 36: k = new Sprite[3];  for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en36_" + j.ToString()); }); }  break;
					case 37: k = new Sprite[15];  for(j = 0; j < 15; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en37_" + j.ToString()); }); }  break;
					case 38: k = new Sprite[6];  for(j = 0; j < 5; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en38_" + j.ToString()); }); }  break;
					case 39: k = new Sprite[1];  k[0] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en39"); });  break;
					case 40: k = new Sprite[10];  for(j = 0; j < 10; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("en40_" + j.ToString()); }); }  break;
					// From here on, the bo prefix number does not follow i: entry 43 reads bo05
					// and entry 44 reads bo02, so entries must be matched to sprite sheets through
					// these cases, not by counting.
					case 41: k = new Sprite[8];  for(j = 0; j < 8; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("bo00_" + j.ToString()); }); }  break;
					case 42: k = new Sprite[8];  for(j = 0; j < 8; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("bo01_" + j.ToString()); }); }  break;
					case 43: k = new Sprite[10];  for(j = 0; j < 10; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("bo05_" + j.ToString()); }); }  break;
					case 44: k = new Sprite[8];  for(j = 0; j < 8; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("bo02_" + j.ToString()); }); }  break;
					case 45: k = new Sprite[7];  for(j = 0; j < 7; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("bo03_" + j.ToString()); }); }  break;
					case 46: k = new Sprite[8];  for(j = 0; j < 8; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("bo06_" + j.ToString()); }); }  break;
					case 47: k = new Sprite[9];  for(j = 0; j < 9; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("bo04_" + j.ToString()); }); }  break;
					case 48: k = new Sprite[10];  for(j = 0; j < 10; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("bo07_" + j.ToString()); }); }  break;
					case 49: k = new Sprite[18];  for(j = 0; j < 18; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("bo08_" + j.ToString()); }); }  break;
					case 50: k = new Sprite[10];  for(j = 0; j < 10; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("bo09_" + j.ToString()); }); }  break;
					case 51:
						// Themed entries store two theme blocks back to back, with block stheme at
						// offset stheme*48. Theme 1's source names are shifted by a per-sheet
						// amount: 21 for pa00, 17 for pa01, and 23 for pa02 and pa03.
						k = new Sprite[48 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							// Example: stheme = 1 and j = 3 store "pa00_24" (21 + 0 + 3) into slot
							// 48 + 3 = 51.
							for(j = 0; j < 8; j++) { k[stheme * 48 +  0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa00_" + ((stheme * 21) +  0 + j).ToString()); }); }
							for(j = 0; j < 2; j++) { k[stheme * 48 +  8 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa00_" + ((stheme * 21) +  13 + j).ToString()); }); }
							// Slots 40 and 41 come after the pa03 frames, so the block's slot
							// order differs from the sheet's frame order; code that reads this
							// block by slot must use these positions.
							k[stheme * 48 +  40] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa00_" + ((stheme * 21) +  8).ToString()); });
							k[stheme * 48 +  41] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa00_" + ((stheme * 21) +  11).ToString()); });
							for(j = 0; j < 8; j++) { k[stheme * 48 +  10 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa01_" + ((stheme * 17) +  0 + j).ToString()); }); }
							for(j = 0; j < 2; j++) { k[stheme * 48 +  18 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa01_" + ((stheme * 17) +  9 + j).ToString()); }); }
							for(j = 0; j < 7; j++) { k[stheme * 48 +  20 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa02_" + ((stheme * 23) +  0 + j).ToString()); }); }
							// Slot 27 holds the same source frame (offset + 3) as slot 23.
							k[stheme * 48 +  27] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa02_" + ((stheme * 23) +  3).ToString()); });
							for(j = 0; j < 2; j++) { k[stheme * 48 +  28 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa02_" + ((stheme * 23) +  15 + j).ToString()); }); }
							for(j = 0; j < 2; j++) { k[stheme * 48 +  42 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa02_" + ((stheme * 23) +  7 + j).ToString()); }); }
							for(j = 0; j < 8; j++) { k[stheme * 48 +  30 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa03_" + ((stheme * 23) +  0 + j).ToString()); }); }
							for(j = 0; j < 2; j++) { k[stheme * 48 +  38 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa03_" + ((stheme * 23) +  11 + j).ToString()); }); }
							for(j = 0; j < 3; j++) { k[stheme * 48 +  44 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa03_" + ((stheme * 23) +  8 + j).ToString()); }); }
						}
						break;
					case 52:
						// Stride of 3 per theme; ChrPreset reads this entry starting at theme*3.
						k = new Sprite[3 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							for(j = 0; j < 2; j++) { k[stheme * 3 +  0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa00_" + ((stheme * 21) +  9 + j).ToString()); }); }
						}
						break;
					case 53:
						k = new Sprite[2 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							k[stheme * 2] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa00_" + ((stheme * 21) +  12).ToString()); });
						}
						break;
					case 54:
						k = new Sprite[5 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							for(j = 0; j < 4; j++) { k[stheme * 5 +  0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa03_" + ((stheme * 23) +  19 + j).ToString()); }); }
						}
						break;
					case 55:
						k = new Sprite[4 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							for(j = 0; j < 4; j++) { k[stheme * 4 +  0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa00_" + ((stheme * 21) +  15 + j).ToString()); }); }
						}
						break;
					case 56:
						k = new Sprite[1 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							k[stheme] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa01_" + ((stheme * 17) +  8).ToString()); });
						}
						break;
					case 57:
						k = new Sprite[4 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							for(j = 0; j < 4; j++) { k[stheme * 4 +  0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa01_" + ((stheme * 17) +  11 + j).ToString()); }); }
						}
						break;
					case 58:
						k = new Sprite[6 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							for(j = 0; j < 6; j++) { k[stheme * 6 +  0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa02_" + ((stheme * 23) +  9 + j).ToString()); }); }
						}
						break;
					case 59:
						k = new Sprite[4 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							for(j = 0; j < 4; j++) { k[stheme * 4 +  0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa02_" + ((stheme * 23) +  17 + j).ToString()); }); }
						}
						break;
					case 60:
						k = new Sprite[4 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							// These are the same ef01 frames, 8 to 11 of each theme, that entry 75
							// holds at slots 8 to 11 of its theme blocks.
							for(j = 0; j < 4; j++) { k[stheme * 4 +  0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ef01_" + ((stheme * 24) +  8 + j).ToString()); }); }
						}
						break;
					case 61:
						k = new Sprite[4 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							for(j = 0; j < 4; j++) { k[stheme * 4 +  0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa03_" + ((stheme * 23) +  13 + j).ToString()); }); }
						}
						break;
					case 62:
						// Eight slots per theme, holding pairs from pa00, pa01, pa02 and pa03 in
						// that order, which ChrPreset selects with cl*2.
						k = new Sprite[2 * 4 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							for(j = 0; j < 2; j++) { k[stheme * 8 +  0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa00_" + ((stheme * 21) +  19 + j).ToString()); }); }
							for(j = 0; j < 2; j++) { k[stheme * 8 +  2 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa01_" + ((stheme * 17) +  15 + j).ToString()); }); }
							for(j = 0; j < 2; j++) { k[stheme * 8 +  4 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa02_" + ((stheme * 23) +  21 + j).ToString()); }); }
							for(j = 0; j < 2; j++) { k[stheme * 8 +  6 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("pa03_" + ((stheme * 23) +  17 + j).ToString()); }); }
						}
						break;
					case 63: case 64: case 65: case 68: case 71:
						// Each of these five numbers gets its own copy of the same 24-slot table:
						// per theme, four frames each from ea00, ea01 and ea02. Example: for theme
						// 1, ea01 frame j = 2 is "ea01_6", stored at 12 + 4 + 2 = 18.
						k = new Sprite[4 * 3 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							for(j = 0; j < 4; j++) { k[stheme * 12 + 0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ea00_" + ((stheme * 4) + j).ToString()); }); }
							for(j = 0; j < 4; j++) { k[stheme * 12 + 4 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ea01_" + ((stheme * 4) + j).ToString()); }); }
							for(j = 0; j < 4; j++) { k[stheme * 12 + 8 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ea02_" + ((stheme * 4) + j).ToString()); }); }
						}
						break;
					case 66:
						k = new Sprite[2];
						for(j = 0; j < 2; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ea03_" + j.ToString()); }); }
						break;
					case 67:
						k = new Sprite[3];
						for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ea04_" + j.ToString()); }); }
						break;
					case 69:
						k = new Sprite[2];
						// Two separately named sprites rather than a frame series; ChrPreset picks
						// slot 0 when cl is -1 and slot 1 otherwise.
						k[0] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ea05"); });
						k[1] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ea08"); });
						break;
					case 70:
						k = new Sprite[7];
						for(j = 0; j < 7; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ea06_" + j.ToString()); }); }
						break;
					case 72:
						k = new Sprite[2 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							// The first two ea02 frames of each theme, the same sprites that sit
							// at slots 8 and 9 of each theme block in the 63 group.
							for(j = 0; j < 2; j++) { k[stheme * 2 + 0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ea02_" + ((stheme * 4) + j).ToString()); }); }
						}
						break;
					case 73:
						k = new Sprite[3];
						for(j = 0; j < 3; j++) { k[j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ea07_" + j.ToString()); }); }
						break;
					case 74:
						k = new Sprite[12 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							// Twelve frames per theme; ChrPreset reads them in pairs at theme*12 +
							// cl*2, so cl runs from 0 to 5.
							for(j = 0; j < 12; j++) { k[stheme * 12 + 0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ef00_" + ((stheme * 12) + j).ToString()); }); }
						}
						break;
					case 75:
						k = new Sprite[24 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							// Twenty-four frames per theme, read in fours at theme*24 + cl*4, so
							// cl runs from 0 to 5.
							for(j = 0; j < 24; j++) { k[stheme * 24 + 0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ef01_" + ((stheme * 24) + j).ToString()); }); }
						}
						break;
					case 76:
						k = new Sprite[12 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							for(j = 0; j < 12; j++) { k[stheme * 12 + 0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ef02_" + ((stheme * 12) + j).ToString()); }); }
						}
						break;
					case 77:
						k = new Sprite[2 * 2];
						for(stheme = 0; stheme < 2; stheme++) {
							// Frames 10 and 11 of each ef02 theme, which entry 76 also holds at
							// those positions.
							for(j = 0; j < 2; j++) { k[stheme * 2 + 0 + j] = Array.Find(bc0, delegate(Sprite sprite) { return sprite.name.Equals("ef02_" + ((stheme * 12) + 10 + j).ToString()); }); }
						}
						break;
					default: k = new Sprite[0];  break;
				}
				// Added even when empty so that the list index stays aligned with i.
				b_Chr.Add(k);
			}
		}
	}

	// ====================================================
	void Start() {
		// Needs an object named SoundManager in the scene; without one, GetComponent is called on
		// null and throws.
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();
	}

	// ====================================================
	void Update() {
		int i;

		// Hazard timers and respawn countdowns freeze while the game is paused or in dialogue,
		// because rainc and fldenrc only change inside this block.
		if(!Game_WarpJudge.pausef && !Game_WarpJudge.talkf) {
			// -----------------------------------
			if(Game_WarpJudge.gamef == 1) {
				// 自機情報取得
				if(myMC == null) {  myMC = GameObject.Find("My_1P(Clone)").GetComponent<Game_MyCtrl>();  }
				// rainn selects the stage's hazard; any other value spawns nothing and leaves
				// rainc unchanged.
				switch(Game_StageInit.rainn) {
					case  1:
						// 雪が降る rainn:1
						rainc++;
						// One spawn every 90 frames, at alternating heights: at 90 the object
						// starts at scry - 24, and at 180 it starts at scry + 264 and the counter
						// restarts. x is an integer from 0 to 399 (the integer Range excludes its
						// maximum) added to scrx.
						if(rainc >= 180) {
							rainc = 0;
							EnemyBorn(-1, 19, (float)UnityEngine.Random.Range(0, 400) + Game_FieldScrl.scrx, Game_FieldScrl.scry + 264, null, new float[1]);
						} else if(rainc == 90) {
							EnemyBorn(-1, 19, (float)UnityEngine.Random.Range(0, 400) + Game_FieldScrl.scrx, Game_FieldScrl.scry - 24, null, new float[1]);
						}
						break;
					case 2:
						// 隕石が降る rainn:2
						rainc++;
						// 900-frame cycle with two bursts of five, at frames 30 to 150 and 480 to
						// 600 in steps of 30, giving ten spawns per cycle; the reset at 900 spawns
						// nothing.
						if(rainc >= 900) {
							rainc = 0;
						} else if(rainc == 30  || rainc == 60  || rainc == 90  || rainc == 120  || rainc == 150  ||
								  rainc == 480 || rainc == 510 || rainc == 540 || rainc == 570 || rainc == 600) {
							// Each spawn plays sound 34, scaled by the effect volume setting.
							soundM.sePlay(34, 0.375f * Title_ButtonCtrl.sevol);
							EnemyBorn(-1, 65, (float)UnityEngine.Random.Range(0, 400) + Game_FieldScrl.scrx, Game_FieldScrl.scry + 256, null, new float[3] { 2, 0.0078125f, 0 });
						}
						break;
					case  3:
						// 電気
						rainc++;
						// 600-frame cycle. The reset check comes first, so frame 600 spawns entry
						// 69 at the player's x instead of a burst spawn; its y comes from the
						// field height, not the scroll position.
						if(rainc >= 600) {
							rainc = 0;
							soundM.sePlay(42, 0.375f * Title_ButtonCtrl.sevol);
							EnemyBorn(-1, 69, myMC.GetPos().x, (Game_StageInit.fldh + 3) * 24, null, new float[1] { 0 });
						} else if(rainc == 375) {
							soundM.sePlay(52, 0.375f * Title_ButtonCtrl.sevol);
						} else if(rainc > 375 && (rainc - 375) % 3 == 0) {
							EnemyBorn(-1, 74, UnityEngine.Random.Range(-40, 40) + myMC.GetPos().x, Game_FieldScrl.scry + 232, null, new float[1] { 5 });
						}
						break;
				}
			}
			// -----------------------------------
			// 敵の再生産カウントダウン
			for(i = 0; i < Game_StageInit.fldenc; i++) {
				// Counts each field enemy slot's respawn counter down by one per frame, stopping
				// at zero, but only while its fldenf flag is false. This runs whatever the value
				// of gamef.
				if(!Game_StageInit.fldenf[i] && Game_StageInit.fldenrc[i] > 0) { Game_StageInit.fldenrc[i]--; }
			}
		}
	}

	// ====================================================
	public GameObject EnemyBorn(int id, int num, float x, float y, GameObject parent, params float[] settei) {
		// ----------------------------------------------------
		// 敵キャラ生成
		GameObject enemy = Instantiate(Resources.Load("Prefabs/Enemy") as GameObject);
		// Loads the Enemy prefab from Resources on every call. Parenting it to this transform is
		// what puts it in the set that DestroyEnemys removes and SearchTarget scans.
		enemy.transform.parent = this.transform;
		// All per-enemy setup is passed on unchanged. settei is the variadic tail, so callers can
		// pass separate floats or an array, as Update does.
		enemy.GetComponent<Game_EnemyCtrl>().EBorn(id, num, x, y, parent, settei);
		return enemy;
	}

	// ====================================================
	public void DestroyEnemys() {
		// ----------------------------------------------------
		// 敵を消去する
		for(int i = 0; i < this.transform.childCount; i++) {
			// Destroy takes effect at the end of the frame, so childCount and child order do not
			// change while this loop runs, and a forward index visits every child.
			Destroy(this.transform.GetChild(i).gameObject);
		}
	}

	// ====================================================
	public GameObject SearchTarget(int rank, GameObject start_g) {
		// ----------------------------------------------------
		// 一番近い敵を探索する
		int i;
		GameObject enemy_c = null;
		// A three-place list of the nearest candidates, nearest first, with their distances kept
		// in f. Because each distance starts at 1023, an enemy at that distance or farther never
		// enters the list.
		GameObject[] enemy_a = new GameObject[3] { null, null, null };

		float l;
		float[] f = new float[3] { 1023, 1023, 1023 };

		for(i = 0; i < this.transform.childCount; i++) {
			enemy_c = this.transform.GetChild(i).gameObject;
			// A candidate must differ from start_g, return 1 from GetHitType(1), and not be dead.
			// start_g itself must carry a Game_EnemyCtrl, since its position is read for every
			// candidate.
			if(enemy_c != null && enemy_c != start_g && enemy_c.GetComponent<Game_EnemyCtrl>().GetHitType(1) == 1 && !enemy_c.GetComponent<Game_EnemyCtrl>().GetDie()) {
				// Enemy numbers 37 to 40 are never chosen.
				if(!(37 <= enemy_c.GetComponent<Game_EnemyCtrl>().GetNum() && enemy_c.GetComponent<Game_EnemyCtrl>().GetNum() < 41)) {
					// Straight-line distance between the two enemies' positions.
					l = Mathf.Sqrt(Mathf.Pow(enemy_c.GetComponent<Game_EnemyCtrl>().GetPos().x - start_g.GetComponent<Game_EnemyCtrl>().GetPos().x, 2) + Mathf.Pow(enemy_c.GetComponent<Game_EnemyCtrl>().GetPos().y - start_g.GetComponent<Game_EnemyCtrl>().GetPos().y, 2));
					// Insertion keeps the list sorted: a closer distance pushes later entries down
					// and drops the third. Example: distances 500, 200 and 800 give [500], then
					// [200, 500], then [200, 500, 800]. With equal distances, the earlier child
					// stays ahead because the tests are strict.
					if(f[0] > l) {
						f[2] = f[1];  enemy_a[2] = enemy_a[1];
						f[1] = f[0];  enemy_a[1] = enemy_a[0];
						f[0] = l;     enemy_a[0] = enemy_c;
					} else if(f[1] > l) {
												f[2] = f[1];   enemy_a[2] = enemy_a[1];
												f[1] = l;      enemy_a[1] = enemy_c;
					} else if(f[2] > l) {
																				f[2] = l;      enemy_a[2] = enemy_c;
					}
				}
			}
		}
		// rank must be 0, 1 or 2; any other value throws. The result is null when fewer than rank
		// + 1 candidates were found.
		return enemy_a[rank];
	}

	// ====================================================
	public Sprite[] ChrPreset(int num, int cl) {
		// ----------------------------------------------------
		// テーマ読み込み
		int theme = 0;
		// Stage backgrounds 2, 4, 5 and 11 to 15 use theme 0, and all others use theme 1. The
		// themed cases read the matching half of the two-block arrays that Awake built.
		switch(Game_StageInit.bbg) {
			case  2: case  4: case  5: case 11: case 12: case 13: case 14: case 15: theme = 0;  break;
			default:                                                                theme = 1;  break;
		}

		// Cases from 51 upward return a new array holding one theme block. The block starts at
		// theme times the entry's stride (for example 48 for entry 51, or 12 for the 63 group),
		// plus cl times the group size where a variant is picked. Example: entry 63 with theme 1
		// and cl 2 returns slots 20 to 23, the ea02 frames of theme 1. Entry 40 uses cl*5. Numbers
		// with no case return the cached array itself, so writing into the result changes b_Chr
		// for every later caller.
		switch(num) {
			case 28:
				// ----------------------------
				if((Game_WarpJudge.stage >= 31 && Game_WarpJudge.stage < 41) || Game_WarpJudge.stage == 55) {
					// Stages 31 to 40 and stage 55 use alternate frames. The sign of cl is
					// dropped, and c = |cl| - 1 picks a colour: four frames at c*4 (plus 8 on
					// those stages) and one at 16 + c. Example: cl = -2 on stage 10 gives slots 4
					// to 7 and slot 17; the 18-slot table allows |cl| of 1 or 2.
					return new Sprite[5] {
						b_Chr[num][(Mathf.Abs(cl)-1) *4+ 8], b_Chr[num][(Mathf.Abs(cl)-1) *4+ 9], b_Chr[num][(Mathf.Abs(cl)-1) *4+10], b_Chr[num][(Mathf.Abs(cl)-1) *4+11], b_Chr[num][Mathf.Abs(cl)-1+16],
					};
				} else {
					return new Sprite[5] {
						b_Chr[num][(Mathf.Abs(cl)-1) *4+ 0], b_Chr[num][(Mathf.Abs(cl)-1) *4+ 1], b_Chr[num][(Mathf.Abs(cl)-1) *4+ 2], b_Chr[num][(Mathf.Abs(cl)-1) *4+ 3], b_Chr[num][Mathf.Abs(cl)-1+16],
					};
				}
				// ----------------------------
			case 29:
				// ----------------------------
				if((Game_WarpJudge.stage >= 31 && Game_WarpJudge.stage < 41) || Game_WarpJudge.stage == 55) {
					// Same stage rule as entry 28: slots 4 to 7 on stages 31 to 40 and 55, and
					// slots 0 to 3 otherwise.
					return new Sprite[4] { b_Chr[num][ 4], b_Chr[num][ 5], b_Chr[num][ 6], b_Chr[num][ 7] };
				} else {
					return new Sprite[4] { b_Chr[num][ 0], b_Chr[num][ 1], b_Chr[num][ 2], b_Chr[num][ 3] };
				}
				// ----------------------------
			case 30:
				// ----------------------------
				if((Game_WarpJudge.stage >= 31 && Game_WarpJudge.stage < 41) || Game_WarpJudge.stage == 55) {
					// Entry 30 picks slot 1 on those stages and slot 0 elsewhere; entry 31, next,
					// returns the single slot cl.
					return new Sprite[1] { b_Chr[num][ 1] };
				} else {
					return new Sprite[1] { b_Chr[num][ 0] };
				}
				// ----------------------------
			case 31:
				// ----------------------------
				return new Sprite[1] { b_Chr[num][ cl ] };
				// ----------------------------
			case 37:
				// ----------------------------
				switch(cl) {
					// For entry 37, cl values 0 and 1 give four-frame sets, 2 to 4 give single
					// frames, and 5 gives a pair that moves from slots 11–12 to slots 13–14 from
					// stage 64 on.
					case 0:  return new Sprite[4] { b_Chr[num][ 0], b_Chr[num][ 1], b_Chr[num][ 2], b_Chr[num][ 3] };
					case 1:  return new Sprite[4] { b_Chr[num][ 4], b_Chr[num][ 5], b_Chr[num][ 6], b_Chr[num][ 7] };
					case 2:  return new Sprite[1] { b_Chr[num][ 8] };
					case 3:  return new Sprite[1] { b_Chr[num][ 9] };
					case 4:  return new Sprite[1] { b_Chr[num][10] };
					case 5:  if(Game_WarpJudge.stage < 64) {  return new Sprite[2] { b_Chr[num][11], b_Chr[num][12] };
					} else                                 {  return new Sprite[2] { b_Chr[num][13], b_Chr[num][14] };  }
					// Any other cl returns the whole cached 15-frame array rather than a copy.
					default: return b_Chr[num];
				}
				// ----------------------------
			case 40:
				// ----------------------------
				return new Sprite[5] {
					b_Chr[num][ cl *5 +0], b_Chr[num][ cl *5 +1], b_Chr[num][ cl *5 +2], b_Chr[num][ cl *5 +3], b_Chr[num][ cl *5 +4],
				};
				// ----------------------------
			case 51:
				// ----------------------------
				return new Sprite[48] {
					b_Chr[num][ theme*48 + 0], b_Chr[num][ theme*48 + 1], b_Chr[num][ theme*48 + 2], b_Chr[num][ theme*48 + 3], b_Chr[num][ theme*48 + 4], b_Chr[num][ theme*48 + 5], b_Chr[num][ theme*48 + 6], b_Chr[num][ theme*48 + 7],
					b_Chr[num][ theme*48 + 8], b_Chr[num][ theme*48 + 9], b_Chr[num][ theme*48 +10], b_Chr[num][ theme*48 +11], b_Chr[num][ theme*48 +12], b_Chr[num][ theme*48 +13], b_Chr[num][ theme*48 +14], b_Chr[num][ theme*48 +15],
					b_Chr[num][ theme*48 +16], b_Chr[num][ theme*48 +17], b_Chr[num][ theme*48 +18], b_Chr[num][ theme*48 +19], b_Chr[num][ theme*48 +20], b_Chr[num][ theme*48 +21], b_Chr[num][ theme*48 +22], b_Chr[num][ theme*48 +23],
					b_Chr[num][ theme*48 +24], b_Chr[num][ theme*48 +25], b_Chr[num][ theme*48 +26], b_Chr[num][ theme*48 +27], b_Chr[num][ theme*48 +28], b_Chr[num][ theme*48 +29], b_Chr[num][ theme*48 +30], b_Chr[num][ theme*48 +31],
					b_Chr[num][ theme*48 +32], b_Chr[num][ theme*48 +33], b_Chr[num][ theme*48 +34], b_Chr[num][ theme*48 +35], b_Chr[num][ theme*48 +36], b_Chr[num][ theme*48 +37], b_Chr[num][ theme*48 +38], b_Chr[num][ theme*48 +39],
					b_Chr[num][ theme*48 +40], b_Chr[num][ theme*48 +41], b_Chr[num][ theme*48 +42], b_Chr[num][ theme*48 +43], b_Chr[num][ theme*48 +44], b_Chr[num][ theme*48 +45], b_Chr[num][ theme*48 +46], b_Chr[num][ theme*48 +47],
				};
				// ----------------------------
			case 52:
				// ----------------------------
				return new Sprite[3] {
					b_Chr[num][ theme*3 +0], b_Chr[num][ theme*3 +1], b_Chr[num][ theme*3 +2],
				};
				// ----------------------------
			case 53: case 72: case 77:
				// ----------------------------
				return new Sprite[2] {
					b_Chr[num][ theme*2 +0], b_Chr[num][ theme*2 +1],
				};
				// ----------------------------
			case 54:
				// ----------------------------
				return new Sprite[5] {
					b_Chr[num][ theme*5 +0], b_Chr[num][ theme*5 +1], b_Chr[num][ theme*5 +2], b_Chr[num][ theme*5 +3], b_Chr[num][ theme*5 +4],
				};
				// ----------------------------
			case 55: case 57: case 59: case 60: case 61:
				// ----------------------------
				return new Sprite[4] {
					b_Chr[num][ theme*4 +0], b_Chr[num][ theme*4 +1], b_Chr[num][ theme*4 +2], b_Chr[num][ theme*4 +3],
				};
				// ----------------------------
			case 56:
				// ----------------------------
				return new Sprite[1] {
					b_Chr[num][ theme ],
				};
				// ----------------------------
			case 58:
				// ----------------------------
				return new Sprite[6] {
					b_Chr[num][ theme*6 +0], b_Chr[num][ theme*6 +1], b_Chr[num][ theme*6 +2], b_Chr[num][ theme*6 +3], b_Chr[num][ theme*6 +4], b_Chr[num][ theme*6 +5],
				};
				// ----------------------------
			case 62:
				// ----------------------------
				return new Sprite[2] {
					b_Chr[num][ theme*8 + cl*2 +0], b_Chr[num][ theme*8 + cl*2 +1],
				};
				// ----------------------------
			case 63: case 64: case 65: case 68: case 71:
				// ----------------------------
				return new Sprite[4] {
					b_Chr[num][ theme*12 + cl*4 +0], b_Chr[num][ theme*12 + cl*4 +1], b_Chr[num][ theme*12 + cl*4 +2], b_Chr[num][ theme*12 + cl*4 +3],
				};
				// ----------------------------
			case 69:
				// ----------------------------
				if(cl == -1) {  return new Sprite[1] { b_Chr[num][0] };
				} else       {  return new Sprite[1] { b_Chr[num][1] };  }
				// ----------------------------
			case 74:
				// ----------------------------
				return new Sprite[2] {
					b_Chr[num][ theme*12 + cl*2 +0], b_Chr[num][ theme*12 + cl*2 +1],
				};
				// ----------------------------
			case 75:
				// ----------------------------
				return new Sprite[4] {
					b_Chr[num][ theme*24 + cl*4 +0], b_Chr[num][ theme*24 + cl*4 +1], b_Chr[num][ theme*24 + cl*4 +2], b_Chr[num][ theme*24 + cl*4 +3],
				};
				// ----------------------------
			case 76:
				// ----------------------------
				return new Sprite[2] {
					b_Chr[num][ theme*12 + cl*2 +0], b_Chr[num][ theme*12 + cl*2 +1],
				};
				// ----------------------------
			default:
				// ----------------------------
				return b_Chr[num];
				// ----------------------------
		}
	}
}
