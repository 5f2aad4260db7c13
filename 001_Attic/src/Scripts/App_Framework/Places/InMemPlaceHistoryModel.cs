using System.Collections.Generic;

public class InMemPlaceHistoryModel : PlaceHistoryModel
{
	List<Place> m_history = new List<Place>();

	public IEnumerable<Place> History
	{
		get{
			return m_history;
		}
	}

	public void PushPlace(Place place)
	{
		m_history.Add(place);
	}

	public Place PopPlace()
	{
		if(m_history.Count == 0){
			return null;
		}
		Place place = m_history[m_history.Count - 1];
		m_history.RemoveAt(m_history.Count - 1);
		return place;
	}

	public void ClearHistory()
	{
		m_history.Clear();
	}
}
