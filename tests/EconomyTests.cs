using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EconomyTests : IDisposable
{
	TwsServer m_server;
	GameObject m_loader;

	public EconomyTests()
	{
		TestSetup.NewRunFolder();
		m_server = TestSetup.StartServer();
		m_loader = new GameObject("loader", typeof(DLServiceLoader));
	}

	public void Dispose()
	{
		UnityEngine.Object.Destroy(m_loader);
		m_server.Stop();
	}

	static void LoadAndWait(LoadableModel model)
	{
		model.Load();
		PlayerLoop.Run(0.1f);
		Assert.False(model.IsError, model.ErrorMessage);
	}

	[Fact]
	public void GoldNotesLoadTheBalanceFromTheServerAndAddQtyAddsToIt()
	{
		MyGoldNotesModel goldNotes = ServiceLocator.Get.GetService<MyGoldNotesModel>();

		LoadAndWait(goldNotes);
		Assert.Equal(10, goldNotes.Qty);

		goldNotes.AddQty(160);
		PlayerLoop.Run(0.1f);
		Assert.Equal(170, goldNotes.Qty);
	}

	[Fact]
	public void TheDailyBonusEarnsNothingOnASecondVisitOfTheDay()
	{
		DailyBonusPopupModel dailyBonus = ServiceLocator.Get.GetService<DailyBonusPopupModel>();
		LoadAndWait(dailyBonus);

		dailyBonus.Unload();
		LoadAndWait(dailyBonus);
		Assert.Equal(0, dailyBonus.DayEarned);
	}
}
