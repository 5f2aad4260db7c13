namespace TicToc
{
	public interface View
	{
		void Release();
	}
}
