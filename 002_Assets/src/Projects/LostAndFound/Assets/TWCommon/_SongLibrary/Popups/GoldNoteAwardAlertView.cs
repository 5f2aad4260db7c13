/*
 * Extends the modal alert view with an award amount label, a gold notes icon and a second message
 * text, each exposed read-only for GoldNoteAwardAlertPresenter.
 */
using UnityEngine;

public class GoldNoteAwardAlertView : MBModalAlertPopupView
{
	#region Inspector
	
	public SpriteText m_awardQtyLabel;
	public PackedSprite m_goldNotesIcon;	
	public SpriteText m_Message2;

	#endregion
    
    #region Exposed Members

    public SpriteText AwardQtyLabel {
        get { return m_awardQtyLabel; }
    }
	
    public PackedSprite GoldNotesIcon {
        get { return m_goldNotesIcon; }
    }
	
	public SpriteText Message2 {
		get { return m_Message2; }
	}



    #endregion
}
