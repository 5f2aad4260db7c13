using System.Collections;
using UnityEngine;
using Xunit;

public class LoadableModelTests
{
	class TestAppServiceLoader : ServiceLoader
	{
		protected override void DoSetFactoryServiceRegistrations()
		{
			new FactoryServiceRegistration<AccountModel, TWAccountModel>().SetServiceRegistration(this);
			new FactoryServiceRegistration<NetworkAccessModel, TWNetworkAccessModel>().SetServiceRegistration(this);
			new FactoryServiceRegistration<SongMgmtAppModel, SongMgmtAppModel>().SetServiceRegistration(this);
		}
	}

	int m_succeeded;
	int m_failed;

	SongMgmtAppModel LoadAppModel()
	{
		SongMgmtAppModel model = ServiceLocator.Get.GetService<SongMgmtAppModel>();
		model.LoadSucceeded += delegate { m_succeeded++; };
		model.LoadFailed += delegate { m_failed++; };
		model.Load();
		PlayerLoop.Run(0.1f);
		return model;
	}

	[Fact]
	public void ALoadSucceedsWhenTheAccountIsKnown()
	{
		TestSetup.NewRunFolder();
		GameObject loader = new GameObject("loader", typeof(TestAppServiceLoader));
		try
		{
			PlayerPrefs.SetString("twUUID", ServiceLocator.Get.GetService<AccountModel>().UUID);

			SongMgmtAppModel model = LoadAppModel();

			Assert.Equal(1, m_succeeded);
			Assert.Equal(0, m_failed);
			Assert.True(model.IsLoaded);
			Assert.False(model.IsError);
			Assert.False(model.IsLoadInProgress);
		}
		finally
		{
			Object.Destroy(loader);
		}
	}

	[Fact]
	public void ALoadFailsWithTheAccountsErrorWhenOffline()
	{
		TestSetup.NewRunFolder();
		GameObject loader = new GameObject("loader", typeof(TestAppServiceLoader));
		Application.internetReachability = NetworkReachability.NotReachable;
		try
		{
			SongMgmtAppModel model = LoadAppModel();

			Assert.Equal(0, m_succeeded);
			Assert.Equal(1, m_failed);
			Assert.False(model.IsLoaded);
			Assert.True(model.IsError);
			Assert.Equal(ErrorType.NETWORK, model.ErrorType);
			Assert.False(model.IsLoadInProgress);
		}
		finally
		{
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			Object.Destroy(loader);
		}
	}

	class DelayedModel : AbstractCoLoadableModel
	{
		public string m_next;
		public float m_delay;
		public string Value;

		protected override IEnumerator DoLoadCoroutine()
		{
			string value = m_next;
			yield return new WaitForSeconds(m_delay);
			Value = value;
			LoadSuccess();
		}

		protected override void DoUnload()
		{
			Value = null;
		}
	}

	[Fact]
	public void AReloadDuringALoadEndsWithTheSecondLoadsResultOnly()
	{
		DelayedModel model = new GameObject("model", typeof(DelayedModel)).GetComponent<DelayedModel>();
		try
		{
			model.LoadSucceeded += delegate { m_succeeded++; };
			model.m_next = "first";
			model.m_delay = 0.5f;
			model.Load();
			PlayerLoop.Run(0.1f);

			model.m_next = "second";
			model.m_delay = 0.1f;
			model.Reload();
			PlayerLoop.Run(1f);

			Assert.Equal("second", model.Value);
			Assert.Equal(1, m_succeeded);
			Assert.False(model.IsLoadInProgress);
		}
		finally
		{
			Object.Destroy(model.gameObject);
		}
	}
}
