/*
 * Drives Menu Home and Menu Modes through typed commands from a fresh start, then checks the
 * loaded scene, the audio volume, the quit flag, the mode kept by the Configuration singleton and
 * the ad lines printed. Each test builds its path from Menu Home, which the Fresh constructor
 * opens.
 */
using BxLib.BxAds.CrossPromotion;
using UnityEngine;
using Xunit;

// Menu Home and Menu Modes.
public class MainMenuTests : Fresh
{
	[Fact]
	public void PlayOpensModes()
	{
		Run("tap play");
		Assert.Equal("Menu Modes", Scene);
	}

	[Fact]
	public void SoundMutesAndUnmutesAndShowsOnWhileMuted()
	{
		// The first tap mutes to volume 0 while the label reads ON, and the label still reads ON
		// after leaving for Modes and escaping back, so the label keeps the muted state when Home
		// is built again.
		Assert.Contains("sound: ON", Run("tap sound"));
		Assert.Equal(0.0f, AudioListener.volume);
		Assert.Contains("sound: ON", Run("tap play", "escape"));
		Assert.Contains("sound: OFF", Run("tap sound"));
		Assert.Equal(1.0f, AudioListener.volume);
	}

	[Fact]
	public void MoreGamesAsksTheAdSdk()
	{
		Assert.Contains("* ads: OnMoreGames", Run("tap more"));
	}

	[Fact]
	public void EscapeClosesAnOpenBubbleElseQuitsAfterTheExitAd()
	{
		// With bubble mode forced on the singleton, the first escape closes the bubble instead of
		// quitting, so HasQuit stays false.
		CrossPromotionManager.GetInstance().isInBubbleMode = true;
		Assert.Contains("* ads: ExitBubbleMode", Run("escape"));
		Assert.False(Engine.HasQuit);

		// With no bubble open, the second escape quits, and the exit ad line has to be printed
		// before the Quit line.
		string output = Run("escape");
		Assert.True(output.IndexOf("* ads: exit ad") < output.IndexOf("* Quit"));
		Assert.True(Engine.HasQuit);
	}

	[Theory]
	[InlineData("wall", ModeIds.Wall)]
	[InlineData("target", ModeIds.Target)]
	[InlineData("timeAttack", ModeIds.TimeAttack)]
	[InlineData("shootout", ModeIds.Shootout)]
	public void ModeButtonSetsTheModeAndOpensTeams(string button, ModeIds mode)
	{
		// Each mode button both stores its mode in the Configuration singleton and moves on to
		// Menu Teams.
		Run("tap play", "tap " + button);
		Assert.Equal(mode, Configuration.GetInstance().Mode);
		Assert.Equal("Menu Teams", Scene);
	}

	[Fact]
	public void TutorialSetsModeUnknownAndLoadsTutorial()
	{
		// Visiting Wall first gives Mode a value other than Unknown, so the Unknown check shows
		// that the tutorial button resets it.
		Run("tap play", "tap wall", "tap back", "tap tutorial");
		Assert.Equal(ModeIds.Unknown, Configuration.GetInstance().Mode);
		Assert.Equal("Tutorial", Scene);
	}

	[Fact]
	public void ModesBackAndEscapeReturnHome()
	{
		Run("tap play", "tap back");
		Assert.Equal("Menu Home", Scene);
		Run("tap play", "escape");
		Assert.Equal("Menu Home", Scene);
	}
}
