using Market;
using Xunit;

public class StoreTests : Fresh
{
	[Fact]
	public void PurchaseOwnsTheTicketOnlyWhenBillingPays()
	{
		Ticket power = Store.GetInstance().FindPowerup(PowerupIds.Power);
		string result = "";
		TransactionIAP refused = new TransactionIAP(power, true);
		refused.Success += t => result += "success ";
		refused.Fail += t => result += "fail ";
		Store.GetInstance().Buy(refused);
		Assert.False(power.IsBought());

		Billing.Paying = true;
		TransactionIAP paid = new TransactionIAP(power, true);
		paid.Success += t => result += "success ";
		paid.Fail += t => result += "fail ";
		Store.GetInstance().Buy(paid);
		Billing.Paying = false;
		Assert.True(power.IsBought());
		Assert.Equal("fail success ", result);
	}

	[Fact]
	public void EquipNeedsAnOwnedTicketAndUnequipAnEquippedOne()
	{
		Store store = Store.GetInstance();
		Ticket curve = store.FindPowerup(PowerupIds.Curve);
		Assert.False(store.Equip(curve));
		Assert.False(store.IsEquipped(curve));

		store.Buy(new TransactionGift(1.0f, curve, true));
		Assert.False(store.Unequip(curve));
		Assert.True(store.Equip(curve));
		Assert.True(store.IsEquipped(curve));
		Assert.True(store.Unequip(curve));
		Assert.False(store.IsEquipped(curve));
	}

	[Fact]
	public void StartingCatalogOwnsFourTeamsAndSellsTheRest()
	{
		Store store = Store.GetInstance();
		Assert.True(store.FindTeam(TeamIds.Argentina).IsBought() && store.FindTeam(TeamIds.Spain).IsBought());
		Assert.False(store.FindTeam(TeamIds.France).IsBought());
		Assert.False(store.FindPowerup(PowerupIds.Points).IsBought());
		Assert.False(store.UnlockAll.IsBought() || store.RemoveAds.IsBought());
	}

	[Fact]
	public void PaidPackGrantsEveryItem()
	{
		Store store = Store.GetInstance();
		System.Collections.Generic.List<ITransaction> gifts = new System.Collections.Generic.List<ITransaction>();
		foreach (Ticket t in store.UnlockAll.Items)
		{
			gifts.Add(new TransactionGift(1.0f, t, true));
		}
		Billing.Paying = true;
		store.Buy(new TransactionIAPPack(store.UnlockAll, gifts, true));
		Billing.Paying = false;
		Assert.True(store.UnlockAll.IsBought());
		Assert.Equal(11, store.UnlockAll.Items.Count);
		Assert.All(store.UnlockAll.Items, t => Assert.True(t.IsBought()));
	}
}
