using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class NavigationTests
{
	class TestView : MBView
	{
	}

	class TestScreenPresenter : ScreenPresenter<NoModel, TestView>
	{
		public Place m_place;
		public bool m_shown;

		public override Place Place { get { return m_place; } }

		public override void Bind() { }

		public override void Go() { m_shown = true; }

		public override void Unbind() { m_shown = false; }
	}

	class TestScenePresenter : ScenePresenter<SimpleScreenSetModel, TestView>
	{
		public override string Id { get { return "test_scene"; } }

		protected override Place DefaultPlace { get { return MainMenuScreen.PLACE; } }

		public override void Bind() { }
	}

	// the app registrations of TWAppServiceLoader that these tests need
	class TestAppServiceLoader : ServiceLoader
	{
		protected override void DoSetFactoryServiceRegistrations()
		{
			new FactoryServiceRegistration<PlaceHistoryModel, InMemPlaceHistoryModel>().SetServiceRegistration(this);
			new FactoryServiceRegistration<SongMgmtAppModel, SongMgmtAppModel>().SetServiceRegistration(this);
			new FactoryServiceRegistration<MopubService, PlaceholderMopubService>().SetServiceRegistration(this);
			new ProxyServiceRegistration<AppController, MainAppPresenter>().SetServiceRegistration(this);
		}
	}

	List<GameObject> m_scene = new List<GameObject>();
	TestScreenPresenter m_mainMenu;
	TestScreenPresenter m_options;

	// what the host does on LoadLevel: the old scene goes, scene 1 holds a registry, two screens and the scene presenter
	void LoadScene(int index)
	{
		foreach(GameObject go in m_scene){
			Object.Destroy(go);
		}
		m_scene.Clear();
		if(index != 1){
			return;
		}
		m_scene.Add(new GameObject("registry", typeof(MBPlacePresenterRegistry)));
		m_mainMenu = Screen("main_menu", MainMenuScreen.PLACE);
		m_options = Screen("options", OptionsScreen.PLACE);
		m_scene.Add(new GameObject("song_mgmt", typeof(TestView), typeof(TestScenePresenter)));
	}

	TestScreenPresenter Screen(string name, Place place)
	{
		GameObject go = new GameObject(name, typeof(TestView));
		TestScreenPresenter presenter = go.AddComponent<TestScreenPresenter>();
		presenter.m_place = place;
		m_scene.Add(go);
		return presenter;
	}

	[Fact]
	public void GoingToAPlaceRecordsThePlaceLeftInTheHistoryAndBackPopsIt()
	{
		System.Action<int> hostLoader = Application.SceneLoader;
		Application.SceneLoader = LoadScene;
		Application.LoadLevel(0);
		GameObject app = new GameObject("app", typeof(TestAppServiceLoader), typeof(DLMainAppPresenter));
		try
		{
			PlayerLoop.Run(0.1f);
			AppController appController = ServiceLocator.Get.GetService<AppController>();
			Assert.Equal(1, Application.loadedLevel);
			Assert.True(m_mainMenu.m_shown);

			appController.GoToPlace(OptionsScreen.PLACE);

			Assert.True(m_options.m_shown);
			Assert.False(m_mainMenu.m_shown);
			Assert.Same(OptionsScreen.PLACE, appController.CurrentPlace);
			PlaceHistoryModel history = ServiceLocator.Get.GetService<PlaceHistoryModel>();
			Assert.Equal(new Place[] { MainMenuScreen.PLACE }, history.History);
			Assert.Same(MainMenuScreen.PLACE, history.PopPlace());
			Assert.Null(history.PopPlace());
		}
		finally
		{
			LoadScene(0);
			Application.SceneLoader = hostLoader;
			Object.Destroy(app);
		}
	}

	[Fact]
	public void AFactoryRegistrationCreatesAComponentOrAPlainObject()
	{
		GameObject loader = new GameObject("loader", typeof(TestAppServiceLoader));
		try
		{
			Assert.IsType<InMemPlaceHistoryModel>(ServiceLocator.Get.GetService<PlaceHistoryModel>());
			SongMgmtAppModel model = ServiceLocator.Get.GetService<SongMgmtAppModel>();
			Assert.NotNull(model.gameObject);
			Assert.Same(model, ServiceLocator.Get.GetService<SongMgmtAppModel>());
		}
		finally
		{
			Object.Destroy(loader);
		}
	}
}
