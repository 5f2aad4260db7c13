/*
 * Fills the popup's header, message and button texts. It also wires the extra button so that it
 * closes the alert and then goes to ReferAFriendScreen.PLACE through AppController.
 */
using UnityEngine;

public class DLWhatAreSilverStarsAlertPresenter : GenericModalAlertPopupPresenter<DefaultModel,DLWhatAreSilverStarsPopupView>
{
	public override void Bind()
	{
		base.Bind();
		m_view.EarnFreeButton.SetValueChangedDelegate(OnEarnFreeClicked);
	}

	protected override void SetupAlert()
	{
		m_view.HeaderLabel.Text = "What is Cred?";
		m_view.MessageLabel.Text = "Cred gets you gear to change your look.\nYou earn cred by playing the game.";
		m_view.CancelButton.Text = "OK";
		m_view.EarnFreeButton.Text = "Earn Free";
	}
	
	void OnEarnFreeClicked(IUIObject o)
	{
		Close();
		ServiceLocator.Get.GetService<AppController>().GoToPlace(ReferAFriendScreen.PLACE);
	} 
}
