/*
 * Presents the selected item in the closet. Bind subscribes to the model's item and purchase
 * updates, avatar config changes, and the remove and buy clicks, and every one of these leads to a
 * redraw through UpdateDisplay or to a popup. A redraw shows the item name, a freshly loaded
 * thumbnail, and price and buy controls only for unowned items, or a "No Item Equipped" state when
 * the slot is empty. Buying compares the price with the player's balance and opens either an
 * insufficient-funds popup chosen by currency type or the confirmation popup. A successful
 * purchase opens the purchase-complete popup. Unbind unsubscribes, destroys the thumbnail and
 * releases the view.
 */
using System;
using UnityEngine;

public class CyneVikMonoClosetSelectedItemPresenter : MBGenericViewComponentPresenter<CyneVikClosetSelectedItemModel, CyneVikClosetSelectedItemView>, CyneVikClosetSelectedItemPresenter
{
	/// <summary>
	/// The loader for the thumbnail currently shown; each redraw with an item replaces it.
	/// </summary>
	private TTLoader<Texture2D> m_thumbnailLoader;

    /// <summary>
    /// Formats the price: "{0}" with a price of 250 shows "250".
    /// </summary>
    public string m_buyPriceFormat = "{0}";

    public event EventHandler ThumbnailLoaded;

	public CyneVikMonoClosetSelectedItemPresenter() {}

    private CyneVikClosetPurchaseConfirmationPresenter m_purchaseConfirmationPresenter;
    public CyneVikClosetPurchaseConfirmationPresenter PurchaseConfirmationPresenter {
        get
        {
            if (m_purchaseConfirmationPresenter == null)
            {
                // The child search repeats on every read until a presenter is found, and each
                // failed read logs an error.
                m_purchaseConfirmationPresenter = CyneVikUtils.GetComponentInChildren<CyneVikClosetPurchaseConfirmationPresenter>(transform);
            }
            if (m_purchaseConfirmationPresenter == null)
            {
                Debug.LogError("[" + Time.time + "] " + GetType() + "::PurchaseConfirmationPresenter IS NULL");
            }
            return m_purchaseConfirmationPresenter;
        }
    }

    private CyneVikClosetPurchaseFailedInsufCredPresenter m_purchaseFailedInsufCred;
    public CyneVikClosetPurchaseFailedInsufCredPresenter PurchaseFailedInsufCred {
        get
        {
            if (m_purchaseFailedInsufCred == null)
            {
                // Same lookup pattern as PurchaseConfirmationPresenter, for the insufficient cred
                // popup.
                m_purchaseFailedInsufCred = CyneVikUtils.GetComponentInChildren<CyneVikClosetPurchaseFailedInsufCredPresenter>(transform);
            }
            if (m_purchaseFailedInsufCred == null)
            {
                Debug.LogError("[" + Time.time + "] " + GetType() + "::CyneVikClosetPurchaseFailedInsufCredPresenter IS NULL");
            }
            return m_purchaseFailedInsufCred;
        }
    }

    private CyneVikClosetPurchaseFailedInsufCoinsPresenter m_purchaseFailedInsufCoins;
    public CyneVikClosetPurchaseFailedInsufCoinsPresenter PurchaseFailedInsufCoins {
        get
        {
            if (m_purchaseFailedInsufCoins == null)
            {
                // Same lookup pattern, for the insufficient coins popup.
                m_purchaseFailedInsufCoins = CyneVikUtils.GetComponentInChildren<CyneVikClosetPurchaseFailedInsufCoinsPresenter>(transform);
            }
            if (m_purchaseFailedInsufCoins == null)
            {
                Debug.LogError("[" + Time.time + "] " + GetType() + "::CyneVikClosetPurchaseFailedInsufCoinsPresenter IS NULL");
            }
            return m_purchaseFailedInsufCoins;
        }
    }

    private CyneVikClosetPurchaseCompletePresenter m_purchaseCompletePres;
    public CyneVikClosetPurchaseCompletePresenter PurchaseCompletePres {
        get 
        {
            if (m_purchaseCompletePres == null)
            {
                // Same lookup pattern, for the purchase-complete popup.
                m_purchaseCompletePres = CyneVikUtils.GetComponentInChildren<CyneVikClosetPurchaseCompletePresenter>(transform);
            }
            if (m_purchaseCompletePres == null)
            {
                Debug.LogError("[" + Time.time + "] " + GetType() + "::CyneVikClosetPurchaseCompletePresenter IS NULL");
            }
            return m_purchaseCompletePres;
        }
    }


    public override void Bind()
    {
        // Purchase, item and avatar changes all lead back to UpdateDisplay or to a popup.
        Model.ItemUpdated += OnItemUpdated;
        Model.PurchaseStatusUpdate += OnPurchaseStatusUpdate;
        Model.AvatarModel.ConfigUpdated += OnAvatarConfigUpdated;
        View.RemoveClickable.Clicked += OnRemoveClicked;
        View.BuyClickable.Clicked += OnBuyClicked;
    }

    public override void Go()
    {
        UpdateDisplay();
    }

