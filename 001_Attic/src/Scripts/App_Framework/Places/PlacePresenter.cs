namespace TicToc
{
	public interface PlacePresenter
	{
		Place Place { get; }
	}
}
