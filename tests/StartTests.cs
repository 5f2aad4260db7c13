using Xunit;

public class StartTests : HostTest
{
	[Fact]
	public void TheGameStartsOnTheMainMenuWithTheBalancesFromTheServerAndTheDailyBonus()
	{
		string screen = m_host.Describe();

		Assert.Equal(MainMenuScreen.PLACE, ServiceLocator.Get.GetService<AppController>().CurrentPlace);
		Assert.Contains("[button m_optionsButton] Options", screen);
		// a new account's first visit of the day: the server says day 1 was earned (5 and 5 on the
		// starting 10 and 0) and its popup opens
		Assert.Contains("m_TodaysRewardLabel: Today's Reward = 5", screen);
		Assert.Equal(15, ServiceLocator.Get.GetService<MyGoldNotesModel>().Qty);
		Assert.Equal(5, ServiceLocator.Get.GetService<MySilverStarsModel>().Qty);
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
