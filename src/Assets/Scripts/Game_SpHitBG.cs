/*
 * Corrects one sprite's move for a frame against the tile grid Game_StageInit.fldhit and leaves
 * every result in the ret_ fields, which the caller reads after the call and the next call
 * overwrites. SpHitBG moves along x first, choosing stop, turn or vanish by id, then along y with
 * the snapped x, and for the players also reports landing, floor type and falling out to
 * Game_MyCtrl. SpHitBG_For14 keeps a crawler on the terrain, and SmashBlock empties breakable
 * tiles under an attack box.
 */
using UnityEngine;

//背景(地形のマス)とスプライトの当たり判定
//座標はピクセル単位(1マス24ピクセル、y軸は上向き)、マスの当たりは Game_StageInit.fldhit[行*fldw+列](行は下から)
//bghx,bghyは当たりを見る点の中心からのずれ 0,1:足元 2,3:頭 4,5:左 6,7:右 8:中心
//idは -1:1P -2:2P 0～50:敵 51～:攻撃や弾 (100を足すと、その番号のまま壁で消滅リクエストを返す)
public class Game_SpHitBG {
	public float ret_x, ret_y;		//補正した座標
	public float ret_cvx, ret_cvy;	//補正した速度 (攻撃や弾が壁に当たるとret_cvx=100:消滅リクエスト)
	public GameObject ret_lift;		//乗っている動く床
	public bool ret_bv;				//壁に当たっている
	public bool[] ret_vhrec = new bool[4];	//接触 0:床 1:天井 2:左の壁 3:右の壁
	public bool ret_rcf;			//向きが変わった(SpHitBG_For14)
	public bool ret_smashf;			//ブロックを壊した(SmashBlock)

	//その位置のマスの当たり(エリアの外は端のマスが続く)
	public static int GetHit(float x, float y) {
		// Clamping makes points outside the area read the edge tiles: x = -5 floors to column -1
		// and is clamped to 0, while x = 50 gives column 2 (pixels 48..71).
		int c = Mathf.Min(Mathf.Max(0, Mathf.FloorToInt(x / 24)), Game_StageInit.fldw - 1);
		int r = Mathf.Min(Mathf.Max(0, Mathf.FloorToInt(y / 24)), Game_StageInit.fldh - 1);
		return Game_StageInit.fldhit[r * Game_StageInit.fldw + c];
	}

	//2点のどちらかが壁か
	static bool Hit2(float x0, float y0, float x1, float y1) {
		return GetHit(x0, y0) != 0 || GetHit(x1, y1) != 0;
	}

