public interface CyneVikClosetItemView : View
{
	TTUITexture Thumbnail { get; }

	TTUIClickable WearButton { get; }
}
