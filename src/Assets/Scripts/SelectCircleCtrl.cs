/*
 * Drives a keyboard and gamepad selection cursor that takes turns with the mouse on desktop
 * platforms. Update moves the cursor while it is visible, tints it in a 16-frame flash and changes
 * its sprite as the confirm button is held. It hides the cursor when the mouse moves or clicks
 * inside the play area with no key held, and shows it again when a key or axis is used without
 * mouse activity. Its state is held in static fields, so other scripts read the position and
 * button state through the static query methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
 
public class SelectCircleCtrl : MonoBehaviour
{
	//カーソル
	public static bool cirf = false;
	/// <summary>
	/// Frames the confirm button has been held, kept in 0..5; it picks between the three cursor
	/// sprites.
	/// </summary>
	public static int circlicka = 0;
	/// <summary>
	/// Starts at -1 so the first visible frame increments it to 0 and begins the flash cycle with
	/// the bright tint.
	/// </summary>
	public static int cirflasha = -1;
	public Sprite[] Chr;//カーソル用
	/// <summary>
	/// Cursor position in world units; Start reads rather than resets it, so the cursor reappears
	/// where it was last left.
	/// </summary>
	public static float cirx = 0.0f;
	public static float ciry = 0.0f;
    /// <summary>
    /// Mouse world position from the previous frame, used to detect whether the mouse moved by more
    /// than 0.02 units.
    /// </summary>
    Vector2 tp_o;

    Transform ciTR;	//赤丸 .
	SpriteRenderer ciSR;	//Circleのスプライトレンダラ
    void Start()
	{
		//赤丸のトランスフォーム取得
		ciTR = transform;
		//赤丸のスプライトレンダラ取得
		ciSR = GetComponent<SpriteRenderer>();
		//変数の初期化
		circlicka = 0;
		cirflasha = -1;
		//赤丸の初期位置
		ciTR.position = new Vector3(cirx, ciry, 0.0f);
		ciSR.sprite = Chr[0];
		ciSR.enabled = cirf;
        // Seeds the previous mouse position so the first Update compares against the real pointer,
        // not against (0,0).
        tp_o = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }
 
    void Update()
	{
		//スマホ以外の場合
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			//カーソル
			if (cirf)
			{
				//決定キーの入力
				if (Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.JoystickButton0))
				{
					// Counts up while confirm is held and down after release: holding for 5 frames
					// shows Chr[1] on frames 1 to 4 and Chr[2] from frame 5, and releasing steps
					// back to Chr[0] over 5 frames.
					circlicka = Mathf.Min(circlicka + 1, 5);
				}
				else
				{
					circlicka = Mathf.Max(circlicka - 1, 0);
				}
				switch (circlicka)
				{
					case 0:
						ciSR.sprite = Chr[0];
						break;
					case 5:
						ciSR.sprite = Chr[2];
						break;
					default:
						ciSR.sprite = Chr[1];
						break;
				}
				// Phase 0..15 divided by 4 gives four 4-frame slots: slot 0 is white, slot 2 dark
				// grey and slots 1 and 3 mid grey, all at 0.75 alpha.
				cirflasha = (cirflasha + 1) % 16;
				switch (cirflasha / 4)
				{
					case 0:
						ciSR.color = new Color(1.0f, 1.0f, 1.0f, 0.75f);
						break;
					case 2:
						ciSR.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
						break;
					default:
						ciSR.color = new Color(0.75f, 0.75f, 0.75f, 0.75f);
						break;
				}
				//カーソルキーの入力
				if(Input.GetKey(KeyCode.DownArrow) || Input.GetAxisRaw("Y_1P") < 0)
				{
					// Each held direction moves 0.03 units per frame, clamped to x in -2..2 and y
					// in -1.2..1.2.
					ciry = Mathf.Max(ciry - 0.03f, -1.2f);
				}
				if(Input.GetKey(KeyCode.UpArrow) || Input.GetAxisRaw("Y_1P") > 0)
				{
					ciry = Mathf.Min(ciry + 0.03f, 1.2f);
				}
				if(Input.GetKey(KeyCode.LeftArrow) || Input.GetAxisRaw("X_1P") < 0)
				{
					cirx = Mathf.Max(cirx - 0.03f, -2.0f);
				}
				if(Input.GetKey(KeyCode.RightArrow) || Input.GetAxisRaw("X_1P") > 0)
				{
					cirx = Mathf.Min(cirx + 0.03f, 2.0f);
				}
				//画像位置
				ciTR.position =	new Vector3(cirx, ciry, 0.0f);
			}
			//カーソル
			if (cirf)
			{
				//キー入力がなく、マウスによるカーソルの操作がある場合
				if (!Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.DownArrow) && 
					!Input.GetKey(KeyCode.RightArrow) && !Input.GetKey(KeyCode.LeftArrow) && 
					!Input.GetKey(KeyCode.Return) && !Input.GetKey(KeyCode.LeftShift) && 
					!Input.GetKey(KeyCode.RightShift) && !Input.GetKey(KeyCode.LeftControl) && 
					!Input.GetKey(KeyCode.RightControl) && Input.GetAxisRaw("Y_1P") == 0 && 
					Input.GetAxisRaw("X_1P") == 0  &&
					!Input.GetKey(KeyCode.JoystickButton0) && !Input.GetKey(KeyCode.JoystickButton1) && 
					!Input.GetKey(KeyCode.JoystickButton2) && (
						((-2.0f <= Camera.main.ScreenToWorldPoint(Input.mousePosition).x && 
						Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 2.0f) && 
						(-1.2f <= Camera.main.ScreenToWorldPoint(Input.mousePosition).y && 
						Camera.main.ScreenToWorldPoint(Input.mousePosition).y < 1.2f) && 
						(Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - tp_o.y) > 0.02f || 
						Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - tp_o.x) > 0.02f || 
						Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))
					)))
				{
					//カーソルを見えないようにする
					cirf = false;
					//変数の初期化
					circlicka = 0;
					// Reached only when no key, axis or pad button is held and the mouse, inside
					// the same -2..2 by -1.2..1.2 area, moved or has a button down; the counters
					// are reset so the next reveal starts clean.
					cirflasha = -1;
					ciSR.enabled = cirf;
				}
			}
			else
			{
				//マウスによるカーソルの操作がない場合
				if (!((-2.0f <= Camera.main.ScreenToWorldPoint(Input.mousePosition).x && 
					Camera.main.ScreenToWorldPoint(Input.mousePosition).x < 2.0f) && 
					(-1.2f <= Camera.main.ScreenToWorldPoint(Input.mousePosition).y && 
					Camera.main.ScreenToWorldPoint(Input.mousePosition).y < 1.2f)) || 
					(!(Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - tp_o.y) > 0.02f) && 
					!(Mathf.Abs(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - tp_o.x) > 0.02f) && 
					!Input.GetMouseButton(0) && !Input.GetMouseButton(1) && !Input.GetMouseButton(2)))
				{
					//キー入力がある場合
					if ((Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow) || 
						Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.LeftArrow) || 
						Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.LeftShift) || 
						Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftControl) || 
						Input.GetKey(KeyCode.RightControl) || Input.GetAxisRaw("Y_1P") != 0 || 
						Input.GetAxisRaw("X_1P") != 0  ||
						Input.GetKey(KeyCode.JoystickButton0) || Input.GetKey(KeyCode.JoystickButton1) || 
						Input.GetKey(KeyCode.JoystickButton2)))
					{
						//カーソルを見えるようにする
						cirf = true;
						// Reached when the mouse is outside the area or idle and some cursor key,
						// modifier, axis or pad button is held.
						ciSR.enabled = cirf;
					}
				}
			}
		}
        // Refreshed every frame on every platform so the next frame's movement test covers one
        // frame only.
        tp_o = (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

	//選択位置
	public static Vector3 SelectCirclePosition()
	{
		// Returns the stored cursor position, which is meaningful only while the cursor is
		// visible.
		return new Vector3(cirx, ciry, 0.0f);
	}

	//判定ボタンを押しているか
	public static bool GetSelectCircle(int n)
	{
		//判定ボタンを押しているか
		if (cirf)
		{
			// Button 0 is Return or pad button 0, 1 is either Shift or pad button 1, 2 is either
			// Control or pad button 2; any other number gives false.
			switch(n)
			{
				case 0:
					return Input.GetKey(KeyCode.Return) || Input.GetKey(KeyCode.JoystickButton0);
				case 1:
					return Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.JoystickButton1);
				case 2:
					return Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl) || Input.GetKey(KeyCode.JoystickButton2);
				default:
					return false;
			}
		}
		else
		{
			return false;
		}
	}

	//判定ボタンを押した瞬間
	public static bool GetSelectCircleDown(int n)
	{
		//判定ボタンを押しているか
		if (cirf)
		{
			// Same mapping as GetSelectCircle but true only on the frame the key goes down.
			switch(n)
			{
				case 0:
					return Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.JoystickButton0);
				case 1:
					return Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift) || Input.GetKeyDown(KeyCode.JoystickButton1);
				case 2:
					return Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetKeyDown(KeyCode.JoystickButton2);
				default:
					return false;
			}
		}
		else
		{
			return false;
		}
	}

	//判定ボタンを離した瞬間
	public static bool GetSelectCircleUp(int n)
	{
		//判定ボタンを離しているか
		if (cirf)
		{
			// Same mapping but true only on the frame the key is released.
			switch(n)
			{
				case 0:
					return Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.JoystickButton0);
				case 1:
					return Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift) || Input.GetKeyUp(KeyCode.JoystickButton1);
				case 2:
					return Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl) || Input.GetKeyUp(KeyCode.JoystickButton2);
				default:
					return false;
			}
		}
		else
		{
			return false;
		}
	}
}
