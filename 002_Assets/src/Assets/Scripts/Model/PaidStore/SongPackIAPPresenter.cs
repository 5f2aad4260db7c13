/*
 * Connects a SongPackIAPModel to its view's buy button: Bind subscribes to availability changes,
 * and Go starts the availability check. Each change redraws the button: it shows a price and click
 * handler when purchasable, a disabled loading state while loading, and is removed in every other
 * state. Unbind detaches from the model, releases its purchase hook and removes the button.
 */
using UnityEngine;
using System;

public class SongPackIAPPresenter : MBGenericViewComponentPresenter<SongPackIAPModel, SongPackIAPView>
{
	public SongPackIAPPresenter ()
	{
		;
	}
	
	public override void Bind ()
	{
		Model.ProductAvailabilityUpdated += OnProductAvailabilityUpdated;
	}
	
	public override void Go() 
	{
		base.Model.UpdateProductAvailability();
	}

	public override void Unbind ()
	{
		Model.ProductAvailabilityUpdated -= OnProductAvailabilityUpdated;
		Model.ReleaseIAP();
		View.Release();
	}
	
	private void OnProductAvailabilityUpdated(object sender, System.EventArgs args)
	{
		UpdateDisplay();
	}

	private void UpdateDisplay() 
	{
		switch (Model.productAvailability) {
		case SongPackIAPModel.ProductAvailability.READY_FOR_PURCHASE:
			// A ready product whose price reads 0 leaves the button as it was.
			if (Model.productPrice != 0.0f) {
				DisplayBuyButtonWithPrice(Model.productPrice);
				View.buyButton.SetValueChangedDelegate(OnBuyButtonClicked);
			}
			break;
		case SongPackIAPModel.ProductAvailability.LOADING:
			PackDetailsBuyButton b = View.buyButton;
			b.buttonEnabled = false;
			b.DisplayLoading(true);
			break;
		default:
			// ALREADY_OWNED, UNAVAILABLE, TIMEOUT and UNLOADED all delete the buy button through
			// View.Release.
			View.Release();
			break;
		}
	}
	
	private void DisplayBuyButtonWithPrice (float price) 
	{
		PackDetailsBuyButton b = View.buyButton;
		b.buttonEnabled = true;
		b.DisplayLoading(false);
		string message = LStr.Get("SPDBuyWithIAPFormat");
		// The first %@ in the localized format is replaced with "$" followed by the price as
		// float.ToString prints it.
		b.Text = TWUtils.ReplaceFirst(message, "%@", ("$" + price.ToString()));
	}

	private void OnBuyButtonClicked(IUIObject o)
	{
		// Disabled before the purchase call so a second click can't start another one; the next
		// READY_FOR_PURCHASE redraw enables it again.
		View.buyButton.buttonEnabled = false;
		Debug.Log("[" +Time.time+"] " + GetType() + "::OnBuyButtonClicked");
		String devUUID = ServiceLocator.Get.GetService<AccountModel>().UUID;
		ServiceLocator.Get.GetService<PurchaseService>().PurchaseItem(devUUID, Model.productId);
	}
}
