/// <summary>
/// A model with no data of its own.
/// </summary>
public class DefaultModel : Model
{
}
