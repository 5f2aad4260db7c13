using UnityEngine;
using System;

public abstract class MainAppPresenter : MonoBehaviour, AppController
{
	public const int NO_SCENE = -1;

	Place m_currentPlace;
	PlaceController m_scenePresenter;
	bool m_activeBackButton = true;
	bool m_activeBackButtonForTransition = true;

	public event EventHandler ApplicationUnpause;

	public Place CurrentPlace
	{
		get{
			return m_currentPlace;
		}
		set{
			m_currentPlace = value;
		}
	}

	public bool ActiveBackButton
	{
		get{
			return m_activeBackButton;
		}
		set{
			m_activeBackButton = value;
		}
	}

	public bool ActiveBackButtonForTransition
	{
		get{
			return m_activeBackButtonForTransition;
		}
		set{
			m_activeBackButtonForTransition = value;
		}
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		gameObject.AddComponent<GenericMBServiceRegistration<MainAppPresenter>>().RegisterService(ServiceLocator.Get);
		NotificationBus.Get.RegisterListener<GamePlayNotifications>(GamePlayNotifications.SONG_COMPLETE, OnSongComplete);
	}

	void OnSongComplete(Notification n)
	{
		GoToPlace(SongResultsScreen.PLACE);
	}

	void Start()
	{
		Go();
	}

	void OnApplicationPause(bool paused)
	{
		if(!paused && ApplicationUnpause != null){
			ApplicationUnpause(this, EventArgs.Empty);
		}
	}

	public virtual void Go()
	{
		GoStartServices();
		GoToPlace(MainMenuScreen.PLACE);
	}

	protected virtual void GoStartServices()
	{
		foreach(ServiceLoader loader in FindObjectsOfType(typeof(ServiceLoader))){
			loader.LoadServices();
		}
		ServiceLocator.Get.GetService<AdManager>().StartService();
	}

	protected abstract int SceneForPlace(Place place);

	public bool GoToPlace(Place place)
	{
		if(ServiceLocator.Get.GetService<AdManager>().InterceptsPlace(place)){
			return false;
		}
		m_currentPlace = place;
		int scene = SceneForPlace(place);
		if(scene != NO_SCENE && scene != Application.loadedLevel){
			if(m_scenePresenter != null){
				((Presenter)m_scenePresenter).Unbind();
				m_scenePresenter = null;
			}
			Application.LoadLevel(scene);
			return false;
		}
		if(m_scenePresenter == null){
			// the scene is still loading: its presenter goes to CurrentPlace when it signs in
			return false;
		}
		return m_scenePresenter.GoToPlace(place);
	}

	public void SetScenePresenter(PlaceController scenePresenter)
	{
		m_scenePresenter = scenePresenter;
		scenePresenter.GoToPlace(m_currentPlace);
	}

	public void LaunchSongSelection()
	{
		GoToPlace(SongSelectionScreen.PLACE);
	}
}
