/// <summary>
/// Holds the gold note button, quantity label and icon as inspector-set fields behind read-only
/// properties, and returns true for PresenterIsParent.
/// </summary>
public class MyGoldNotesView : MBView
{
	public UIButton m_myGoldNotesButton;
	public SpriteText m_myGoldNotesQtyLabel;
	public PackedSprite m_icon;

	public PackedSprite Icon
	{
		get
		{
			return m_icon;
		}
	}

	public UIButton MyGoldNotesButton
	{
		get
		{
			return m_myGoldNotesButton;
		}
	}

	public SpriteText MyGoldNotesQtyLabel
	{
		get
		{
			return m_myGoldNotesQtyLabel;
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
