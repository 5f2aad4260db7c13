/*
 * Announces gold notes the player has earned but not yet acknowledged. It puts the amount into a
 * localized sentence and a "+N!" label, and plays an optional sound.
 */
using UnityEngine;

public class GoldNoteAwardAlertPresenter : GenericModalAlertPopupPresenter<
    MyGoldNotesModel,
    GoldNoteAwardAlertView>
{
	#region 
	
	public AudioSource m_PurchaseSuccessSfx;
	
	#endregion
	
	#region luascript keys
	
    private static string LS_TITLE = "SMPCongratulations";
    private static string LS_MAIN_MSG_FORMAT = "CAGoldnotesEarnMessageFormat";
	#endregion
	
	#region properties

	
	/// <summary>
	/// Reads the shared MyGoldNotesModel service on each access instead of an assigned model.
	/// </summary>
	public override MyGoldNotesModel Model
	{
		get { return ServiceLocator.Get.GetService<MyGoldNotesModel>(); }
	}
	
    #endregion
	
	#region Interface members
	
	protected override void SetupAlert()
	{
		// Hide the coins count
		this.m_view.GoldNotesIcon.Hide(false);
		
		// Set the title
        this.m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
        
        // Set the message
        string gNotes = LStr.Get(LS_MAIN_MSG_FORMAT);
        // Only the first %d is replaced, so with UnackedAwardQty 25 the format's first %d becomes
        // 25.
        gNotes = TWUtils.ReplaceFirst(gNotes, "%d", (this.Model.UnackedAwardQty).ToString());
        // The base message label is blanked because the sentence is shown in Message2 instead.
        this.m_view.MessageLabel.Text = string.Empty;
        this.m_view.Message2.Text = gNotes;

        // Set the gold notes value
        this.m_view.AwardQtyLabel.Text = "+" + this.Model.UnackedAwardQty + "!";

        // Set the ok button
        this.m_view.CancelButton.Text = LStr.Get(LStr.ALERT_OK);
		
		// The sound source is optional; without one, the alert still shows, just silently.
		if (m_PurchaseSuccessSfx != null)
		{
			m_PurchaseSuccessSfx.PlayOneShot(m_PurchaseSuccessSfx.clip);
		}
	}

	#endregion
}
