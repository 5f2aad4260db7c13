/// <summary>
/// Fills a modal alert saying a song difficulty is locked, with a message built from the model's
/// PrevLevelDisplayName and an OK button.
/// </summary>
public class DifficultyLockedPopupPresenter : GenericModalAlertPopupPresenter<DifficultyLevelModel, MBModalAlertPopupView>
{
	#region AbstractModalAlertPopupPresenter

	protected override void SetupAlert()
	{
        this.m_view.HeaderLabel.Text = "Difficulty Locked";
        this.m_view.MessageLabel.Text = "This song difficulty is locked. Earn at\nleast 3 stars on " + this.Model.PrevLevelDisplayName + " to gain access.";
        this.m_view.ConfirmButton.Text = "OK";
	}
	#endregion
		
}
