using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

public class EconomyTests : IDisposable
{
	class TestAppServiceLoader : ServiceLoader
	{
		protected override void DoSetFactoryServiceRegistrations()
		{
			new FactoryServiceRegistration<AccountModel, TWAccountModel>().SetServiceRegistration(this);
			new FactoryServiceRegistration<NetworkAccessModel, TWNetworkAccessModel>().SetServiceRegistration(this);
			new FactoryServiceRegistration<MyGoldNotesModel, TWMyGoldNotesModel>().SetServiceRegistration(this);
			new FactoryServiceRegistration<MySilverStarsModel, TWMySilverStarsModel>().SetServiceRegistration(this);
			new FactoryServiceRegistration<DailyBonusPopupModel, DailyBonusPopupModel>().SetServiceRegistration(this);
		}
	}

	TwsServer m_server;
	GameObject m_loader;

	public EconomyTests()
	{
		TestSetup.NewRunFolder();
		m_server = TestSetup.StartServer();
		m_loader = new GameObject("loader", typeof(TestAppServiceLoader));
	}

	public void Dispose()
	{
		UnityEngine.Object.Destroy(m_loader);
		m_server.Stop();
	}

	// Requests wait on their load frame by frame (not by yielding the WWW), so run frames until done.
	static void RunUntil(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while (!done()) {
			Assert.True(DateTime.Now < end, "timed out");
			PlayerLoop.RunFrame(1f / 30f);
			Thread.Sleep(2);
		}
	}

	static void LoadAndWait(LoadableModel model)
	{
		model.Load();
		RunUntil(() => !model.IsLoadInProgress);
		Assert.False(model.IsError, model.ErrorMessage);
	}

	[Fact]
	public void GoldNotesLoadTheBalanceFromTheServerAndAddQtyAddsToIt()
	{
		MyGoldNotesModel goldNotes = ServiceLocator.Get.GetService<MyGoldNotesModel>();

		LoadAndWait(goldNotes);
		Assert.Equal(10, goldNotes.Qty);

		goldNotes.AddQty(160);
		RunUntil(() => goldNotes.Qty != 10);
		Assert.Equal(170, goldNotes.Qty);
	}

	[Fact]
	public void SilverStarsLoadTheBalanceFromTheServerAndAddQtyAddsToIt()
	{
		MySilverStarsModel silverStars = ServiceLocator.Get.GetService<MySilverStarsModel>();

		LoadAndWait(silverStars);
		Assert.Equal(0, silverStars.Qty);

		silverStars.AddQty(3);
		RunUntil(() => silverStars.Qty != 0);
		Assert.Equal(3, silverStars.Qty);
	}

	[Fact]
	public void TheDailyBonusEarnsADayOnTheFirstVisitOfADayOnly()
	{
		DailyBonusPopupModel dailyBonus = ServiceLocator.Get.GetService<DailyBonusPopupModel>();

		LoadAndWait(dailyBonus);
		Assert.Equal(1, dailyBonus.DayEarned);
		Assert.Equal(5, dailyBonus.GetRewardForDay(0));
		Assert.Equal(15, ServiceLocator.Get.GetService<MyGoldNotesModel>().Qty);

		dailyBonus.Unload();
		LoadAndWait(dailyBonus);
		Assert.Equal(0, dailyBonus.DayEarned);
	}
}
