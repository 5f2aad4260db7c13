/*
 * Supplies the purchase confirmation view's item name, price, currency label and currency quantity
 * text through four public SpriteText fields. Each getter builds a TTUIEZSpriteText around its
 * field the first time it is read and returns that cached wrapper afterwards. Later reads
 * therefore still write to the SpriteText that was set at the first access, even if the field has
 * since been reassigned.
 */
using UnityEngine;

public class CyneVikEZModalClosetPurchaseConfirmationView : CyneVikModalClosetPurchaseConfirmationView
{
	public SpriteText m_itemName;
	public SpriteText m_itemPrice;
	public SpriteText m_yourCurrencyLabel;
	public SpriteText m_yourCurrencyQty;
	private TTUIText m_uiItemNameText;
	private TTUIText m_uiItemPriceText;
	private TTUIText m_uiYourCurrencyLabelText;
	private TTUIText m_uiYourCurrencyQtyText;

	public override TTUIText ItemNameText
	{
		get
		{
			if (m_uiItemNameText == null)
			{
				m_uiItemNameText = new TTUIEZSpriteText(m_itemName);
			}
			return m_uiItemNameText;
		}
	}
	public override TTUIText ItemPriceText
	{
		get
		{
			if (m_uiItemPriceText == null)
			{
				m_uiItemPriceText = new TTUIEZSpriteText(m_itemPrice);
			}
			return m_uiItemPriceText;
		}
	}
	public override TTUIText YourCurrencyLabelText
	{
		get
		{
			if (m_uiYourCurrencyLabelText == null)
			{
				m_uiYourCurrencyLabelText = new TTUIEZSpriteText(m_yourCurrencyLabel);
			}
			return m_uiYourCurrencyLabelText;
		}
	}
	public override TTUIText YourCurrencyQtyText
	{
		get
		{
			if (m_uiYourCurrencyQtyText == null)
			{
				m_uiYourCurrencyQtyText = new TTUIEZSpriteText(m_yourCurrencyQty);
			}
			return m_uiYourCurrencyQtyText;
		}
	}
}
