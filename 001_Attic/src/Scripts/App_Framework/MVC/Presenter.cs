/// <summary>
/// Drives a view from a model: Reset, then Bind to the
/// model's events, Go to show it, Unbind when done.
/// </summary>
public interface Presenter
{
	void Reset();

	void Bind();

	void Go();

	void Unbind();
}
