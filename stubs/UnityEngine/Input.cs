// Stand-in for the Unity engine: keyboard, mouse, touches and a game pad's axes, fed by the start
// (Host.Hold, Host.Release, Host.Mouse, Host.Touch, Host.Axis).
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Members here count up from 0 in this order, unlike Unity, where each key has its own set
	/// number (A is 97), so a KeyCode cast to int or saved as one differs.
	/// </summary>
	public enum KeyCode
	{
		None,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadDivide, KeypadEnter, KeypadEquals, KeypadMinus, KeypadMultiply, KeypadPeriod, KeypadPlus,
		AltGr, Ampersand, Asterisk, At, BackQuote, Backslash, Backspace, Break, CapsLock, Caret, Clear,
		Colon, Comma, Delete, Dollar, DoubleQuote, Equals, Escape, Exclaim, Greater, Hash, Less, Minus,
		Period, Plus, Question, Quote, Semicolon, Slash, Space, Tab, Underscore,
		LeftParen, RightParen, LeftBracket, RightBracket,
		UpArrow, DownArrow, LeftArrow, RightArrow, Return,
		LeftAlt, RightAlt, LeftCommand, RightCommand, LeftControl, RightControl, LeftShift, RightShift,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
		Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4,
		Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9,
		Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14,
		Joystick1Button15, Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19,
		Joystick2Button0, Joystick2Button1, Joystick2Button2, Joystick2Button3, Joystick2Button4,
		Joystick2Button5, Joystick2Button6, Joystick2Button7, Joystick2Button8, Joystick2Button9,
		Joystick2Button10, Joystick2Button11, Joystick2Button12, Joystick2Button13, Joystick2Button14,
		Joystick2Button15, Joystick2Button16, Joystick2Button17, Joystick2Button18, Joystick2Button19,
	}

	/// <summary>
	/// Only the position is kept, unlike Unity's Touch, which also carries the finger id, phase and
	/// more.
	/// </summary>
	public struct Touch { public Vector2 position; }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly bool[] mouse = new bool[3], mouseDown = new bool[3];

		public static bool GetKey(KeyCode k) => held.Contains(k);
		public static bool GetKeyDown(KeyCode k) => down.Contains(k);
		public static bool GetKeyUp(KeyCode k) => up.Contains(k);
		public static bool anyKeyDown => down.Count > 0 || mouseDown[0] || mouseDown[1] || mouseDown[2];
		public static bool GetMouseButton(int b) => mouse[b];
		public static bool GetMouseButtonDown(int b) => mouseDown[b];
		public static Vector3 mousePosition { get; internal set; }
		internal static readonly List<Touch> fingers = new List<Touch>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxisRaw(string axis) => axes.TryGetValue(axis, out var v) ? v : 0;
		public static Touch[] touches => fingers.ToArray();
		public static int touchCount => fingers.Count;
	}
}
