/*
 * Holds two pairs of parallel lookup tables, one for 102 keyboard keys and one for 40 buttons
 * across two joysticks, each pairing a Unity KeyCode with a display name at the same index. The
 * K-prefixed methods convert between index, KeyCode and name on the keyboard tables, and the
 * P-prefixed methods do the same on the pad tables. Conversions from a KeyCode or a name scan
 * linearly and stop at the first match, while conversions from an index read the array directly.
 * The methods read only the static arrays, so every instance gives the same answers.
 */
using UnityEngine;

//
//C#スクリプトからキーの設定を参照するためのスクリプト
//

public class KeyCodeSetter : MonoBehaviour {

	//キーボード
	public static KeyCode[] b_keyc=new KeyCode[]{
		KeyCode.A,//a
		KeyCode.Alpha0,//0
		KeyCode.Alpha1,//1
		KeyCode.Alpha2,//2
		KeyCode.Alpha3,//3
		KeyCode.Alpha4,//4
		KeyCode.Alpha5,//5
		KeyCode.Alpha6,//6
		KeyCode.Alpha7,//7
		KeyCode.Alpha8,//8
		KeyCode.Alpha9,//9
		KeyCode.AltGr,//AltGr
		KeyCode.Ampersand,//&
		KeyCode.Asterisk,//*
		KeyCode.At,//@
		KeyCode.B,//B
		KeyCode.BackQuote,//`
		KeyCode.Backslash,//￥ (バックスラッシュ)
		KeyCode.Backspace,//バックスペース
		KeyCode.Break,//ブレイク
		KeyCode.C,//C
		KeyCode.CapsLock,//CapsLock
		KeyCode.Caret,//^
		KeyCode.Clear,//Clear
		KeyCode.Colon,//:
		KeyCode.Comma,//,
		KeyCode.D,//D
		KeyCode.Delete,//Delete
		KeyCode.Dollar,//$
		KeyCode.DoubleQuote,//"
		KeyCode.DownArrow,//↓
		KeyCode.E,//E
		KeyCode.Equals,//=
		KeyCode.Escape,//Esc
		KeyCode.Exclaim,//!
		KeyCode.F,//F
		KeyCode.G,//G
		KeyCode.Greater,//>
		KeyCode.H,//H
		KeyCode.Hash,//#
		KeyCode.I,//I
		KeyCode.J,//J
		KeyCode.K,//K
		KeyCode.Keypad0,//テンキー0
		KeyCode.Keypad1,//テンキー1
		KeyCode.Keypad2,//テンキー2
		KeyCode.Keypad3,//テンキー3
		KeyCode.Keypad4,//テンキー4
		KeyCode.Keypad5,//テンキー5
		KeyCode.Keypad6,//テンキー6
		KeyCode.Keypad7,//テンキー7
		KeyCode.Keypad8,//テンキー8
		KeyCode.Keypad9,//テンキー9
		KeyCode.KeypadDivide,//テンキー/
		KeyCode.KeypadEnter,//テンキーエンター
		KeyCode.KeypadEquals,//テンキー=
		KeyCode.KeypadMinus,//テンキー-
		KeyCode.KeypadMultiply,//テンキー*
		KeyCode.KeypadPeriod,//テンキー.
		KeyCode.KeypadPlus,//テンキー+
		KeyCode.L,//L
		KeyCode.LeftAlt,//左Alt
		KeyCode.LeftArrow,//←
		KeyCode.LeftBracket,//[
		KeyCode.LeftCommand,//左Command
		KeyCode.LeftControl,//左Ctrl
		KeyCode.LeftParen,//(
		KeyCode.LeftShift,//左Shift
		KeyCode.Less,//<
		KeyCode.M,//M
		KeyCode.Minus,//-
		KeyCode.N,//N
		KeyCode.O,//O
		KeyCode.P,//P
		KeyCode.Period,//.
		KeyCode.Plus,//+
		KeyCode.Q,//Q
		KeyCode.Question,//?
		KeyCode.Quote,//'
		KeyCode.R,//R
		KeyCode.Return,//リターン
		KeyCode.RightAlt,//右Alt
		KeyCode.RightArrow,//→
		KeyCode.RightBracket,//]
		KeyCode.RightCommand,//右Command
		KeyCode.RightControl,//右Ctrl
		KeyCode.RightParen,//)
		KeyCode.RightShift,//右Shift
		KeyCode.S,//S
		KeyCode.Semicolon,//;
		KeyCode.Slash,///
		KeyCode.Space,//スペース
		KeyCode.T,//T
		KeyCode.Tab,//Tab
		KeyCode.U,//U
		KeyCode.Underscore,//_
		KeyCode.UpArrow,//↑
		KeyCode.V,//V
		KeyCode.W,//W
		KeyCode.X,//X
		KeyCode.Y,//Y
		KeyCode.Z//Z										 
	};
	/// <summary>
	/// Display names matched to b_keyc by position: entry i names the key b_keyc[i], so both arrays
	/// must keep the same length and order. For example index 33 is KeyCode.Escape and "Esc".
	/// Adding or reordering a key in one array without the other shifts every later name.
	/// </summary>
	public static string[] b_keys=new string[]{
		"A","0","1","2","3","4","5","6","7","8","9","AltGr","&",
		"*","@","B","`","\\","BackSpace","Break","C","CapsLock","^",
		"Clear",":",",","D","Delete","$","\"","↓","E","=","Esc","!",
		"F","G",">","H","#","I","J","K","テンキー0","テンキー1",
		"テンキー2","テンキー3","テンキー4","テンキー5","テンキー6",
		"テンキー7","テンキー8","テンキー9","テンキー/","テンキーEnter",
		"テンキー=","テンキー-","テンキー*","テンキー.","テンキー+",
		"L","左Alt","←","[","左Command","左Ctrl","(","左Shift",
		"<","M","-","N","O","P",".","+","Q","?","'","R","Enter",
		"右Alt","→","]","右Command","右Ctrl",")","右Shift","S",
		";","/","スペース","T","Tab","U","_","↑","V","W","X","Y","Z"
	};