	//移動(vx,vy)を地形に合わせて補正する。床・天井で縦の速度が0、壁でプレイヤーは止まり、敵は向きを変え、攻撃や弾は消滅リクエスト
	public void SpHitBG(int id, float x, float y, float vx, float vy, float cvx, float cvy, GameObject lift, bool bv,
						float px, float py, float w, float h, float[] bghx, float[] bghy) {
		int i;
		for(i = 0; i < 4; i++) ret_vhrec[i] = false;
		ret_rcf = false;
		ret_cvx = cvx;  ret_cvy = cvy;
		ret_lift = lift;
		if(lift == null) ret_lift = null;	//消えた床は降りる

		//横
		x += vx;
		if(vx > 0 && Hit2(x + bghx[6], y + bghy[6], x + bghx[7], y + bghy[7])) {
			// Puts the right probe on the last free pixel before the wall's column: a probe at 50
			// lies in column 2, so x becomes 47 - bghx[6].
			x = Mathf.Floor((x + bghx[6]) / 24) * 24 - 1 - bghx[6];
			ret_vhrec[3] = true;
		}
		else if(vx < 0 && Hit2(x + bghx[4], y + bghy[4], x + bghx[5], y + bghy[5])) {
			// Puts the left probe on the first pixel after the wall's column: a probe at 50 gives
			// x = 72 - bghx[4].
			x = (Mathf.Floor((x + bghx[4]) / 24) + 1) * 24 - bghx[4];
			ret_vhrec[2] = true;
		}
		ret_bv = ret_vhrec[2] || ret_vhrec[3];
		if(ret_bv) {
			if(id < 0 || (41 <= id && id < 51) || (141 <= id && id < 151)) ret_cvx = 0;	//プレイヤーとボス(番号+100も)は止まる
			else if(id >= 51) ret_cvx = 100;	//攻撃や弾は消える
			else if(!bv) ret_cvx = -cvx;	//敵は向きを変える(押し付けられている間は一回だけ)
		}

		//縦
		y += vy;
		// Runs after the x correction, so the foot and head probes use the snapped x and a wall
		// beside the sprite is not taken for floor.
		if(vy < 0 && Hit2(x + bghx[0], y + bghy[0], x + bghx[1], y + bghy[1])) {
			// Lands the feet on the first pixel above the tile: a foot at y = 30 (row 1, pixels
			// 24..47) gives y = 48 - bghy[0].
			y = (Mathf.Floor((y + bghy[0]) / 24) + 1) * 24 - bghy[0];
			ret_vhrec[0] = true;
			if(ret_cvy < 0) ret_cvy = 0;
		}
		else if(vy > 0 && Hit2(x + bghx[2], y + bghy[2], x + bghx[3], y + bghy[3])) {
			y = Mathf.Floor((y + bghy[2]) / 24) * 24 - 1 - bghy[2];
			ret_vhrec[1] = true;
			if(ret_cvy > 0) ret_cvy = 0;
			ret_lift = null;	//天井にはさまると床から落ちる
		}

		//プレイヤー:着地、足元の床の種類、落とし穴
		if(id < 0) {
			Game_MyCtrl myMC = GameObject.Find(id == -1 ? "My_1P(Clone)" : "My_2P(Clone)").GetComponent<Game_MyCtrl>();
			if(ret_vhrec[0]) {
				// Reads the tile one pixel under the first foot probe, and under the second only
				// when the first is empty.
				int t = GetHit(x + bghx[0], y + bghy[0] - 1);
				if(t == 0) t = GetHit(x + bghx[1], y + bghy[1] - 1);
				myMC.SetJump(0);
				myMC.SetFallGuard(false);
				myMC.SetJoin(false);
				myMC.SetIce(t == 7);
				myMC.SetConveyor(t == 8 ? 1 : t == 9 ? -1 : 0);
			}
			else if(ret_lift == null) {
				myMC.SetJump(1);
			}
			// The head probe below 0 means the whole sprite has left the bottom of the area.
			if(y + bghy[2] < 0) {	//エリアの下に落ちた
				myMC.SetDie(3);
				ret_cvx = 0;  ret_cvy = 0;
				ret_lift = null;
			}
		}

		ret_x = x;  ret_y = y;
	}

