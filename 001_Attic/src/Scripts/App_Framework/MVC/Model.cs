namespace TicToc
{
	public interface Model
	{
	}
}
