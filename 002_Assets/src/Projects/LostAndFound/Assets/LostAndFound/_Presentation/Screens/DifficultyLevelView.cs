/*
 * Exposes the inspector-assigned header, high score label, star sprite, high score cell and the
 * locked and unlocked buttons of one difficulty entry as read-only properties for
 * DifficultyLevelPresenter.
 */
using UnityEngine;

public class DifficultyLevelView : MBView
{
	#region Inspector

	public SpriteText   m_headerLabel             = null;
	public SpriteText   m_highScoreLabel          = null;
	public PackedSprite m_stars                   = null;
	public UIButton     m_lockedButton            = null;
	public UIButton     m_unlockedButton          = null;
	public PackedSprite m_highScoreCell           = null;

	#endregion

    public PackedSprite HighScoreCell
    {
        get { return m_highScoreCell; }
    }

	public UIButton UnlockedButton
	{
		get { return m_unlockedButton; }
	}
	
	public UIButton LockedButton
	{
		get { return m_lockedButton; }
	}

	public SpriteText HeaderLabel
	{
		get { return m_headerLabel; }
	}
        
    public SpriteText HighScoreLabel
    {
        get { return m_highScoreLabel; }
    }

    public PackedSprite Stars
    {
        get { return m_stars; }
    }
	#region MBView

	/// <summary>
	/// Does nothing; the presenter's Go sets the header, button visibility, score and stars each
	/// time it runs.
	/// </summary>
	public override void Reset()
	{
	}
	#endregion
}