    public override void Unbind()
    {
        if (Model != null)
        {
            Model.ItemUpdated -= OnItemUpdated;
            Model.PurchaseStatusUpdate -= OnPurchaseStatusUpdate;
            Model.AvatarModel.ConfigUpdated -= OnAvatarConfigUpdated;
        }
        // The view's click handlers are removed even when Model is null.
        View.RemoveClickable.Clicked -= OnRemoveClicked;
        View.BuyClickable.Clicked -= OnBuyClicked;

        // Runs before Release, because DestroyThumbnail still uses View.Thumbnail.
        DestroyThumbnail();

        View.Release();
    }

    private void UpdateDisplay()
    {
        CyneVikClosetItemModel item = Model.SelectedItem;
        if (item != null)
        {
            View.Bkg.Hide(false);
            View.DisplayNameText.Hide(false);
            View.DisplayNameText.Text = item.DisplayName;
            View.RemoveClickable.Hide(false);
            View.RemoveClickableText.Hide(false);
            View.RemoveClickableText.Text = "Remove";

            // The previous loader is detached and its texture destroyed first, so an earlier load
            // cannot overwrite the new item's thumbnail.
            DestroyThumbnail();
            m_thumbnailLoader = item.CreateThumbnailLoader();
            // The handler is attached before LoadObject, so it is in place however soon the load
            // completes.
            m_thumbnailLoader.LoadSucceeded += OnThumbnailLoadSucceeded;
            m_thumbnailLoader.LoadObject();

            // Owned items hide price, currency symbol and buy button; unowned items show them.
            if (!item.IsOwned)
            {                
                DisplayPurchaseInfo(item);
            }
            else
            {
                HidePurchaseInfo();
            }
        }
        else
        {
			// Empty slot: the background stays visible, while the remove, buy, price and thumbnail
			// elements are hidden.
			View.Bkg.Hide(false);
            View.DisplayNameText.Text = "No Item Equipped";
            View.DisplayNameText.Hide(false);
            View.RemoveClickable.Hide(true);
            View.RemoveClickableText.Hide(true);
            View.BuyClickable.Hide(true);
            View.CurrencySymbol.Hide(true);
            View.PriceText.Text = string.Empty;
            View.PriceText.Hide(true);
            DestroyThumbnail();
        }
    }

    private void DisplayPurchaseInfo(CyneVikClosetItemModel item)
    {
        View.PriceText.Hide(false);
        View.PriceText.Text = string.Format(m_buyPriceFormat, item.Price.Qty.ToString()); 
        View.CurrencySymbol.Hide(false);
        // The item's currency index selects which currency symbol sprite state is shown.
        View.CurrencySymbol.SetToggleState(item.CurrencyIndex, true);
        View.BuyClickable.Hide(false);
    }

    private void HidePurchaseInfo()
    {
        View.PriceText.Hide(true);
        View.CurrencySymbol.Hide(true);
        View.BuyClickable.Hide(true);
    }

    private void OnThumbnailLoadSucceeded(object sender, TTLoaderEventArgs<Texture2D> args)
    {
        // The loaded texture goes onto the thumbnail before listeners are told.
        View.Thumbnail.UITexture = args.Loader.LoadedObject;
        View.Thumbnail.Hide(false);
        if (ThumbnailLoaded != null)
        {
            ThumbnailLoaded(this, EventArgs.Empty);
        }
    }

    private void OnRemoveClicked(object sender, EventArgs args)
    {
        Model.RemoveItem();
    }

    private void OnBuyClicked(object sender, EventArgs args)
    {
        // The buy button is hidden when no item is selected, so SelectedItem is expected to be
        // non-null here.
        TTCurrencyQty price = Model.SelectedItem.Price;
        // A price of 300 against a balance of 250 counts as insufficient; an equal balance
        // proceeds to confirmation.
        if (price.Qty > Model.MyCurrencyQty(price.CurrencyId))
        {
            // Currency type ids other than "coins" and "cred" open no popup when funds fall short.
            if ("coins".Equals(price.CurrencyId.TypeId))
            {
                PurchaseFailedInsufCoins.OpenWith(Model);
            }
            else if ("cred".Equals(price.CurrencyId.TypeId))
            {
                PurchaseFailedInsufCred.OpenWith(Model);
            }
        }
        else
        {
            PurchaseConfirmationPresenter.OpenWith(Model);
        }
    }

    private void OnItemUpdated(object sender, EventArgs args)
    {
        UpdateDisplay();
    }

    private void OnAvatarConfigUpdated(object sender, EventArgs args)
    {
        UpdateDisplay();
    }

    private void OnPurchaseStatusUpdate(object sender, CyneVikClosetItemPurchaseEventArgs args)
    {
        // Failed purchases open nothing here; the model logs a warning.
        if (args.Succeeded)
        {
            PurchaseCompletePres.OpenWith(Model);
        }
    }

	private void DestroyThumbnail()
	{
		TTLoader<Texture2D> thumbnailLoader = m_thumbnailLoader;
		// The field is cleared before detaching and destroying, and the thumbnail is hidden even
		// when no loader exists.
		m_thumbnailLoader = null;
		if (thumbnailLoader != null)
		{
			thumbnailLoader.LoadSucceeded -= OnThumbnailLoadSucceeded;
			thumbnailLoader.DestroyLoadedObject();
		}
		View.Thumbnail.Hide(true);
	}
}
