/// <summary>
/// Marks the model of a presenter.
/// </summary>
public interface Model
{
}