	//キーボード→キーコード
	public KeyCode KNumToKey(int num){
		// Direct array read with no fallback: any num outside 0 to 101 throws
		// IndexOutOfRangeException, so callers should pass only indexes obtained from these
		// tables.
		return b_keyc[num];
	}

	//キーボード→キー名
	public string KNumToStr(int num){
		// Uses the same indexing and range as KNumToKey, so KNumToStr(KKeyToNum(k)) gives the
		// display name of k; for example 33 gives "Esc".
		return b_keys[num];
	}

	//キーコード→キーボード
	public int KKeyToNum(KeyCode key){
		int i;
		// -1 is the not-found result, returned for any key absent from b_keyc, such as
		// KeyCode.None or a joystick button.
		int num=-1;
		for(i=0;i<b_keyc.Length;i++){
			if(b_keyc[i]==key){
				num=i;
				break;
			}
		}
		return num;
	}

	//キーコード→キー名
	public string KKeyToStr(KeyCode key){
		int i;
		// An empty string signals a key that is not in the table; otherwise the name comes from
		// the same index in b_keys, so KeyCode.Return yields "Enter".
		string str="";
		for(i=0;i<b_keyc.Length;i++){
			if(b_keyc[i]==key){
				str=b_keys[i];
				break;
			}
		}
		return str;
	}
	

	//キー名→キーボード
	public int KStrToNum(string str){
		int i;
		// Exact, case-sensitive comparison against b_keys: only "Esc" returns 33, while "esc" or
		// "Escape" return -1. A null argument matches no entry and also gives -1.
		int num=-1;
		for(i=0;i<b_keys.Length;i++){
			if(b_keys[i]==str){
				num=i;
				break;
			}
		}
		return num;
	}



	//キー名→キーコード
	public KeyCode KStrToKey(string str){
		int i;
		// KeyCode.None is returned for any unmatched name, so a failed lookup looks the same as a
		// name mapped to None.
		KeyCode key=KeyCode.None;
		for(i=0;i<b_keys.Length;i++){
			if(b_keys[i]==str){
				key=b_keyc[i];
				break;
			}
		}
		return key;
	}

