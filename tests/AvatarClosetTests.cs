using System.Linq;
using UnityEngine;
using Xunit;

// The closet ("Gear") through the host, over the server stand-in's avatar items
// (stubs/Server/data/avatar_packs.xml). A new player has 15 gold notes and 5 silver stars.
public class AvatarClosetTests : HostTest
{
	// Gear: the player info bar's first showing tells a new player of the 10 gold notes won; OK closes it
	void OpenCloset()
	{
		Assert.Contains("m_messageLabel: Welcome to Dance Legends! You won 10 Gold Notes.", m_host.Command("tap m_clothesButton"));
		m_host.Command("tap m_cancelButton");
	}

	static CyneVikClosetModel Closet
	{
		get { return ServiceLocator.Get.GetService<CyneVikClosetModel>(); }
	}

	static CyneVikModel Avatar
	{
		get { return ServiceLocator.Get.GetService<CyneVikModel>(); }
	}

	[Fact]
	public void BuyingATriedOnItemTakesItsPriceInGoldNotesAndTheAvatarKeepsWearingIt()
	{
		OpenCloset();
		// the Tops tab: Green Hoodie, 10 coins
		string screen = m_host.Command("tap WearButton");
		Assert.Contains("ItemName: Green Hoodie", screen);
		Assert.Contains("[button BuyButton] 10", screen);

		screen = m_host.Command("tap BuyButton");
		Assert.Contains("m_headerLabel: Purchase Item", screen);
		Assert.Contains("m_yourCurrencyQty: 15", screen);
		screen = m_host.Command("tap m_confirmButton");
		Assert.Contains("m_headerLabel: Purchase Complete", screen);
		Assert.Contains("m_myGoldNotesQtyLabel: 5", screen);
		Assert.DoesNotContain("BuyButton", screen);

		m_host.Command("tap m_cancelButton");
		m_host.Command("tap BackButton");
		Assert.Equal(101, Avatar.GetOutfitItem(DLAvatarItemTypes.TOP).ItemId);
		// the server recorded it: the store lists it as owned
		ServiceLocator.Get.GetService<DLAvatarClosetModel>().Unload();
		Assert.Contains("ItemName: Green Hoodie", m_host.Command("tap m_clothesButton"));
		Assert.True(Closet.GetItem(101).IsOwned);
	}

	[Fact]
	public void TheStoreMapsItemTypesCurrenciesAndGendersAndSkipsOtherTypes()
	{
		OpenCloset();

		CyneVikClosetItemModel hoodie = Closet.GetItem(101);
		Assert.Equal(DLAvatarItemTypes.TOP, hoodie.ItemType);
		Assert.Equal(DLCurrencyTypes.COINS, hoodie.Price.CurrencyId);
		Assert.Equal(0, hoodie.CurrencyIndex);
		Assert.True(hoodie.IsWearableOn(DLAvatarBodyTypes.MALE));
		Assert.False(hoodie.IsWearableOn(DLAvatarBodyTypes.FEMALE));
		CyneVikClosetItemModel pants = Closet.GetItem(103);
		Assert.Equal(DLAvatarItemTypes.BOTTOM, pants.ItemType);
		Assert.Equal(DLCurrencyTypes.CRED, pants.Price.CurrencyId);
		Assert.Equal(1, pants.CurrencyIndex);
		Assert.Equal(DLAvatarItemTypes.FOOTWEAR, Closet.GetItem(204).ItemType);
		Assert.False(Closet.GetItem(204).IsWearableOn(DLAvatarBodyTypes.MALE));
		Assert.Equal(DLAvatarItemTypes.HEADWEAR, Closet.GetItem(302).ItemType);
		Assert.True(Closet.GetItem(302).IsWearableOn(DLAvatarBodyTypes.MALE) && Closet.GetItem(302).IsWearableOn(DLAvatarBodyTypes.FEMALE));
		// item type 4 (an accessory) is not one of the closet's
		Assert.Null(Closet.GetItem(401));

		// a tab lists its type's items for the avatar's (male) body
		Assert.Equal(new int[]{ 101, 102, 301, 2 }, Closet.ItemsForBodyAndFilterItemType.Select(i => i.ItemId).ToArray());
		m_host.Command("tap HatsTab");
		Assert.Equal(new int[]{ 105, 302 }, Closet.ItemsForBodyAndFilterItemType.Select(i => i.ItemId).ToArray());
	}

	[Fact]
	public void BuyingChecksTheBalanceOfTheItemsCurrency()
	{
		OpenCloset();
		// Leather Jacket: 50 coins, over the 15 gold notes
		m_host.Command("tap WearButton 2");
		string screen = m_host.Command("tap BuyButton");
		Assert.Contains("m_headerLabel: Not Enough Coins!", screen);
		Assert.Contains("[button m_buyMoreGoldNotesButton] Buy More", screen);
		m_host.Command("tap m_cancelButton");
		// Snapback: 25 cred, over the 5 silver stars
		m_host.Command("tap HatsTab");
		m_host.Command("tap WearButton");
		Assert.Contains("m_headerLabel: Not Enough Cred!", m_host.Command("tap BuyButton"));
		m_host.Command("tap m_cancelButton");
		// Cargo Pants: 5 cred, the 5 silver stars
		m_host.Command("tap PantsTab");
		m_host.Command("tap WearButton");
		m_host.Command("tap BuyButton");
		screen = m_host.Command("tap m_confirmButton");
		Assert.Contains("m_headerLabel: Purchase Complete", screen);
		Assert.Contains("m_qtyLabel: 0", screen);
		Assert.Contains("m_myGoldNotesQtyLabel: 15", screen);
	}

	[Fact]
	public void AWornItemReplacesTheOneOfItsTypeAndLeavingTakesOffTheUnownedOnes()
	{
		OpenCloset();
		m_host.Command("tap WearButton");
		Assert.Contains("ItemName: Leather Jacket", m_host.Command("tap WearButton 2"));
		Assert.Equal(102, Avatar.GetOutfitItem(DLAvatarItemTypes.TOP).ItemId);
		Assert.Equal(new int[]{ 1, 3, 102 }, Avatar.Config.ItemIds.OrderBy(i => i).ToArray());
		m_host.Command("tap HatsTab");
		m_host.Command("tap WearButton 2");
		Assert.Equal(302, Avatar.GetOutfitItem(DLAvatarItemTypes.HEADWEAR).ItemId);

		m_host.Command("tap BackButton");
		// the body's default top is back, the hat is off
		Assert.Equal(new int[]{ 1, 2, 3 }, Avatar.Config.ItemIds.OrderBy(i => i).ToArray());
		Assert.Null(Avatar.GetOutfitItem(DLAvatarItemTypes.HEADWEAR));
	}
}
