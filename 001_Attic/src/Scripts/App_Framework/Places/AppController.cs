using System;

/// <summary>
/// The application: where the user is, and the place
/// navigation across scenes. ApplicationUnpause is raised
/// when the app comes back from the background.
/// </summary>
public interface AppController : PlaceController
{
	Place CurrentPlace { get; }

	event EventHandler ApplicationUnpause;
}
