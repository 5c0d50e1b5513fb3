/*
 * Checks scene flow: the StartUp routing set by the SeenIntro flag, the two-press skip of the
 * intro, and the fade from TheEnd back to the main menu. Each check runs the simulated clock and
 * then reads the loaded level, the fade sprite's alpha and the console lines.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Theory]
	[InlineData(false, "Intro")]
	[InlineData(true, "MainMenu")]
	public void StartUpShowsTheIntroUntilItIsSeen(bool seenIntro, string level)
	{
		Play.Reset();
		SaveData.SetBool("SeenIntro", seenIntro, false);
		Play.Load("StartUp");
		Engine.Frame();
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void SkippingTheIntroFadesSavesAndLoadsTheFirstLevel()
	{
		Play.Reset();
		Play.Load("Intro");
		Transform guiRoot = GameObject.FindGameObjectWithTag("GuiRoot").transform;
		// The GUI root's children are expected in exactly this order.
		Assert.Equal(new[] { "SkipButton", "FadeToBlackSkip", "LoadingPanel" }, Engine.scene.Where(g => g.transform.parent == guiRoot).Select(g => g.name));
		SpriteRenderer fade = Object.FindObjectOfType<SpriteRenderer>();

		// The first press saves SeenIntro and brings the panel forward; the second press confirms
		// the skip, which loads World1_1 within 0.3 s behind a fully opaque fade.
		Input.Press("Y");
		Engine.Frame();
		Assert.Contains("SeenIntro=1", File.ReadAllText("PlayerPrefs.txt"));
		Assert.Equal("Bring In Forward", Object.FindObjectOfType<UIPanel>().transition);
		Input.Press("Y");
		Engine.Run(0.3f);
		Assert.Equal("World1_1", Application.loadedLevelName);
		Assert.True(fade.color.a > 0.99f);
		Assert.Equal(1, Play.Lines("StartTransition"));
	}

	[Fact]
	public void TheEndFadesToBlackAndReturnsToTheMainMenu()
	{
		Play.Reset();
		Play.Load("TheEnd");
		SpriteRenderer fade = Object.FindObjectOfType<SpriteRenderer>();
		TheEndManager.Instance.LoadMainMenu();
		// At 1.1 s the fade is exactly opaque but the level has not yet changed; the main menu is
		// loaded by 1.3 s.
		Engine.Run(1.1f);
		Assert.Equal(1, fade.color.a);
		Assert.Equal("TheEnd", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
