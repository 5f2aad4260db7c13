using System.Collections.Generic;

public interface PlaceHistoryModel
{
	IEnumerable<Place> History { get; }

	void PushPlace(Place place);

	Place PopPlace();

	void ClearHistory();
}
