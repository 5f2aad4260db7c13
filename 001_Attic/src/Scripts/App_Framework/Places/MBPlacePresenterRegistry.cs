using UnityEngine;
using System.Collections.Generic;

public class MBPlacePresenterRegistry : MonoBehaviour, PlacePresenterRegistry
{
	List<PlacePresenter> m_presenters = new List<PlacePresenter>();

	public void RegisterPresenter(PlacePresenter presenter)
	{
		m_presenters.Add(presenter);
	}

	public T GetPresenterForPlace<T>(Place place) where T : class
	{
		foreach(PlacePresenter presenter in m_presenters){
			if(presenter.Place == place){
				return presenter as T;
			}
		}
		return null;
	}
}
