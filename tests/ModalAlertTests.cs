using UnityEngine;
using Xunit;

public class ModalAlertTests
{
	[Fact]
	public void AnOpenPopupShowsItsTextsUntilItsCancelButtonClosesIt()
	{
		EditorWiring.BeginScene();
		VerifyingPurchasePopupPresenter alert = EditorWiring.Declare("alert", typeof(VerifyingPurchasePopupPresenter)).GetComponent<VerifyingPurchasePopupPresenter>();
		EditorWiring.EndScene();
		ModalAlertModel model = new ModalAlertSimpleModel();
		alert.ModalAlertModel = model;
		GameObject popup = alert.m_viewPrefab.gameObject;
		Assert.False(popup.activeInHierarchy);

		alert.Open();

		Assert.True(popup.activeInHierarchy);
		Assert.Equal("Verifying Purchase", alert.View.HeaderLabel.Text);
		Assert.Equal("Verifying purchase...", alert.View.MessageLabel.Text);
		Assert.Same(alert, model.TopAlert);

		POINTER_INFO tap = new POINTER_INFO();
		tap.evt = POINTER_INFO.INPUT_EVENT.TAP;
		alert.View.CancelButton.OnInput(ref tap);

		Assert.False(popup.activeInHierarchy);
		Assert.Null(model.TopAlert);
	}
}
