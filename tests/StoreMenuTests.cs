/*
 * Opens Menu Store by way of Modes and Teams, then checks the owned state each carousel and toggle
 * shows. It buys powerups, teams, remove ads and unlock all on both the failing and the paying
 * billing path. It also checks the return to the menu the store was opened from. Billing.Paying
 * selects the path: while it is false, purchases fail, and Paid turns it on for a single command.
 */
using Market;
using UnityEngine;
using Xunit;

// Menu Store. Billing answers unpaid; a success path sets it to pay in its own call.
public class StoreMenuTests : Fresh
{
	public StoreMenuTests()
	{
		// xUnit builds a new instance for each test, so every test starts with the store open from
		// Menu Teams.
		Run("tap play", "tap wall", "tap store");
	}

	private static string Paid(string command)
	{
		// The finally puts Paying back even if the command throws, so a later Run in the same test
		// takes the failing path again.
		Billing.Paying = true;
		try
		{
			return Run(command);
		}
		finally
		{
			Billing.Paying = false;
		}
	}

	[Fact]
	public void CarouselsAndTogglesShowOwnedStateAndTogglesDoNotFlip()
	{
		// Tapping the toggle rows themselves does not buy or flip them: both still read OFF after
		// the taps.
		string output = Run("tap unlockAll", "tap removeAds");
		Assert.Contains("teamBuy: ON", output);
		Assert.Contains("powerupBuy: OFF", output);
		Assert.Contains("unlockAll: OFF", output);
		Assert.Contains("removeAds: OFF", output);
		// The first team shown is owned and the one to its right is not, so teamBuy follows the
		// team on screen.
		Assert.Contains("teamBuy: OFF", Run("swipe teams right"));
	}

	[Fact]
	public void BuyingAPowerupOwnsAndEquipsItOrShowsTheFailure()
	{
		// The unpaid path prints the failure prompt and leaves the powerup unowned.
		Assert.Contains("buy failed(Clone): The purchase failed", Run("tap powerupBuyEnabled"));
		PowerupTicket power = Store.GetInstance().FindPowerup(PowerupIds.Power);
		Assert.False(power.IsBought());

		string output = Paid("tap powerupBuyEnabled");
		Assert.Contains("bought(Clone): Power", output);
		Assert.Contains("powerupBuy: ON", output);
		// A paid powerup buy also equips the powerup.
		Assert.True(Store.GetInstance().IsEquipped(power));
	}

	[Fact]
	public void BuyingATeamOwnsItOrShowsTheFailure()
	{
		Run("swipe teams right");
		Assert.Contains("buy failed(Clone)", Run("tap teamBuyEnabled"));
		Assert.Contains("bought(Clone): Netherlands", Paid("tap teamBuyEnabled"));
		Assert.True(Store.GetInstance().FindTeam(TeamIds.Netherlands).IsBought());
	}

	[Fact]
	public void RemoveAdsOwnsItAndTellsTheAdSdkOrShowsTheFailure()
	{
		Assert.Contains("buy failed(Clone)", Run("tap removeAdsEnabled"));
		string output = Paid("tap removeAdsEnabled");
		// Paying for remove ads also tells the ad SDK.
		Assert.Contains("* ads: RemoveAds", output);
		Assert.Contains("bought(Clone): Remove ads", output);
		Assert.Contains("removeAds: ON", output);
	}

	[Fact]
	public void UnlockAllOwnsEverythingOrShowsTheFailureAndOnceOwnedDoesNothing()
	{
		Assert.Contains("buy failed(Clone)", Run("tap unlockAllEnabled"));
		Assert.False(Store.GetInstance().FindTeam(TeamIds.Italy).IsBought());

		string output = Paid("tap unlockAllEnabled");
		Assert.Contains("bought(Clone): Unlock all", output);
		Assert.Contains("unlockAll: ON", output);
		Assert.All(Store.GetInstance().UnlockAll.Items, t => Assert.True(t.IsBought()));

		// Once everything is owned, another paid tap prints no billing line at all.
		Assert.DoesNotContain("billing", Paid("tap unlockAllEnabled"));
	}

	[Fact]
	public void BackAndEscapeReturnWhereTheStoreWasOpened()
	{
		// The store was opened from Menu Teams, so back and escape both return there.
		Run("tap back");
		Assert.Equal("Menu Teams", Scene);
		Run("tap store", "escape");
		Assert.Equal("Menu Teams", Scene);
	}
}
