using System;
using Xunit;

// The player info bar's counters and where they lead: the gold notes popup, the gold note store,
// the silver stars popup and refer a friend. The bar is driven by the screens that show it, so the
// tests go to the gold note store first.
public class PlayerInfoTests : IDisposable
{
	TwsServer m_server;
	GameHost m_host;

	public PlayerInfoTests()
	{
		string dir = TestSetup.NewRunFolder();
		m_server = TestSetup.StartServer();
		m_host = new GameHost(m_server.Url, dir);
		m_host.Start();
	}

	public void Dispose()
	{
		UnityEngine.PlayerLoop.Stop();
		m_server.Stop();
	}

	string GoTo(Place place)
	{
		ServiceLocator.Get.GetService<AppController>().GoToPlace(place);
		m_host.Command("wait 1");
		// the new account's first-run award and daily bonus
		ModalAlertModel alerts = ServiceLocator.Get.GetService<ModalAlertModel>();
		while (alerts.TopAlert != null) alerts.TopAlert.Close();
		return m_host.Describe();
	}

	[Fact]
	public void AGoldNotePurchaseEndsInTheAlertForTheMarketsAnswer()
	{
		string screen = GoTo(GoldNoteStoreScreen.PLACE);
		Assert.Contains("m_goldNotesQtyLabel: 100 Gold Notes", screen);
		Assert.Contains("m_priceLabel: $0.99", screen);
		Assert.Contains("m_messageLabel: Buy 100 Gold Notes for $0.99?", m_host.Command("tap PackCell"));
		// the billing stand-in answers unpaid
		Assert.Contains("m_headerLabel: Store Unavailable", m_host.Command("tap m_confirmButton"));
		m_host.Command("tap m_cancelButton");

		PurchaseObserver observer = ServiceLocator.Get.GetService<PurchaseObserver>();
		observer.OnRequestPurchaseResponse("{\"productId\":\"p\",\"responseCode\":2}");
		Assert.Contains("m_headerLabel: No Internet Connection", m_host.Describe());
		m_host.Command("tap m_cancelButton");
		observer.OnRequestPurchaseResponse("{\"productId\":\"p\",\"responseCode\":1}");
		Assert.Contains("m_headerLabel: Purchase Cancelled", m_host.Describe());
		m_host.Command("tap m_cancelButton");
		observer.OnRequestPurchaseResponse("{\"productId\":\"p\",\"responseCode\":0}");
		Assert.DoesNotContain("m_headerLabel", m_host.Describe());

		// without billing, a pack shows the failed alert at once
		observer.OnBillingSupported("false");
		Assert.Contains("m_headerLabel: Store Unavailable", m_host.Command("tap PackCell"));
	}
}
