/*
 * Shows a modal alert titled "Loading Song..." with an emptied message.
 */
using UnityEngine;

public class SongLoadingAlertPresenter : AbstractModalAlertPopupPresenter
{
	#region Interface members
	
	protected override void SetupAlert()
	{
        this.m_view.HeaderLabel.Text = "Loading Song...";
        this.m_view.MessageLabel.Text = string.Empty;
	}

	#endregion
}
