/*
 * Exercises the in-match pause and game-over overlays through typed commands. The checks cover
 * time scale, audio pause and volume, scene loads, and the ad and URL lines the host prints. The
 * pause and gameover commands raise the overlays directly from the fresh state.
 */
using UnityEngine;
using Xunit;

// The pause and game-over overlays of a match.
public class OverlayTests : Fresh
{
	[Fact]
	public void PauseFreezesAndResumeOrEscapeRestores()
	{
		Run("pause");
		Assert.Equal(0.0f, Time.timeScale);
		Assert.True(AudioListener.pause);
		// Resume closes the overlay, so the resume button is no longer printed, and it brings back
		// time scale 1 and unpaused audio.
		Assert.DoesNotContain("resume", Run("tap resume"));
		Assert.Equal(1.0f, Time.timeScale);
		Assert.False(AudioListener.pause);

		// Setting 0.5 before pausing checks that escape restores the scale in force at pause, not
		// a fixed 1.
		Time.timeScale = 0.5f;
		Run("pause", "escape");
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void PauseRestartReloadsTheLevelAndMainMenuOpensHome()
	{
		string output = Run("pause", "tap restart");
		Assert.Contains("* LoadLevel Game", output);
		// Restart reloads Game and also closes the overlay.
		Assert.DoesNotContain("resume", output);
		Run("pause", "tap mainMenu");
		Assert.Equal("Menu Home", Scene);
	}

	[Fact]
	public void PauseSoundTogglesAndRateOpensTheRateUrl()
	{
		Assert.Contains("sound: ON", Run("pause", "tap sound"));
		Assert.Equal(0.0f, AudioListener.volume);
		Assert.Contains("* OpenURL http://127.0.0.1/rate", Run("tap rate"));
	}

	[Fact]
	public void GameOverShowsScoreAndHighScore()
	{
		// The two numbers after gameover are the score and the high score, here 120 and 300.
		string output = Run("gameover 120 300");
		Assert.Contains("score: 120", output);
		Assert.Contains("highScore: 300", output);
	}

	[Fact]
	public void GameOverButtonsAfterTheLoseAd()
	{
		string output = Run("gameover 1 2");
		Assert.Contains("* ads: lose ad", output);
		Assert.Contains("buttons: restart menu share", output);
		Assert.Contains("* ads: OnShare", Run("tap share"));
		// Restart hides the game-over overlay, so no score line is printed, and it lands in Game.
		Assert.DoesNotContain("score", Run("tap restart"));
		Assert.Equal("Game", Scene);
		Run("gameover 1 2", "tap menu");
		Assert.Equal("Menu Home", Scene);
		// Escape from game over goes to Menu Modes, unlike the menu button, which goes to Menu
		// Home.
		Run("gameover 1 2", "escape");
		Assert.Equal("Menu Modes", Scene);
	}
}
