/*
 * Play-mode tests for the avatar closet, run one after another from RunAll through RunAsyncTest.
 * DoSetUp builds an avatar model, a closet model with twelve items split by body type and item
 * type, and a closet view. The view gets a fake item-type toggle, list and selected-item child
 * objects, and two alert presenters. It also builds a table of expected thumbnails loaded from
 * resources. Most tests first reload the avatar, then change item ownership or worn items on the
 * shared closet model and wait for the avatar's ConfigUpdated event. They then call InitWith on
 * the closet presenter and check the view's text, visibility and textures. DoTearDown puts back
 * any saved avatar config that setup set aside.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class TTTestAvatarCloset : TTPlayModeTest
{
	/// <summary>
	/// Avatar component that the closet model is built with; tests reload it at their start and
	/// read its outfit to check results.
	/// </summary>
	private TTMonoAvatarModel m_avatarModel;
	/// <summary>
	/// Closet model shared by all tests; item ownership flags and worn items set through it are not
	/// reset inside the test methods.
	/// </summary>
	private CyneVikClosetModel m_closetModel;
	/// <summary>
	/// Closet view whose presenter, list view, item-type toggle and selected-item view the tests
	/// drive and inspect.
	/// </summary>
	private CyneVikClosetView m_closetView;
	/// <summary>
	/// Expected thumbnails keyed by item id as a string, e.g. "1101", so tests compare the view's
	/// textures against these.
	/// </summary>
	private Dictionary<string, Texture2D> m_closetItemThumbnails;
	/// <summary>
	/// The twelve items handed to the closet model; SetUpExpectedItems also reads them, so it must
	/// run after SetUpClosetModel.
	/// </summary>
	private CyneVikClosetItemModel[] m_closetItems;
	/// <summary>
	/// Avatar config string saved from PlayerPrefs; it stays null when the key did not exist, which
	/// DoTearDown uses to choose between restoring and deleting.
	/// </summary>
	private string m_realAvatarConfig;
	
	/// <summary>
	/// Each test coroutine is started and awaited before the next, so tests never overlap, but they
	/// share the same model and view fields.
	/// </summary>
	public override IEnumerator RunAll()
	{
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(ItemsAndThumbnailsUpdateOnItemTypeSelection)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(HasRequiredComponents)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(FiltersItemsByBodyTypeAndItemTypeSelection)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(DisplaysAThumbnailForEachItem)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(DressesAvatarWithItemOnClick)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(DisplaysDetailsForSelectedItem)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(HidesPurchaseInfoForItemsOwned)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(DisplaysPurchaseInfoForItemsNotOwned)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(PlayerRemovesAnItem)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(SelectedItemUpdatesWhenPlayerSelectsAnItem)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(PlayerPurchasesSelectedItem)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(DefaultItemAppliedWhenPlayerRemovesPantsOrShirt)));
		yield return StartCoroutine(RunAsyncTest(new TTAsyncTestFunction(RemovesClothesNotOwnedByThePlayerOnExit)));
	}

	/// <summary>
	/// Waits up to half a second for ConfigUpdated on the avatar model; called after each WearItem,
	/// click or Unbind that changes the outfit.
	/// </summary>
	private IEnumerator WaitForAvatarConfigUpdated()
	{
		yield return StartCoroutine(WaitForEvent(m_avatarModel, "ConfigUpdated", .5f));
	}

	/// <summary>
	/// Starts with bottom 1001 (owned), top 1101 (owned) and shoes 1201 (not owned) worn, then
	/// re-enters the closet and swaps to 1002 (not owned) and 1102 (owned). After the exit, 1002
	/// should fall back to 1001, 1102 should stay, and footwear should be gone.
	/// </summary>
	private IEnumerator RemovesClothesNotOwnedByThePlayerOnExit(TTAsyncTestResult result)
	{
		bool success = true;
		
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());

		m_closetModel.GetItem(1001).IsOwned = true;
		m_closetModel.GetItem(1002).IsOwned = false;

		m_closetModel.GetItem(1101).IsOwned = true;
		m_closetModel.GetItem(1102).IsOwned = true;

		m_closetModel.GetItem(1201).IsOwned = false;

		// Each WearItem is followed by a wait so the avatar config reflects one change before the
		// next is made.
		m_closetModel.WearItem(1001);
		yield return StartCoroutine(WaitForAvatarConfigUpdated());

		m_closetModel.WearItem(1101);
		yield return StartCoroutine(WaitForAvatarConfigUpdated());

		m_closetModel.WearItem(1201);
		yield return StartCoroutine(WaitForAvatarConfigUpdated());

		// this will configure the view and enable the exit logic in the presenter
		// by calling init we 'reenter' the closet
		m_closetView.ClosetPresenter.InitWith(m_closetModel);

		// once in the closet, mimic the user changing their items
		m_closetModel.WearItem(1002);
		yield return StartCoroutine(WaitForAvatarConfigUpdated());

		m_closetModel.WearItem(1102);
		yield return StartCoroutine(WaitForAvatarConfigUpdated());
		
		// Unbind stands in for leaving the closet; the wait after it lets the presenter's exit
		// changes reach the avatar config before the outfit is read.
		m_closetView.ClosetPresenter.Unbind();
		yield return StartCoroutine(WaitForAvatarConfigUpdated());

		// Bottom 1002 is unowned, so it should revert; top 1102 is owned, so it should be kept.
		success &= TTPlayModeTest.Matches(1001, m_avatarModel.GetOutfitItem(CyneVikTestItemTypes.BOTTOM).ItemId, "player DOES NOT not own item 1002 so should revert to default item 1001 on exit closet");
		success &= TTPlayModeTest.Matches(1102, m_avatarModel.GetOutfitItem(CyneVikTestItemTypes.TOP).ItemId, "player DOES own item 1102 so should remain in outfit on exit closet");
		success &= Assert(m_avatarModel.GetOutfitItem(CyneVikTestItemTypes.FOOTWEAR) == null, "player DOES NOT not own item 1201 so should revert and no shoes in default outfit, so item should be removed on exit closet");

		result.Success = success;
	}
	/// <summary>
	/// Clearing the outfit should leave default top and bottom items in place; each check ends the
	/// test at once on failure.
	/// </summary>
	private IEnumerator DefaultItemAppliedWhenPlayerRemovesPantsOrShirt(TTAsyncTestResult result)
	{
		bool success = true;
		
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());

		// Waits on ConfigUpdated directly rather than through WaitForAvatarConfigUpdated; the
		// timeout is the same half second.
		m_avatarModel.ClearOutfit();
		yield return StartCoroutine(WaitForEvent(m_avatarModel, "ConfigUpdated", .5f));

		if(!Assert(m_avatarModel.GetOutfitItem(CyneVikTestItemTypes.TOP) != null, "default top should be applied when player clears outfit"))
		{
			result.Success = false;
			yield break;
		}
		if(!Assert(m_avatarModel.GetOutfitItem(CyneVikTestItemTypes.BOTTOM) != null, "default bottom should be applied when player clears outfit"))
		{
			result.Success = false;
			yield break;
		}
		
		result.Success = success;
	}
	/// <summary>
	/// Makes 1102 unowned and worn so it becomes the selected item, opens the purchase confirmation
	/// with the buy button, and confirms. It then expects the item owned, the price UI hidden, the
	/// confirmation closed and the balance reduced by the price.
	/// </summary>
	private IEnumerator PlayerPurchasesSelectedItem(TTAsyncTestResult result)
	{
		bool success = true;

		yield return StartCoroutine(m_avatarModel.LoadCoroutine());
		// The balance is read before anything changes so the last check can compare against it;
		// both fake currency models start at 99999.
		int myCurrencyBefore = m_closetModel.GetCurrencyModel(m_closetModel.GetItem(1102).Price.CurrencyId).Qty;

		m_closetModel.GetItem(1102).IsOwned = false;
		m_closetModel.WearItem(1102); // make it visible to the user
		yield return StartCoroutine(WaitForAvatarConfigUpdated());

		m_closetView.ClosetPresenter.InitWith(m_closetModel);
		// Clicking buy on the selected item's view should open the confirmation alert that
		// SetUpClosetView attached with AddChildAlertTo.
		m_closetView.SelectedItemView.ItemPresenter.View.BuyClickable.Click();

		// verify alert content
		success &= TTPlayModeTest.Matches(myCurrencyBefore.ToString(), m_closetView.SelectedItemView.ItemPresenter.PurchaseConfirmationPresenter.ConfirmationView.YourCurrencyQtyText.Text,
				"'your currency' amount in purchase confirmation alert should match account qty");
		success &= TTPlayModeTest.Matches(true, m_closetView.SelectedItemView.ItemPresenter.PurchaseConfirmationPresenter.IsOpen, "Purchase confirmation should open when player clicks buy");
		
		// Confirming starts the purchase through the local purchase service wired up in
		// SetUpClosetModel.
		m_closetView.SelectedItemView.ItemPresenter.PurchaseConfirmationPresenter.ConfirmationView.ConfirmClickable.Click();

		// purchase may take a while
		yield return StartCoroutine(WaitForEvent(m_closetModel.SelectedItemModel, "PurchaseStatusUpdate", 1f));

		success &= TTPlayModeTest.Matches(true, m_closetModel.GetItem(1102).IsOwned, "Closet item should be owned after purchase");
		// The view checks run only after ItemUpdated, so the hidden states reflect the new
		// ownership and not the state before purchase.
		yield return StartCoroutine(WaitForEvent(m_closetView.SelectedItemView.ItemPresenter.Model, "ItemUpdated", .4f));
		success &= TTPlayModeTest.Matches(true, m_closetView.SelectedItemView.PriceText.IsHidden, "items owned by the player SHOULD NOT display price text");
		success &= TTPlayModeTest.Matches(true, m_closetView.SelectedItemView.CurrencySymbol.IsHidden, "items owned by the player SHOULD NOT display currency symbol");
		success &= TTPlayModeTest.Matches(true, m_closetView.SelectedItemView.BuyClickable.IsHidden, "items owned by the player SHOULD NOT display the buy button");
		success &= TTPlayModeTest.Matches(false, m_closetView.SelectedItemView.ItemPresenter.PurchaseConfirmationPresenter.IsOpen, "Purchase confirmation should close after purchase");
		// With a starting balance of 99999 and a price quantity of p, the account should read
		// 99999 - p after the purchase.
		success &= TTPlayModeTest.Matches(myCurrencyBefore - m_closetModel.GetItem(1102).Price.Qty, m_closetModel.GetCurrencyModel(m_closetModel.GetItem(1102).Price.CurrencyId).Qty, "Price of the purchased item should be subtracted from player's account");
		
		result.Success = success;
	}
	/// <summary>
	/// Wears 1101, enters the closet, then wears 1102 and expects the selected-item view to switch
	/// to 1102's name "m top 2" and its thumbnail. The waits are for ItemUpdated and
	/// ThumbnailLoaded because the name and texture arrive after the wear call.
	/// </summary>
	private IEnumerator SelectedItemUpdatesWhenPlayerSelectsAnItem(TTAsyncTestResult result)
	{	
		bool success = true;
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());

		m_closetModel.WearItem(1101);
		yield return StartCoroutine(WaitForAvatarConfigUpdated());
		
		// The first thumbnail load is awaited so a late 1101 texture cannot overwrite the 1102
		// texture checked at the end.
		yield return StartCoroutine(WaitForEvent(m_closetView.SelectedItemView.ItemPresenter, "ThumbnailLoaded", .2f));

		m_closetView.ClosetPresenter.InitWith(m_closetModel);
		m_closetModel.WearItem(1102);
		yield return StartCoroutine(WaitForAvatarConfigUpdated());
		
		yield return StartCoroutine(WaitForEvent(m_closetView.SelectedItemView.ItemPresenter.Model, "ItemUpdated", .4f));
		yield return StartCoroutine(WaitForEvent(m_closetView.SelectedItemView.ItemPresenter, "ThumbnailLoaded", .2f));

		success &= TTPlayModeTest.Matches("m top 2", m_closetView.SelectedItemView.DisplayNameText.Text, "updated item name SHOULD display");
		success &= TTPlayModeTest.ReadableTexturesMatch(m_closetItemThumbnails["1102"], m_closetView.SelectedItemView.Thumbnail.UITexture, "updated thumbnail SHOULD display");

		result.Success = success;
	}
	
	/// <summary>
	/// Wears shoes 1201, checks they are in the outfit, then opens the closet on item-type index 2
	/// and clicks remove on the selected item, expecting no footwear afterwards.
	/// </summary>
	private IEnumerator PlayerRemovesAnItem(TTAsyncTestResult result)
	{
		bool success = true;
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());
		m_closetModel.WearItem(1201);
		yield return StartCoroutine(WaitForAvatarConfigUpdated());
		yield return StartCoroutine(WaitForEvent(m_closetView.SelectedItemView.ItemPresenter, "ThumbnailLoaded", .2f));
		success &= Assert(m_avatarModel.GetOutfitItem(CyneVikTestItemTypes.FOOTWEAR) != null, "Shoes should included in avatar outfit after wear item");
		
		// Index 2 is the toggle state that the label test expects to read "Shoes"; it is set
		// before InitWith so the closet opens on that type.
		m_closetModel.FilterItemTypeIndex = 2;
		m_closetView.ClosetPresenter.InitWith(m_closetModel);
		m_closetView.SelectedItemView.ItemPresenter.View.RemoveClickable.Click();
		yield return StartCoroutine(WaitForAvatarConfigUpdated());
		success &= Assert(m_avatarModel.GetOutfitItem(CyneVikTestItemTypes.FOOTWEAR) == null, "Shoes should be removed from outfit after remove is clicked");
		
		result.Success = success;
	}

	/// <summary>
	/// With top 1101 worn, the selected-item view should show the name "m top 1", a visible
	/// "Remove" button and 1101's thumbnail.
	/// </summary>
	private IEnumerator DisplaysDetailsForSelectedItem(TTAsyncTestResult result)
	{
		bool success = true;
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());
		m_closetModel.WearItem(1101);
		yield return StartCoroutine(WaitForAvatarConfigUpdated());
		yield return StartCoroutine(WaitForEvent(m_closetView.SelectedItemView.ItemPresenter, "ThumbnailLoaded", .2f));

		m_closetView.ClosetPresenter.InitWith(m_closetModel);

		success &= TTPlayModeTest.Matches("m top 1", m_closetView.SelectedItemView.DisplayNameText.Text, "item name SHOULD display when an item is selected");
		success &= TTPlayModeTest.Matches(false, m_closetView.SelectedItemView.RemoveClickable.IsHidden, "remove button SHOULD display when an item is selected");
		success &= TTPlayModeTest.Matches("Remove", m_closetView.SelectedItemView.RemoveClickableText.Text, "remove button SHOULD display 'Remove'");
		success &= TTPlayModeTest.ReadableTexturesMatch(m_closetItemThumbnails["1101"], m_closetView.SelectedItemView.Thumbnail.UITexture, "thumbnail SHOULD display when an item is selected");
		
		result.Success = success;
	}
	
	/// <summary>
	/// With 1101 unowned, the price text should be visible and read "1", and the currency symbol
	/// should be visible.
	/// </summary>
	private IEnumerator DisplaysPurchaseInfoForItemsNotOwned(TTAsyncTestResult result)
	{
		bool success = true;
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());

		m_closetModel.GetItem(1101).IsOwned = false;
		m_closetModel.WearItem(1101); // make it visible to the user
		yield return StartCoroutine(WaitForAvatarConfigUpdated());

		m_closetView.ClosetPresenter.InitWith(m_closetModel);

		success &= TTPlayModeTest.Matches(false, m_closetView.SelectedItemView.PriceText.IsHidden, "items not owned by the player SHOULD display price text");
		success &= TTPlayModeTest.Matches("1", m_closetView.SelectedItemView.PriceText.Text, "items not owned by the player SHOULD display price qty");
		success &= TTPlayModeTest.Matches(false, m_closetView.SelectedItemView.CurrencySymbol.IsHidden, "items not owned by the player SHOULD display currency symbol");
		// The currency symbol's state number is expected to equal the currency's index in
		// Currencies, so "money" at index 1 pairs with state 1 on the next line.
		success &= TTPlayModeTest.Matches(new TTCurrencyId("money"), m_closetModel.Currencies[1], "money should be the second currency index in the closet model");
		success &= TTPlayModeTest.Matches(1, m_closetView.SelectedItemView.CurrencySymbol.CurStateNum, "items not owned by the player SHOULD display the correct currency symbol");
		result.Success = success;
	}
	
	/// <summary>
	/// With 1101 owned, the price, currency symbol and buy button should all be hidden. The
	/// selected item's type should also equal ItemTypes[0], the type the closet opens on.
	/// </summary>
	private IEnumerator HidesPurchaseInfoForItemsOwned(TTAsyncTestResult result)
	{
		bool success = true;
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());

		m_closetModel.GetItem(1101).IsOwned = true;
		m_closetModel.WearItem(1101); // make it visible to the user
		yield return StartCoroutine(WaitForAvatarConfigUpdated());

		m_closetView.ClosetPresenter.InitWith(m_closetModel);

		success &= TTPlayModeTest.Matches(m_closetModel.ItemTypes[0], m_closetView.SelectedItemView.ItemPresenter.Model.ItemType, "on launch, closet should present the default item type");
		success &= TTPlayModeTest.Matches(true, m_closetView.SelectedItemView.PriceText.IsHidden, "items owned by the player SHOULD NOT display price text");
		success &= TTPlayModeTest.Matches(true, m_closetView.SelectedItemView.CurrencySymbol.IsHidden, "items owned by the player SHOULD NOT display currency symbol");
		success &= TTPlayModeTest.Matches(true, m_closetView.SelectedItemView.BuyClickable.IsHidden, "items owned by the player SHOULD NOT display the buy button");
		result.Success = success;
	}

	/// <summary>
	/// Checks that the item-type toggle gets one state per item type, labelled Tops, Bottoms, Shoes
	/// and Hats. It then checks that choosing Bottoms refills the list with the right items and
	/// thumbnails.
	/// </summary>
	private IEnumerator ItemsAndThumbnailsUpdateOnItemTypeSelection(TTAsyncTestResult result)
	{
		bool success = true;
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());

		m_closetView.ClosetPresenter.InitWith(m_closetModel);
		// SetUpClosetView creates the fake toggle with four empty labels, so the labels checked
		// below have to be written by InitWith.
		if(!TTPlayModeTest.Matches(4, m_closetView.ItemTypeToggle.NumStates, "closet should include a toggle state for each item type"))
		{
			result.Success = false;
			yield break;
		}
		success &= TTPlayModeTest.Matches("Tops", m_closetView.ItemTypeToggle.GetStateLabel(0), "Item type toggle label [0] should match configure item type");
		success &= TTPlayModeTest.Matches("Bottoms", m_closetView.ItemTypeToggle.GetStateLabel(1), "Item type toggle label [1] should match configure item type");
		success &= TTPlayModeTest.Matches("Shoes", m_closetView.ItemTypeToggle.GetStateLabel(2), "Item type toggle label [2] should match configure item type");
		success &= TTPlayModeTest.Matches("Hats", m_closetView.ItemTypeToggle.GetStateLabel(3), "Item type toggle label [3] should match configure item type");
		
		// Choosing state 1 (Bottoms) should leave only 1001 and 1002, the bottoms built with the
		// first body option; bottoms 456, 2001 and 2002 use the second body option and are
		// filtered out.
		m_closetView.ItemTypeToggle.SetToggleState(1, false);
		if(!TTPlayModeTest.Matches(2, m_closetView.ListView.ItemCount, "after item-type toggle,  closet list view should include only male-usable 'bottom' items"))
		{
			result.Success = false;
			yield break;
		}

		// give it a moment for the data to be pushed to the ui
		yield return new WaitForSeconds(.2f);
		// List item 0 should be 1001 and item 1 should be 1002, in the order they were given to
		// SetItems.
		success &= TTPlayModeTest.Matches(1001, GetClosetItem(m_closetView, 0).ClosetItemPresenter.Model.ItemId, "should match first male *top* item");
		success &= TTPlayModeTest.Matches(1002, GetClosetItem(m_closetView, 1).ClosetItemPresenter.Model.ItemId, "should match second male *top* item");
		
		success &= TTPlayModeTest.ReadableTexturesMatch(
			m_closetItemThumbnails["1001"],
			(m_closetView.ListView.GetItem(0) as CyneVikClosetItemView).Thumbnail.UITexture,
			"should match first male *bottom* item thumbail");

		success &= TTPlayModeTest.ReadableTexturesMatch(
			m_closetItemThumbnails["1002"],
			(m_closetView.ListView.GetItem(1) as CyneVikClosetItemView).Thumbnail.UITexture,
			"should match second male *bottom* item thumbail");
		result.Success = success;
	}

	/// <summary>
	/// On entry the closet shows the default item type, tops, so of the tops 789, 1101, 1102, 2101
	/// and 2102 only 1101 and 1102 should be listed, in that order.
	/// </summary>
	private IEnumerator FiltersItemsByBodyTypeAndItemTypeSelection(TTAsyncTestResult result)
	{
		bool success = true;
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());

		m_closetView.ClosetPresenter.InitWith(m_closetModel);
		if(!TTPlayModeTest.Matches(2, m_closetView.ListView.ItemCount, "closet list view should include only male-usable 'top' items"))
		{
			result.Success = false;
			yield break;
		}

		// Waits a fixed 0.2 seconds for list item models to be pushed to the UI before reading
		// their item ids.
		yield return new WaitForSeconds(.2f);
		success &= TTPlayModeTest.Matches(1101, GetClosetItem(m_closetView, 0).ClosetItemPresenter.Model.ItemId, "should match first male top item");
		success &= TTPlayModeTest.Matches(1102, GetClosetItem(m_closetView, 1).ClosetItemPresenter.Model.ItemId, "should match first male top item");
		result.Success = success;
	}
	
	/// <summary>
	/// Checks model, view and presenter before loading the avatar, since InitWith would be called
	/// on them. The list view is checked only after InitWith.
	/// </summary>
	private IEnumerator HasRequiredComponents(TTAsyncTestResult result)
	{
		bool success = true;
		if(!Assert(m_closetModel != null, "closet should have a model"))
		{
			result.Success = false;
			yield break;
		}
		if(!Assert(m_closetView != null, "closet should have a view"))
		{
			result.Success = false;
			yield break;
		}
		if(!Assert(m_closetView.ClosetPresenter != null, "closet view should have a presenter"))
		{
			result.Success = false;
			yield break;
		}

		yield return StartCoroutine(m_avatarModel.LoadCoroutine());
		m_closetView.ClosetPresenter.InitWith(m_closetModel);
		if(!Assert(m_closetView.ListView != null, "closet view should a list view"))
		{
			result.Success = false;
			yield break;
		}
		
		result.Success = success;
		yield return null;
	}

	
	private IEnumerator DressesAvatarWithItemOnClick(TTAsyncTestResult result)
	{
		bool success = true;
		// result.Success is set to true before any await; the failed-outfit branch and the final
		// line overwrite it.
		result.Success = success;
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());
		
		// With the closet opened on tops, list item 0 is expected to be 1101, which is the item
		// whose wear button is clicked next.
		m_closetView.ClosetPresenter.InitWith(m_closetModel);
		success &= TTPlayModeTest.Matches(1101, (m_closetView.ListView.GetItem(0) as CyneVikClosetItemView).ClosetItemPresenter.Model.ItemId,
			"item wear button should be associated to the configured item id");
		
		// mimic view-clicked
		(m_closetView.ListView.GetItem(0) as CyneVikClosetItemView).WearButton.Click();
		yield return StartCoroutine(WaitForAvatarConfigUpdated());
		
		// test that our item is included in the configured avatar
		bool itemInOutfit = false;
		// Scans the whole outfit for 1101 and stops at the first match; if none is found the test
		// fails with its own message.
		foreach(CyneVikItem item in m_avatarModel.Outfit)
		{
			if(item.ItemId == 1101)
			{
				itemInOutfit = true;
				break;
			}
		}

		if(!itemInOutfit)
		{
			result.Success = TTPlayModeTest.Fail("The clicked closet item should be in the avatar's outfit");
			yield break;
		}
		result.Success = success;
	}
	
	/// <summary>
	/// Expects the two male tops in the list. Item 0's thumbnail should match 1101's resource and
	/// item 1's should match 1102's; each missing item or texture ends the test early.
	/// </summary>
	private IEnumerator DisplaysAThumbnailForEachItem(TTAsyncTestResult result)
	{
		bool success = true;
		yield return StartCoroutine(m_avatarModel.LoadCoroutine());
		m_closetView.ClosetPresenter.InitWith(m_closetModel);

		if(!TTPlayModeTest.Matches(2, m_closetView.ListView.UIList.ItemCount, "closet list view should have correct number of items"))
		{
			result.Success = false;
			yield break;
		}
		
		// A short 0.1-second wait lets the list items receive their thumbnails before they are
		// read.
		yield return new WaitForSeconds(.1f);
		if(!Assert(m_closetView.ListView.GetItem(0) != null, "closet list view item [0] should not be null"))
		{
			result.Success = false;
			yield break;
		}

		if(!Assert((m_closetView.ListView.GetItem(0) as CyneVikClosetItemView).Thumbnail.UITexture != null, "closet list view item [0] should have a thumbnail"))
		{
			result.Success = false;
			yield break;
		}

		success &= TTPlayModeTest.ReadableTexturesMatch(m_closetItemThumbnails["1101"],
			(m_closetView.ListView.GetItem(0) as CyneVikClosetItemView).Thumbnail.UITexture, "closet list view item [0] thumbnail should match thumbnail 1101");

		if(!Assert((m_closetView.ListView.GetItem(1) as CyneVikClosetItemView).Thumbnail != null, "closet list view item [1] should have a thumbnail"))
		{
			result.Success = false;
			yield break;
		}

		success &= TTPlayModeTest.ReadableTexturesMatch(m_closetItemThumbnails["1102"],
			(m_closetView.ListView.GetItem(1) as CyneVikClosetItemView).Thumbnail.UITexture, "closet list view item [1] thumbnail should match thumbnail 1102");
		result.Success = success;
	}

	/// <summary>
	/// Order matters: the avatar model comes first because the closet model is built with it, and
	/// the closet model fills m_closetItems before SetUpExpectedItems reads them.
	/// </summary>
	protected override IEnumerator DoSetUp()
	{
		SetUpAvatarModel();
		SetUpClosetModel();
		SetUpClosetView();
		SetUpExpectedItems();
		yield return null;
	}

	/// <summary>
	/// Each texture is loaded from "Test/Avatars/Items/" plus the id, e.g. 1101 gives
	/// "Test/Avatars/Items/1101". The "as" cast stores null when nothing is found or the asset is
	/// not a Texture2D.
	/// </summary>
	private void SetUpExpectedItems()
	{
		m_closetItemThumbnails = new Dictionary<string, Texture2D>();
		foreach(CyneVikClosetItemModel item in m_closetItems)
		{
			m_closetItemThumbnails[item.ItemId.ToString()] = Resources.Load("Test/Avatars/Items/" + item.ItemId, typeof(Texture2D)) as Texture2D;
		}
	}

	/// <summary>
	/// Builds the closet view with a fake item-type toggle of four states. Under it go a list child
	/// (fake list view plus list presenter) and a selected-item child (fake selected view plus
	/// presenter). The selected-item child in turn holds a purchase-confirmation alert and a
	/// purchase-complete alert.
	/// </summary>
	private void SetUpClosetView()
	{
		CyneVikMonoClosetView closetView = this.AddTestComponent<CyneVikMonoClosetView>();
		// The four empty strings give the toggle four states to match the four item types.
		closetView.ItemTypeToggle = new TTUIFakeToggleButton(new string[] { string.Empty, string.Empty, string.Empty, string.Empty });
		m_closetView = closetView;

		GameObject closetListObj = new GameObject("avatarclosetlist");
		closetListObj.AddComponent<CyneVikFakeClosetItemsListView>();
		closetListObj.AddComponent<CyneVikClosetListPresenter>();
		closetListObj.transform.parent = (m_closetView as Component).transform;

		GameObject selectedItemViewObj = new GameObject("avatarselecteditem");
		selectedItemViewObj.AddComponent<CyneVikFakeClosetSelectedItemView>();
		selectedItemViewObj.AddComponent<CyneVikMonoClosetSelectedItemPresenter>();
		selectedItemViewObj.transform.parent = (m_closetView as Component).transform;

		AddChildAlertTo<CyneVikClosetSelectedItemModel, CyneVikModalClosetPurchaseConfirmationView, CyneVikModalClosetPurchaseConfirmationPresenter, CyneVikFakeClosetPurchaseConfirmationView>(selectedItemViewObj.transform);
		AddChildAlertTo<CyneVikClosetSelectedItemModel, MBModalAlertPopupView, CyneVikClosetPurchaseCompletePresenter, TTModalAlertFakePopupView>(selectedItemViewObj.transform);
	}

	/// <summary>
	/// Creates a GameObject named after the presenter type, adds the presenter and parents it under
	/// the given transform. A child object carries the fake view VType, which becomes the
	/// presenter's ViewPrefab, and the presenter gets a simple alert model. The constraint that
	/// VType is both an MBModalAlertPopupView and an IVType means the "as IVType" cast cannot yield
	/// null.
	/// </summary>
	private PType AddChildAlertTo<IMType, IVType, PType, VType>(Transform parent) where IMType : class, Model where IVType : class, TTModalAlertPopupView where PType : GenericModalAlertPopupPresenter<IMType, IVType> where VType : MBModalAlertPopupView, IVType
	{
		GameObject viewObj = new GameObject(typeof(PType).ToString());
		PType purchasePresenter = viewObj.AddComponent<PType>();
		viewObj.transform.parent = parent.transform;
		
		GameObject viewPrefab = new GameObject();
		purchasePresenter.ViewPrefab = viewPrefab.AddComponent<VType>() as IVType;
		viewPrefab.transform.parent = viewObj.transform;
		purchasePresenter.ModalAlertModel = new ModalAlertSimpleModel();
		return purchasePresenter;
	}

	private void SetUpClosetModel()
	{
		// The same test configuration is read here and in SetUpAvatarModel, so closet items and
		// the avatar share one item DAO.
		TTMonoAvatarModelConfiguration config = CyneVikTestConfiguration.ConfigInstance(TestContainer);
		
		// Closet Purchase Service
		CyneVikLocalClosetPurchaseService purchaseService = new CyneVikLocalClosetPurchaseService();

		// new closet model
		CyneVikPocoClosetModel closet = new CyneVikPocoClosetModel(
			m_avatarModel,
			config.ItemDAO,
			CyneVikTestItemTypes.ITEM_TYPES,
			CyneVikTestConfiguration.CURRENCIES,
			new MyCurrencyModel[] {
				this.AddTestComponent<FakeMyCurrencyModel>().SetQty(99999),
				this.AddTestComponent<FakeMyCurrencyModel>().SetQty(99999)
			},
			purchaseService,
			this);
		// The purchase service has to be created before the closet model and is given the closet
		// afterwards, because each holds the other.
		purchaseService.SetClosetModel(closet);

		// BODY_OPTIONS[0] is the body used for items named with "m" and BODY_OPTIONS[1] for the
		// rest; the filter tests depend on this split.
		CyneVikBodyType maleBody = CyneVikTestConfiguration.BODY_OPTIONS[0];
		CyneVikBodyType femaleBody = CyneVikTestConfiguration.BODY_OPTIONS[1];
		CyneVikItemType topType = CyneVikTestItemTypes.TOP;
		CyneVikItemType bottomType = CyneVikTestItemTypes.BOTTOM;
		CyneVikItemType shoesType = CyneVikTestItemTypes.FOOTWEAR;

		m_closetItems = new CyneVikClosetItemModel[] {
			new CyneVikSimpleClosetItemModel(456, bottomType, "bottom 0", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, femaleBody),
			new CyneVikSimpleClosetItemModel(789, topType, "top 0", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, femaleBody),
			new CyneVikSimpleClosetItemModel(987, shoesType, "shoes 0", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, femaleBody),
			
			new CyneVikSimpleClosetItemModel(1001, bottomType, "m bottom 1", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, maleBody),
			new CyneVikSimpleClosetItemModel(1002, bottomType, "m bottom 2", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, maleBody),
			new CyneVikSimpleClosetItemModel(1101, topType, "m top 1", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, maleBody),
			new CyneVikSimpleClosetItemModel(1102, topType, "m top 2", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, maleBody),
			new CyneVikSimpleClosetItemModel(1201, shoesType, "m shoes 1", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, maleBody),
			
			new CyneVikSimpleClosetItemModel(2001, bottomType, "f bottom 1", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, femaleBody),
			new CyneVikSimpleClosetItemModel(2002, bottomType, "f bottom 2", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, femaleBody),
			new CyneVikSimpleClosetItemModel(2101, topType, "f top 1", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, femaleBody),
			new CyneVikSimpleClosetItemModel(2102, topType, "f top 2", CyneVikTestConfiguration.ITEM_PRICES_MONEY[0], closet, config.ItemDAO, femaleBody),
		};
		// The tests' GetItem(id) calls and the list filtering work over this item set.
		closet.SetItems(m_closetItems);

		m_closetModel = closet;
	}

	/// <summary>
	/// Adds the avatar component and takes the saved config out of PlayerPrefs before configuring
	/// the avatar.
	/// </summary>
	private void SetUpAvatarModel()
	{
		m_avatarModel = this.AddTestComponent<TTMonoAvatarModel>();

		// deleting the player pref for two reasons
		// 1) it's not valid after we swapped resources files
		// 2) we don't want to actually over-write it during the tests and have to reset it after
		if (PlayerPrefs.HasKey(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF))
		{
			// The old value is kept only when the key exists, so a null field later means there
			// was nothing to restore.
			m_realAvatarConfig = PlayerPrefs.GetString(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF);
		}
		PlayerPrefs.DeleteKey(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF);
		
		m_avatarModel.ConfigureWith(CyneVikTestConfiguration.ConfigInstance(TestContainer));
	}

	/// <summary>
	/// Leaves the pref as it was before setup: the saved string is written back, or the key is
	/// deleted if none existed, which drops anything written under the key during the tests.
	/// </summary>
	protected override IEnumerator DoTearDown()
	{
		if(m_realAvatarConfig != null)
		{
			PlayerPrefs.SetString(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF, m_realAvatarConfig);
		}
		else
		{	
			PlayerPrefs.DeleteKey(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF);
		}
		yield return null;
	}

	/// <summary>
	/// Returns null when the list entry at the index is not a CyneVikClosetItemView, since it uses
	/// an "as" cast.
	/// </summary>
	private CyneVikClosetItemView GetClosetItem(CyneVikClosetView closetView, int itemIndex)
	{
		return closetView.ListView.GetItem(itemIndex) as CyneVikClosetItemView;
	}
}