	//地形に張り付いて進む(敵14)。revで逆回り。壁に当たると壁を登り、床が切れると角を回り込む
	public void SpHitBG_For14(int id, float x, float y, float vx, float vy, float cvx, float cvy, bool rev,
							  float px, float py, float w, float h, float[] bghx, float[] bghy) {
		int i;
		for(i = 0; i < 4; i++) ret_vhrec[i] = false;
		ret_rcf = false;
		ret_lift = null;
		ret_bv = false;
		// Speed is kept as one sum and the way as unit steps: cvx = -2, cvy = 0 gives sp = 2, dx =
		// -1, dy = 0.
		float sp = Mathf.Abs(cvx) + Mathf.Abs(cvy);
		int dx = cvx > 0 ? 1 : cvx < 0 ? -1 : 0;	//進む向き
		int dy = cvy > 0 ? 1 : cvy < 0 ? -1 : 0;
		// The clung side is the way turned a quarter: moving right (1, 0) clings to the ceiling
		// (0, 1), or with rev to the floor (0, -1).
		int nx = rev ? dy : -dy;	//張り付いている面の向き
		int ny = rev ? -dx : dx;

		x += vx;  y += vy;

		//前が壁
		bool wall;
		if(dx > 0) wall = Hit2(x + bghx[6], y + bghy[6], x + bghx[7], y + bghy[7]);
		else if(dx < 0) wall = Hit2(x + bghx[4], y + bghy[4], x + bghx[5], y + bghy[5]);
		else if(dy > 0) wall = Hit2(x + bghx[2], y + bghy[2], x + bghx[3], y + bghy[3]);
		else wall = Hit2(x + bghx[0], y + bghy[0], x + bghx[1], y + bghy[1]);

		if(wall) {
			if(dx > 0) x = Mathf.Floor((x + bghx[6]) / 24) * 24 - 1 - bghx[6];
			else if(dx < 0) x = (Mathf.Floor((x + bghx[4]) / 24) + 1) * 24 - bghx[4];
			else if(dy > 0) y = Mathf.Floor((y + bghy[2]) / 24) * 24 - 1 - bghy[2];
			else y = (Mathf.Floor((y + bghy[0]) / 24) + 1) * 24 - bghy[0];
			ret_bv = dx != 0;
			ret_vhrec[dx > 0 ? 3 : dx < 0 ? 2 : dy > 0 ? 1 : 0] = true;
			//面から離れる向きに曲がる
			dx = -nx;  dy = -ny;
			ret_rcf = true;
		}
		else {
			//張り付いている面が続いているか
			bool stay;
			if(ny < 0) stay = Hit2(x + bghx[0], y + bghy[0] - 1, x + bghx[1], y + bghy[1] - 1);
			else if(ny > 0) stay = Hit2(x + bghx[2], y + bghy[2] + 1, x + bghx[3], y + bghy[3] + 1);
			else if(nx < 0) stay = Hit2(x + bghx[4] - 1, y + bghy[4], x + bghx[5] - 1, y + bghy[5]);
			else stay = Hit2(x + bghx[6] + 1, y + bghy[6], x + bghx[7] + 1, y + bghy[7]);

			if(!stay) {
				//角を回り込む:後ろ側の辺を面の端に合わせる
				if(ny != 0) {
					// The trailing probe names the column it is leaving, and x is set so the side
					// given by bghx[6] or bghx[4] sits at that column's edge.
					float tx = dx < 0 ? x + bghx[ny < 0 ? 1 : 3] : x + bghx[ny < 0 ? 0 : 2];
					if(dx < 0) x = (Mathf.Floor(tx / 24) + 1) * 24 - 1 - bghx[6];
					else x = Mathf.Floor(tx / 24) * 24 - bghx[4];
				}
				else {
					float ty = dy < 0 ? y + bghy[nx < 0 ? 5 : 7] : y + bghy[nx < 0 ? 4 : 6];
					if(dy < 0) y = (Mathf.Floor(ty / 24) + 1) * 24 - 1 - bghy[2];
					else y = Mathf.Floor(ty / 24) * 24 - bghy[0];
				}
				// The new way points at the lost surface, so the next frames carry it round the
				// corner.
				dx = nx;  dy = ny;
				ret_rcf = true;
			}
		}

		ret_x = x;  ret_y = y;
		ret_cvx = dx * sp;  ret_cvy = dy * sp;
	}

	//攻撃の範囲(中心からpx,py、幅w、高さh)に触れた壊せるブロックを壊す。charaは攻撃したキャラ(色つきブロックはそのキャラだけ)
	public void SmashBlock(int id, float x, float y, float vx, float vy, float px, float py, float w, float h, int chara) {
		int c, r, t;
		ret_smashf = false;
		// The box is tested at the next frame's centre, and the -1 keeps an edge on a tile
		// boundary out of the next tile: cx = 36, w = 24 spans 24..47, column 1 only.
		float cx = x + vx + px, cy = y + vy + py;
		int c0 = Mathf.Max(0, Mathf.FloorToInt((cx - w / 2) / 24));
		int c1 = Mathf.Min(Game_StageInit.fldw - 1, Mathf.FloorToInt((cx + w / 2 - 1) / 24));
		int r0 = Mathf.Max(0, Mathf.FloorToInt((cy - h / 2) / 24));
		int r1 = Mathf.Min(Game_StageInit.fldh - 1, Mathf.FloorToInt((cy + h / 2 - 1) / 24));
		for(r = r0; r <= r1; r++) {
			for(c = c0; c <= c1; c++) {
				t = Game_StageInit.fldhit[r * Game_StageInit.fldw + c];
				// Tile 2 breaks for any attacker, tile 3 + chara only for that character.
				if(t != 2 && t != 3 + chara) continue;
				//ブロックを消して、破片を飛ばす
				Game_StageInit.fldhit[r * Game_StageInit.fldw + c] = 0;
				GameObject.Find("BGParent_Main").GetComponent<BGParent>().SetChip(c, r, 0, 1, 1, 1);
				for(int i = 0; i < 4; i++) {
					GameObject.Find("EnemyParent").GetComponent<Game_EnemyBorn>().EnemyBorn(-1, 76, c * 24 + 12, r * 24 + 12, null, i, chara);
				}
				ret_smashf = true;
			}
		}
		if(ret_smashf) GameObject.Find("SoundManager").GetComponent<SoundManager>().sePlay(37, 0.28125f * Title_ButtonCtrl.sevol);
	}
}