	//パッド
	public static KeyCode[] b_padc=new KeyCode[]{
		KeyCode.Joystick1Button0,//Aパッド-00
		KeyCode.Joystick1Button1,//Aパッド-01
		KeyCode.Joystick1Button2,//Aパッド-02
		KeyCode.Joystick1Button3,//Aパッド-03
		KeyCode.Joystick1Button4,//Aパッド-04
		KeyCode.Joystick1Button5,//Aパッド-05
		KeyCode.Joystick1Button6,//Aパッド-06
		KeyCode.Joystick1Button7,//Aパッド-07
		KeyCode.Joystick1Button8,//Aパッド-08
		KeyCode.Joystick1Button9,//Aパッド-09
		KeyCode.Joystick1Button10,//Aパッド-10
		KeyCode.Joystick1Button11,//Aパッド-11
		KeyCode.Joystick1Button12,//Aパッド-12
		KeyCode.Joystick1Button13,//Aパッド-13
		KeyCode.Joystick1Button14,//Aパッド-14
		KeyCode.Joystick1Button15,//Aパッド-15
		KeyCode.Joystick1Button16,//Aパッド-16
		KeyCode.Joystick1Button17,//Aパッド-17
		KeyCode.Joystick1Button18,//Aパッド-18
		KeyCode.Joystick1Button19,//Aパッド-19
		KeyCode.Joystick2Button0,//Bパッド-00
		KeyCode.Joystick2Button1,//Bパッド-01
		KeyCode.Joystick2Button2,//Bパッド-02
		KeyCode.Joystick2Button3,//Bパッド-03
		KeyCode.Joystick2Button4,//Bパッド-04
		KeyCode.Joystick2Button5,//Bパッド-05
		KeyCode.Joystick2Button6,//Bパッド-06
		KeyCode.Joystick2Button7,//Bパッド-07
		KeyCode.Joystick2Button8,//Bパッド-08
		KeyCode.Joystick2Button9,//Bパッド-09
		KeyCode.Joystick2Button10,//Bパッド-10
		KeyCode.Joystick2Button11,//Bパッド-11
		KeyCode.Joystick2Button12,//Bパッド-12
		KeyCode.Joystick2Button13,//Bパッド-13
		KeyCode.Joystick2Button14,//Bパッド-14
		KeyCode.Joystick2Button15,//Bパッド-15
		KeyCode.Joystick2Button16,//Bパッド-16
		KeyCode.Joystick2Button17,//Bパッド-17
		KeyCode.Joystick2Button18,//Bパッド-18
		KeyCode.Joystick2Button19//Bパッド-19									 
	};
	/// <summary>
	/// Pad names in the same order as b_padc: indexes 0 to 19 are joystick 1 buttons 0 to 19, and
	/// 20 to 39 are joystick 2 buttons 0 to 19, so Joystick2Button3 sits at 20+3=23 with the name
	/// "Bパッド-03ボタン".
	/// </summary>
	public static string[] b_pads=new string[]{
		"Aパッド-00ボタン","Aパッド-01ボタン","Aパッド-02ボタン","Aパッド-03ボタン","Aパッド-04ボタン",
		"Aパッド-05ボタン","Aパッド-06ボタン","Aパッド-07ボタン","Aパッド-08ボタン","Aパッド-09ボタン",
		"Aパッド-10ボタン","Aパッド-11ボタン","Aパッド-12ボタン","Aパッド-13ボタン","Aパッド-14ボタン",
		"Aパッド-15ボタン","Aパッド-16ボタン","Aパッド-17ボタン","Aパッド-18ボタン","Aパッド-19ボタン",
		"Bパッド-00ボタン","Bパッド-01ボタン","Bパッド-02ボタン","Bパッド-03ボタン","Bパッド-04ボタン",
		"Bパッド-05ボタン","Bパッド-06ボタン","Bパッド-07ボタン","Bパッド-08ボタン","Bパッド-09ボタン",
		"Bパッド-10ボタン","Bパッド-11ボタン","Bパッド-12ボタン","Bパッド-13ボタン","Bパッド-14ボタン",
		"Bパッド-15ボタン","Bパッド-16ボタン","Bパッド-17ボタン","Bパッド-18ボタン","Bパッド-19ボタン"
	};
	
	//パッド→キーコード
	public KeyCode PNumToKey(int num){
		// Valid num is 0 to 39; a negative or larger value throws.
		return b_padc[num];
	}
	
	//パッド→キー名
	public string PNumToStr(int num){
		return b_pads[num];
	}
	
	//キーコード→パッド
	public int PKeyToNum(KeyCode key){
		int i;
		// Keyboard KeyCodes are not in b_padc, so they give -1 here; keyboard and pad lookups
		// never search each other's tables.
		int num=-1;
		for(i=0;i<b_padc.Length;i++){
			if(b_padc[i]==key){
				num=i;
				break;
			}
		}
		return num;
	}
	
	//キーコード→キー名
	public string PKeyToStr(KeyCode key){
		int i;
		// Returns "" for any KeyCode outside the 40 joystick entries.
		string str="";
		for(i=0;i<b_padc.Length;i++){
			if(b_padc[i]==key){
				str=b_pads[i];
				break;
			}
		}
		return str;
	}
	
	
	//キー名→パッド
	public int PStrToNum(string str){
		int i;
		// The name must include the trailing ボタン: "Aパッド-05ボタン" gives 5, but "Aパッド-05" alone gives
		// -1.
		int num=-1;
		for(i=0;i<b_pads.Length;i++){
			if(b_pads[i]==str){
				num=i;
				break;
			}
		}
		return num;
	}
	
	
	
	//キー名→キーコード
	public KeyCode PStrToKey(string str){
		int i;
		// Falls back to KeyCode.None for an unknown name, in the same way as KStrToKey.
		KeyCode key=KeyCode.None;
		for(i=0;i<b_pads.Length;i++){
			if(b_pads[i]==str){
				key=b_padc[i];
				break;
			}
		}
		return key;
	}
}
