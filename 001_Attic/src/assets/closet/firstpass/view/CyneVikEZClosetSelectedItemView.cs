/// <summary>
/// Unity view for the selected-item panel. Serialized placement fields point at scene objects, and
/// each UI accessor lazily wraps a placement in an adapter on first read and reuses that adapter
/// afterwards. The buy button placement backs both PriceText and BuyClickable, and the remove
/// button backs both RemoveClickable and its text. The background is a toggle sprite used only as a
/// hidable. Release deletes the five placements and nulls every cached wrapper, while Reset touches
/// only the thumbnail. ItemPresenter looks up the attached presenter by its type.
/// </summary>
public class CyneVikEZClosetSelectedItemView : MBView, CyneVikClosetSelectedItemView
{
	public LLLabelPlacement m_displayName;
	public ClippableMeshView m_thumbnail;
    public LLButtonPlacement m_buyButton;
    public LLButtonPlacement m_removeButton;
    public LLSpritePlacement m_currencySymbols;
	public LLSpritePlacement m_bkgPlacement;


    private TTUIHidable m_uiBkg;
    private TTUIText m_uiRemoveButtonText;
    private TTUIText m_uiPriceText;
    private TTUIText m_uiDisplayName;
    private TTUIToggle m_uiCurrencySymbolToggle;
    private TTUIClickable m_uiRemoveClickable;
    private TTUIClickable m_uiBuyClickable;


	public CyneVikEZClosetSelectedItemView() {}

	public override void Reset()
	{
		m_thumbnail.Reset();
	}


    public CyneVikClosetSelectedItemPresenter ItemPresenter
    {
        get { return GetPresenter<CyneVikClosetSelectedItemPresenter>(); }
    }

    public TTUIText DisplayNameText
    {
        get {
            if (m_uiDisplayName == null)
            {
                m_uiDisplayName = new TTUIEZSpriteText(m_displayName.ManagedObject);
            }
            
            return m_uiDisplayName;
        }
    }

    public TTUITexture Thumbnail
    {
        get { return m_thumbnail; }
    }

    public TTUIText PriceText
    {
        get {
            if (m_uiPriceText == null)
            {
                m_uiPriceText = new TTUIEZButtonText(m_buyButton.ManagedObject);
            }

            return m_uiPriceText;
        }
    }

    public TTUIToggle CurrencySymbol
    {
        get {
            if (m_uiCurrencySymbolToggle == null)
            {
                m_uiCurrencySymbolToggle = new TTUIEZToggleSprite(m_currencySymbols.ManagedObject);
            }

            return m_uiCurrencySymbolToggle;
        }
    }

    public TTUIHidable Bkg
    {
        get {
            if (m_uiBkg == null)
            {
                m_uiBkg = new TTUIEZToggleSprite(m_bkgPlacement.ManagedObject);
            }

            return m_uiBkg;
        }
    }
   
    public TTUIClickable RemoveClickable
    {
        get { 
            if (m_uiRemoveClickable == null)
            {
                m_uiRemoveClickable = new TTUIEZClickable(m_removeButton.ManagedObject);
            }

            return m_uiRemoveClickable;
        }
    }

    public TTUIText RemoveClickableText
    {
        get { 
            if (m_uiRemoveButtonText == null)
            {
                m_uiRemoveButtonText = new TTUIEZButtonText(m_removeButton.ManagedObject);
            }

            return m_uiRemoveButtonText;
        }
    }

    public TTUIClickable BuyClickable
    {
        get { 
            if (m_uiBuyClickable == null)
            {
                m_uiBuyClickable = new TTUIEZClickable(m_buyButton.ManagedObject);
            }

            return m_uiBuyClickable;
        }
    }

	public override void Release()
	{
		m_displayName.Delete();
		m_buyButton.Delete();
		m_removeButton.Delete();
		m_currencySymbols.Delete();
		m_bkgPlacement.Delete();
		
		m_uiRemoveButtonText = null;
		m_uiPriceText = null;
		m_uiDisplayName = null;
		m_uiCurrencySymbolToggle = null;
		m_uiRemoveClickable = null;
		m_uiBuyClickable = null;
		m_uiBkg = null;
	}
}
