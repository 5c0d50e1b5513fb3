/*
 * Drives the main menu through the Play harness and the simulated Engine clock, checking that
 * level loads are delayed, that a reset keeps only the ad-free purchase, that the link buttons
 * open addresses, that achievements need a sign-in, and that quitting shows an ad unless ad-free
 * mode is unlocked. Each test starts from a fresh harness, so no menu state carries over between
 * tests.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// Resets the harness and loads the MainMenu scene with one frame, so that
	/// MainMenuManager.Instance is set before the test uses it.
	/// </summary>
	static MainMenuManager Menu()
	{
		Play.Reset();
		Play.Load("MainMenu");
		return MainMenuManager.Instance;
	}

	/// <summary>
	/// World1_1 is expected to route through the Intro scene, while other levels load as named; the
	/// 0.4 s and 0.2 s runs bracket the half-second delay.
	/// </summary>
	[Theory]
	[InlineData("World1_1", "Intro")]
	[InlineData("World2_3", "World2_3")]
	public void LevelsLoadHalfASecondLater(string level, string loaded)
	{
		int raised = 0;
		MainMenuManager.OnLoadLevel += () => raised++;
		Menu().LoadlLevel(level);
		Engine.Run(0.4f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal(loaded, Application.loadedLevelName);
		Assert.Equal(1, raised);
	}

	[Fact]
	public void ResetKeepsOnlyTheAdFreePurchase()
	{
		MainMenuManager menu = Menu();
		SaveData.SetBool("HasUnlockedADFreeMode", true, false);
		SaveData.SetInt("SavedGoldCount", 9, false);
		menu.ResetGame();
		Engine.Run(0.6f);
		Assert.Equal(0, SaveData.GetInt("SavedGoldCount", 0));
		Assert.True(SaveData.GetBool("HasUnlockedADFreeMode", false));
		// Two loads are counted: the one made by Menu() and the reload expected after the reset.
		Assert.Equal(2, Play.Lines("LoadLevel MainMenu"));
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		MainMenuManager menu = Menu();
		menu.CallWebSite();
		menu.CallSoundtrackOnYoutube();
		menu.CallFacebookPage();
		menu.CallTwitterPage();
		// Each of the four link buttons is expected to write one line that starts with "OpenURL
		// http".
		Assert.Equal(4, Play.Lines("OpenURL http"));
	}

	[Fact]
	public void AchievementsShowWhenSignedInAtStart()
	{
		// Loads StartUp instead of MainMenu so that the sign-in made at start has 0.1 s to finish
		// before the panel is asked for.
		Play.Reset();
		Play.Load("StartUp");
		Engine.Run(0.1f);
		MainMenuManager.Instance.CallAchievementPanel();
		Assert.Equal(1, Play.Lines("showAchievements"));
	}

	[Fact]
	public void AchievementsSignInFirstAndARefusalIsAskedOnceMore()
	{
		Play.Reset();
		Prime31.PlayGameServices.refuse = true;
		Play.Load("StartUp");
		Engine.Run(0.1f);
		int refused = 0;
		// The handler is added after start-up, so both counted refusals come from the panel
		// request: the first sign-in attempt and the single repeat after it is refused.
		Prime31.GPGManager.authenticationFailedEvent += error => refused++;
		MainMenuManager.Instance.CallAchievementPanel();
		Engine.Run(0.1f);
		Assert.Equal(2, refused);

		Prime31.PlayGameServices.refuse = false;
		MainMenuManager.Instance.CallAchievementPanel();
		// The panel is not shown at once; it appears only after the new sign-in succeeds within
		// the next 0.1 s.
		Assert.Equal(0, Play.Lines("showAchievements"));
		Engine.Run(0.1f);
		Assert.Equal(1, Play.Lines("showAchievements"));
	}

	[Theory]
	[InlineData(true, 0)]
	[InlineData(false, 1)]
	public void QuitShowsTheAdUnlessAdFree(bool adFree, int adsAsked)
	{
		int asked = 0;
		MainMenuManager.OnQuitGame += () => asked++;
		MainMenuManager menu = Menu();
		SaveData.SetBool("HasUnlockedADFreeMode", adFree, false);
		menu.QuitGame();
		// The quitting state is set whether or not the ad is shown, and OnQuitGame counts the ad
		// requests.
		Assert.Equal(GuiManagerMainMenu.MenuState.Quitting, GuiManagerMainMenu.Instance.menuState);
		Assert.Equal(adsAsked, asked);
		Assert.True(Engine.hasQuit);
	}
}
