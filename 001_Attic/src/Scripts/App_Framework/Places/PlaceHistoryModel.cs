using System.Collections.Generic;

/// <summary>
/// The places the user went through, oldest first,
/// for the back buttons.
/// </summary>
public interface PlaceHistoryModel
{
	IEnumerable<Place> History { get; }

	void PushPlace(Place place);

	/// <summary>
	/// Removes and returns the latest place, null when there is none.
	/// </summary>
	Place PopPlace();

	void ClearHistory();
}
