namespace TicToc
{
	public interface Presenter
	{
		void Reset();

		void Bind();

		void Go();

		void Unbind();
	}
}
