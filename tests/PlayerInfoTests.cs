using System;
using System.Net.Http;
using Xunit;

// The player info bar's counters and where they lead: the gold notes popup, the gold note store,
// the silver stars popup and refer a friend. The bar is driven by the screens that show it, so the
// tests go to the gold note store first.
public class PlayerInfoTests : HostTest
{
	string GoTo(Place place)
	{
		ServiceLocator.Get.GetService<AppController>().GoToPlace(place);
		m_host.Command("wait 1");
		// the new account's first-run award and daily bonus
		ModalAlertModel alerts = ServiceLocator.Get.GetService<ModalAlertModel>();
		while (alerts.TopAlert != null) alerts.TopAlert.Close();
		return m_host.Describe();
	}

	/** What the server answers an action for this player, as the game's own requests would ask it. */
	string Server(string action, string parameters)
	{
		string uuid = ServiceLocator.Get.GetService<AccountModel>().UUID;
		using (HttpClient http = new HttpClient())
			return http.GetStringAsync(m_server.Url + "?action=" + action + "&uuid=" + uuid + parameters).Result;
	}

	[Fact]
	public void SilverStarsEarnFreeSendsAReferralThatTheServerRefusesTwice()
	{
		GoTo(GoldNoteStoreScreen.PLACE);
		Assert.Contains("m_headerLabel: What is Cred?", m_host.Command("tap m_button"));
		Assert.Contains("[place] refer_a_friend", m_host.Command("tap m_earnFreeButton"));

		m_host.Command("type m_myEmailTextField me@example.org");
		m_host.Command("type m_friendEmailTextField pal@example.org");
		Assert.Contains("m_headerLabel: Success", m_host.Command("tap m_sendButton"));
		Assert.Contains("<referrals>1</referrals>", Server("referral_count", ""));

		m_host.Command("tap m_cancelButton");
		Assert.Contains("m_headerLabel: Error", m_host.Command("tap m_sendButton"));
		Assert.Contains("<referrals>1</referrals>", Server("referral_count", ""));
	}

	[Fact]
	public void AReferralNeedsBothEmailsTypedWithAnAtAndADot()
	{
		Assert.Contains("[field m_friendEmailTextField] friend@example.com", GoTo(ReferAFriendScreen.PLACE));
		m_host.Command("type m_myEmailTextField me@example.org");
		// the default friend, then no "@", then no "."
		foreach (string friend in new[] { "friend@example.com", "pal.example.org", "pal@example" })
		{
			m_host.Command("type m_friendEmailTextField " + friend);
			Assert.Contains("m_headerLabel: Error", m_host.Command("tap m_sendButton"));
			m_host.Command("tap m_cancelButton");
		}
		Assert.Contains("<referrals>0</referrals>", Server("referral_count", ""));
	}

	[Fact]
	public void TwentyReferralsShowTheFullAlertWhoseOkGoesToTheMainMenu()
	{
		for (int i = 1; i < ReferAFriendPresenter.REFERRAL_MAX; i++) Server("refer_friend", "&email=pal" + i + "@example.org");
		ServiceLocator.Get.GetService<AppController>().GoToPlace(ReferAFriendScreen.PLACE);
		Assert.DoesNotContain("m_headerLabel: Warning", m_host.Command("wait 1"));

		m_host.Command("tap BackButton");
		Server("refer_friend", "&email=pal20@example.org");
		ServiceLocator.Get.GetService<AppController>().GoToPlace(ReferAFriendScreen.PLACE);
		string screen = m_host.Command("wait 1");
		Assert.Contains("m_headerLabel: Warning", screen);
		Assert.Contains("m_messageLabel: You already received the maximum reward for referrals.", screen);
		Assert.Contains("[place] main_menu", m_host.Command("tap m_cancelButton"));
	}

	[Fact]
	public void EarnFreeReloadsTheGoldNotesAndShowsWhatTheOfferWallAddedOnceThenCheckDailyShowsTheRewards()
	{
		Assert.Contains("m_myGoldNotesQtyLabel: 15", GoTo(GoldNoteStoreScreen.PLACE));
		// what the offer wall credits while it is open
		Server("getSetGoldNotes", "&type=set&notes=50");

		Assert.Contains("m_headerLabel: What are Gold Notes?", m_host.Command("tap m_myGoldNotesButton"));
		string screen = m_host.Command("tap m_earnFreeGoldNotesButton");
		Assert.Contains("m_awardQtyLabel: +50!", screen);
		Assert.Contains("m_myGoldNotesQtyLabel: 65", screen);

		// acknowledged: the next reload shows no award
		m_host.Command("tap m_cancelButton");
		m_host.Command("tap m_myGoldNotesButton");
		screen = m_host.Command("tap m_earnFreeGoldNotesButton");
		Assert.DoesNotContain("m_awardQtyLabel", screen);
		Assert.Contains("m_myGoldNotesQtyLabel: 65", screen);

		m_host.Command("tap m_myGoldNotesButton");
		Assert.Contains("m_TodaysRewardLabel: Today's Reward", m_host.Command("tap m_checkDailyAwardsButton"));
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
