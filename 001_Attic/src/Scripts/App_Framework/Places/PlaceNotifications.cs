public enum PlaceNotifications
{
	PLACE_LOADED
}
