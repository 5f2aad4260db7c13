/// <summary>
/// Holds the silver star button, quantity label and icon as inspector-set fields behind read-only
/// properties, and returns true for PresenterIsParent.
/// </summary>
public class MySilverStarsView : MBView
{
	public UIButton m_button;
	public SpriteText m_qtyLabel;
	public PackedSprite m_icon;

	public PackedSprite Icon
	{
		get
		{
			return m_icon;
		}
	}

	public UIButton Button
	{
		get
		{
			return m_button;
		}
	}

	public SpriteText QtyLabel
	{
		get
		{
			return m_qtyLabel;
		}
	}

	protected override bool PresenterIsParent
	{
		get
		{
			return true;
		}
	}
}
