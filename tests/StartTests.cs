using System;
using Xunit;

public class StartTests : IDisposable
{
	TwsServer m_server;
	GameHost m_host;

	public StartTests()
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

	[Fact]
	public void TheGameStartsOnTheMainMenuWithTheDailyBonusThenTheBalancesFromTheServer()
	{
		// a new account's first visit of the day: the server says a day was earned and its popup opens
		string first = m_host.Describe();
		Assert.Equal(MainMenuScreen.PLACE, ServiceLocator.Get.GetService<AppController>().CurrentPlace);
		Assert.Contains("[button m_optionsButton] Options", first);
		Assert.Contains("m_TodaysRewardLabel: Today's Reward = 5", first);

		// started again the same day: the balances are the server's (10 to start, and day 1's 5 and 5)
		m_host.Start();
		string again = m_host.Describe();
		Assert.Contains("[place] main_menu", again);
		Assert.Contains("m_myGoldNotesQtyLabel: 15", again);
		Assert.Contains("m_qtyLabel: 5", again);
		Assert.DoesNotContain("m_TodaysRewardLabel", again);
	}

	[Fact]
	public void OptionsThenTheNavBarBackReturnToTheMainMenu()
	{
		Assert.Contains("[place] options", m_host.Command("tap m_optionsButton"));
		PlaceHistoryModel history = ServiceLocator.Get.GetService<PlaceHistoryModel>();
		Assert.Equal(new Place[] { MainMenuScreen.PLACE }, history.History);

		Assert.Contains("[place] main_menu", m_host.Command("tap BackButton"));
		Assert.Empty(history.History);
	}
}
