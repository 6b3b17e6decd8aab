using Market;
using Xunit;

// The store's equip rules, which no menu reaches with an unowned or unequipped ticket. Purchases,
// the pack and the starting catalog are tested through the menus.
public class StoreTests : Fresh
{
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
}
