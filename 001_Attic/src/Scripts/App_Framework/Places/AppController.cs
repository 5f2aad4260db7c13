using System;

public interface AppController : PlaceController
{
	Place CurrentPlace { get; }

	event EventHandler ApplicationUnpause;
}
