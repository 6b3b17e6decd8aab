/*
 * Checks two pieces reused across menus. Prompts ignore touches for their first second and then
 * close. Carousels move by swipe or by the next button and wrap around.
 */
using UnityEngine;
using Xunit;

// Prompts and carousels.
public class SharedPartsTests : Fresh
{
	[Fact]
	public void PromptsIgnoreTapsForTheirFirstSecondThenClose()
	{
		Run("tap play", "tap wall", "swipe team right", "tap play");
		new GameObject("team prompt").AddComponent<PromptTeam>();
		// Half a second in, a touch is ignored and the prompt stays; after a further second the
		// same touch closes it.
		Assert.Contains("teams invalid(Clone)", Run("wait 0.5", "touch"));
		Assert.NotNull(Object.FindObjectOfType<PromptTeam>());
		Assert.DoesNotContain("teams invalid(Clone)", Run("wait 1", "touch"));
		Assert.Null(Object.FindObjectOfType<PromptTeam>());
	}

	[Fact]
	public void CarouselSwipesWrapShortOrOutsideDragsDoNotMoveNextWraps()
	{
		Run("tap play", "tap wall", "tap store");
		// A right swipe and then a left swipe return to Power, so each swipe moves one item.
		Assert.Contains("powerup name: Points", Run("swipe powerups right"));
		Assert.Contains("powerup name: Power", Run("swipe powerups left"));
		Assert.Contains("powerup name: Curve", Run("swipe powerups left"));
		// Neither of these raw swipes moves the carousel: Curve stays selected and the strip stays
		// at x -2.
		Assert.Contains("powerups: Curve", Host.Swipe(0.5f, 0.3f, -0.1f));
		Assert.Equal(-2.0f, Object.FindObjectOfType<PowerupScroll>().transform.position.x);
		Assert.Contains("powerups: Curve", Host.Swipe(0.5f, 0.05f, -0.3f));
		// Two next taps from Curve land on Power, so next wraps past the end.
		Assert.Contains("powerups: Power", Run("tap powerups.next", "tap powerups.next"));
	}
}
