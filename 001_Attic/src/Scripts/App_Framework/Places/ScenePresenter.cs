using UnityEngine;
using System.Collections;

public abstract class ScenePresenter<ModelType, ViewType> : MBGenericViewComponentPresenter<ModelType, ViewType>, PlaceController
	where ModelType : class, ScreenSetModel
	where ViewType : class, View
{
	protected bool m_presentersReady = false;
	protected PlacePresenter m_activePresenter;
	MBPlacePresenterRegistry m_presenterRegistry;

	public abstract string Id { get; }

	protected abstract Place DefaultPlace { get; }

	void Start()
	{
		ServiceLocator.Get.GetService<MainAppPresenter>().SetScenePresenter(this);
	}

	public override void Go()
	{
		GoToPlace(DefaultPlace);
	}

	public override void Unbind()
	{
		if(m_activePresenter != null){
			((Presenter)m_activePresenter).Unbind();
			m_activePresenter = null;
		}
		m_presentersReady = false;
	}

	public virtual bool GoToPlace(Place place)
	{
		if(m_presentersReady){
			ChangePlace(place, true);
		}
		else{
			Reset();
			Bind();
			StartCoroutine(GoWhenSceneReady(place));
		}
		return m_presentersReady;
	}

	IEnumerator GoWhenSceneReady(Place place)
	{
		yield return StartCoroutine(DoSceneInit());
		m_presentersReady = true;
		GoWithPresentersTo(place);
	}

	protected virtual IEnumerator DoSceneInit()
	{
		yield break;
	}

	protected virtual void GoWithPresentersTo(Place place)
	{
		ChangePlace(place, true);
	}

	protected void ChangePlace(Place place, bool addToHistory)
	{
		if(m_activePresenter != null){
			if(addToHistory){
				ServiceLocator.Get.GetService<PlaceHistoryModel>().PushPlace(m_activePresenter.Place);
			}
			((Presenter)m_activePresenter).Unbind();
		}
		m_activePresenter = GetPresenterForPlace(place);
		ServiceLocator.Get.GetService<MainAppPresenter>().CurrentPlace = place;
		Presenter presenter = (Presenter)m_activePresenter;
		presenter.Reset();
		presenter.Bind();
		presenter.Go();
	}

	protected PlacePresenter GetPresenterForPlace(Place place)
	{
		if(m_presenterRegistry == null){
			m_presenterRegistry = (MBPlacePresenterRegistry)FindObjectOfType(typeof(MBPlacePresenterRegistry));
		}
		return m_presenterRegistry.GetPresenterForPlace<PlacePresenter>(place);
	}
}
