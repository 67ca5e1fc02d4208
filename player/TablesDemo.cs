// The story scenes demo_0..demo_6, the staff roll (staff_0, staff_1) and the endings (xinvit, allclear).
// The characters, backg, BackColor, B_Number, Snake, Boss and the talk texts (Talk_Name, Talk_Lines,
// Talk_Tap) are only looked up by name: the stand-in makes them.
using UnityEngine;

public static partial class Tables
{
	[Scene("demo_0", "demo_1", "demo_2", "demo_3", "demo_4", "demo_5", "demo_6")]
	static void Demo(string name)
	{
		void Hidden(string n) { Obj(n, 0, 0, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false; }
		Common();
		if (name != "demo_6") Obj("BGParent", -1.88f, -1.08f, typeof(BGParent));
		Obj("Demo", 0, 0, typeof(Demo_ButtonCtrl));
		Obj("Talk_Back", 0, -0.8f, typeof(CharaTalk));
		// The second swordswoman of the boss scenes, shown by the script when there is one.
		if (name == "demo_2" || name == "demo_3" || name == "demo_4") Hidden("My_1");
		// The photo's frame and flash, shown when it is taken.
		if (name == "demo_6") { Hidden("Frame"); Hidden("Flash"); }
	}

	[Scene("xinvit", "allclear")]
	static void XInvit()
	{
		Common();
		Obj("XInvit", 0, 0, typeof(XInvit_ButtonCtrl));
		Obj("Talk_Back", 0, 0, typeof(CharaTalk));
	}

	[Scene("staff_0", "staff_1")]
	static void Staff()
	{
		Common();
		Obj("Staff", 0, 0, typeof(Staff_ButtonCtrl));
	}
}
