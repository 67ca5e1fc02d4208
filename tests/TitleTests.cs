/*
 * Tests of the logo and title scenes and a few engine rules, checked by the lines the host prints.
 * TitleTests plays a scene through Play.Run with a script of waits, key presses and clicks, then
 * matches the printed lines in order with Play.InOrder. Each test's constructor sets up
 * preferences through Play.Prefs, and Dispose clears the variable again. EngineRuleTests builds
 * GameObjects directly after Host.Reset and advances them with Host.Step.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TitleTests : IDisposable
{
	public TitleTests() { Play.Prefs(); }
	public void Dispose() { Environment.SetEnvironmentVariable("PLAYERPREFS", null); }

	[Fact]
	public void LogoHandsOverToTheTitle()
	{
		var lines = Play.Run("rogo", "wait 250\n");
		Play.InOrder(lines, "scene rogo", "BGM bgm_0 volume 0.5", "scene title", "Text T_Copyright: (C) BRINOBEX 2020-" + DateTime.Now.Year);
	}

	[Fact]
	public void LogoPlaysAtTheSavedVolume()
	{
		// With a saved BGMVolume of 0, one frame of the logo is enough to see the music start at
		// volume 0 rather than 0.5.
		Play.Prefs("BGMVolume=0");
		Play.InOrder(Play.Run("rogo", "wait 1\n"), "BGM bgm_0 volume 0");
	}

	[Fact]
	public void ReturnOnTheTitleFadesOutAndAsksForTheFileSelect()
	{
		// Return plus 44 frames leaves the fade fully black with no request for titlesel yet.
		// Return plus 46 frames shows that request.
		var lines = Play.Run("title", "wait 5\npress Return\nwait 44\n");
		Play.InOrder(lines, "SE se_2 volume 0.75");
		Assert.DoesNotContain(lines, l => l.Contains("titlesel"));
		Assert.Contains("colour (0.00, 0.00, 0.00, 1.00)", Host.Show("Fade"));
		lines = Play.Run("title", "wait 5\npress Return\nwait 46\n");
		Play.InOrder(lines, "SE se_2 volume 0.75", "scene titlesel");
	}

	[Fact]
	public void ClicksOnTheSwordswomenJumpAndSwing()
	{
		var lines = Play.Run("title", "wait 5\nclick Button_2\nclick Button_1 1 1\nclick Miya 1 2\n");
		Play.InOrder(lines, "SE se_10 volume 0.75", "SE se_13 volume 0.75", "SE se_21 volume 0.75");
		Assert.DoesNotContain(lines, l => l.Contains("titlesel"));
	}

	[Fact]
	public void PrivacyLinkOpensItsAddress()
	{
		var lines = Play.Run("title", "wait 5\nclick PrivacyLink\n");
		Assert.Contains("URL https://sites.google.com/view/brinobex/unity/privacy", lines);
		// The link opens its address without the se_2 sound that Return plays on the title.
		Assert.DoesNotContain("SE se_2 volume 0.75", lines);
	}
}

public class EngineRuleTests
{
	[Fact]
	public void FadeEndsWithinTheCallersWaitAndClearsItsFlag()
	{
		Host.Reset();
		var fade = new GameObject("Fade");
		fade.AddComponent<Image>();
		fade.AddComponent<FadeChange>();
		FadeChange.isFadeIn = true;
		// Each loop allows at most 44 frames and stops as soon as the flag clears. The fade must
		// therefore finish within that wait, with alpha 0 after the fade-in and 1 after the
		// fade-out.
		for (int i = 0; i < 44 && FadeChange.isFadeIn; i++) Host.Step();
		Assert.False(FadeChange.isFadeIn);
		Assert.Equal(0f, fade.GetComponent<Image>().color.a);
		FadeChange.isFadeOut = true;
		for (int i = 0; i < 44 && FadeChange.isFadeOut; i++) Host.Step();
		Assert.False(FadeChange.isFadeOut);
		Assert.Equal(1f, fade.GetComponent<Image>().color.a);
	}

	[Fact]
	public void SoundManagerChecksStopsAndIsKeptAcrossScenes()
	{
		Host.Reset();
		var sm = new GameObject("SoundManager").AddComponent<SoundManager>();
		Assert.False(sm.bgmCheck());
		sm.bgmPlay(21, 0.5f);
		Assert.True(sm.bgmCheck());
		sm.bgmStop();
		Assert.False(sm.bgmCheck());
		sm.bgmPlay(3, 0.5f);
		UnityEngine.Object.DontDestroyOnLoad(sm.gameObject);
		// A second SoundManager appears, but Find still returns the kept one, whose music is still
		// playing.
		var next = new GameObject("SoundManager").AddComponent<SoundManager>();
		Assert.Same(sm, GameObject.Find("SoundManager").GetComponent<SoundManager>());
		Assert.True(GameObject.Find("SoundManager").GetComponent<SoundManager>().bgmCheck());
	}

	[Fact]
	public void KeyCodeSetterConvertsBothWays()
	{
		var k = new KeyCodeSetter();
		// Number 80 maps to Return and to "Enter" in every direction.
		Assert.Equal(KeyCode.Return, k.KNumToKey(80));
		Assert.Equal("Enter", k.KNumToStr(80));
		Assert.Equal(80, k.KKeyToNum(KeyCode.Return));
		Assert.Equal("→", k.KKeyToStr(KeyCode.RightArrow));
		Assert.Equal(101, k.KStrToNum("Z"));
		Assert.Equal(KeyCode.UpArrow, k.KStrToKey("↑"));
		// A key without a number gives -1, and "none" gives key code 0.
		Assert.Equal(-1, k.KKeyToNum(KeyCode.Joystick1Button0));
		Assert.Equal((KeyCode)0, k.KStrToKey("none"));
		// The P methods convert pad buttons. A keyboard name such as "Enter" has no pad number.
		Assert.Equal(KeyCode.Joystick2Button3, k.PNumToKey(23));
		Assert.Equal(23, k.PKeyToNum(KeyCode.Joystick2Button3));
		Assert.Equal("Aパッド-02ボタン", k.PKeyToStr(KeyCode.Joystick1Button2));
		Assert.Equal(KeyCode.Joystick1Button5, k.PStrToKey("Aパッド-05ボタン"));
		Assert.Equal(-1, k.PStrToNum("Enter"));
	}
}
