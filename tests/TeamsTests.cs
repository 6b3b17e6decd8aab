/*
 * Drives Menu Teams: the powerup toggles that equip owned powerups, and the two team carousels
 * that pick Team and Oponent for play. It also checks that play needs two owned teams, that a rate
 * prompt appears on every fifth visit, and the store, back and escape links. Ownership is set up
 * directly with a TransactionGift on the Store singleton before the menu opens.
 */
using Market;
using System.Text.RegularExpressions;
using Xunit;

// Menu Teams.
public class TeamsTests : Fresh
{
	/// <summary>
	/// The ticket is looked up again on each read, so it follows the current Store singleton, which
	/// Fresh resets for each test.
	/// </summary>
	private static PowerupTicket Power
	{
		get { return Store.GetInstance().FindPowerup(PowerupIds.Power); }
	}

	[Fact]
	public void BoughtPowerupEquipsAndUnequipsOneNotBoughtCannotBeClicked()
	{
		Store.GetInstance().Buy(new TransactionGift(1.0f, Power, true));
		string output = Run("tap play", "tap wall");
		Assert.Contains("power: ON", output);
		Assert.Contains("curve: not bought, disabled", output);

		// The label shows the opposite of the equipped state: after the tap it reads OFF while
		// Power is equipped, and the next tap brings back ON and unequips it.
		Assert.Contains("power: OFF", Run("tap power"));
		Assert.True(Store.GetInstance().IsEquipped(Power));
		Assert.Contains("power: ON", Run("tap power"));
		Assert.False(Store.GetInstance().IsEquipped(Power));
		Assert.Contains("curve: not bought, disabled", Run("tap curve"));
	}

	[Fact]
	public void PlayNeedsTwoOwnedTeams()
	{
		Run("tap play", "tap wall", "swipe team right", "tap play");
		// Exactly one teams invalid prompt is printed for this play tap, and the scene stays on
		// Teams.
		string output = Run("tap play");
		Assert.Single(Regex.Matches(output, "teams invalid\\(Clone\\)"));
		Assert.Equal("Menu Teams", Scene);

		// Back on an owned team, play loads Menu Loading with Argentina against Brazil and clears
		// the background music singleton.
		Run("swipe team left", "tap play");
		Assert.Equal("Menu Loading", Scene);
		Assert.Equal("Argentina", Store.GetInstance().Team.Name);
		Assert.Equal("Brazil", Store.GetInstance().Oponent.Name);
		Assert.True(MusicBackground.GetInstance() == null);
	}

	[Fact]
	public void StoreOpensStoreBackAndEscapeReturnToModes()
	{
		Run("tap play", "tap wall", "tap store");
		Assert.Equal("Menu Store", Scene);
		Run("escape", "tap back");
		Assert.Equal("Menu Modes", Scene);
		Run("tap wall", "escape");
		Assert.Equal("Menu Modes", Scene);
	}

	[Fact]
	public void RatePromptOnEveryFifthVisitBlocksInputUntilClosed()
	{
		Store.GetInstance().Buy(new TransactionGift(1.0f, Power, true));
		// Three visits set up the count, so the fourth visit shows no prompt and the fifth shows
		// it.
		Run("tap play", "tap wall", "tap back", "tap wall", "tap back", "tap wall", "tap back");
		Assert.DoesNotContain("rate(Clone)", Run("tap wall"));
		Assert.Contains("rate(Clone)", Run("tap back", "tap wall"));

		// While the prompt is up, taps, swipes and escape change nothing: the scene, Power's label
		// and the team all stay as they were.
		string output = Run("tap power", "tap back", "tap store", "tap play", "escape", "swipe team left");
		Assert.Equal("Menu Teams", Scene);
		Assert.Contains("power: ON", output);
		Assert.Contains("team: Argentina", output);

		// After a second, a touch closes the prompt, and back works again.
		Assert.DoesNotContain("rate(Clone)", Run("wait 1", "touch"));
		Run("tap back");
		Assert.Equal("Menu Modes", Scene);
	}

	[Fact]
	public void CarouselsChooseTheTeamsPlayUses()
	{
		// Each left swipe moves its own carousel by one team, giving Brazil against Germany.
		Run("tap play", "tap wall", "swipe team left", "swipe oponent left", "tap play");
		Assert.Equal("Brazil", Store.GetInstance().Team.Name);
		Assert.Equal("Germany", Store.GetInstance().Oponent.Name);
	}
}
