/*
 * Wraps the widgets of one closet item cell behind the closet item view interface. The wrappers
 * for background, wear button, price text and currency symbol are each built on first use and
 * cached in a private field, so later calls return the same object. Contain hooks the thumbnail
 * and background into a clipping list container so they clip with the scrolling list.
 */
using UnityEngine;

public class DLAvatarClosetItemCellView : MBView, CyneVikClosetItemView
{
    public ClippableMeshView m_thumbnailView;
    public UIButton m_wearButton;
    public SpriteText m_priceLabel;
    public PackedSprite m_currencySymbols;
    public PackedSprite m_background;
    
    private TTUIText m_priceText;
    private TTUIClickable m_uiWearButton;
    private TTUIToggle m_currencySymbolToggle;
    private TTUIHidable m_uiBkg;

    #region Accessors
    public DLAvatarClosetItemCellPresenter DLClosetItemPresenter
    {
        get
        {
            return GetPresenter<DLAvatarClosetItemCellPresenter>();
        }
    }

    public CyneVikClosetItemPresenter ClosetItemPresenter
    {
        get
        {
            return GetPresenter<CyneVikClosetItemPresenter>();
        }
    }

    public TTUIHidable Bkg
    {
        get
        {
            if(m_uiBkg == null)
            {
                // The background sprite is wrapped as a toggle sprite, and that wrapper also
                // serves as the hidable interface.
                m_uiBkg = new TTUIEZToggleSprite(m_background);
            }
            return m_uiBkg;
        }
    }

    public TTUITexture Thumbnail
    {
        get
        {
            // The clippable mesh view itself serves as the texture interface, with no wrapper.
            return m_thumbnailView;
        }
    }

    public TTUIClickable WearButton
    {
        get
        {
            if(m_uiWearButton == null)
            {
                m_uiWearButton = new TTUIEZClickable(m_wearButton);
            }
            return m_uiWearButton;
        }
    }

    public TTUIText PriceText
    {
        get
        {
            if(m_priceText == null)
            {
                m_priceText = new TTUIEZSpriteText(m_priceLabel);
            }
            return m_priceText;
        }
    }

    public TTUIToggle CurrencySymbol
    {
        get
        {
            if(m_currencySymbolToggle == null)
            {
                m_currencySymbolToggle = new TTUIEZToggleSprite(m_currencySymbols);
            }
            return m_currencySymbolToggle;
        }
    }

    /// <summary>
    /// Returns the raw button, for code that attaches input delegates to it directly.
    /// </summary>
    public UIButton WearEZButton
    {
        get
        {
            return m_wearButton;
        }
    }
    #endregion

    public void Contain (ContainerClippingUIListButton container)
    {
        // Only the thumbnail is registered as a clippable and only the background as a sprite
        // root. The price label and currency symbols are not added.
        container.AddClippables(new Clippable[]{m_thumbnailView});
        container.AddSpriteRoot(new SpriteRoot[]{m_background});
    }
}
