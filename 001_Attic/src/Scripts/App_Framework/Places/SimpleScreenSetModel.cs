/// <summary>
/// A screen set model with no data of its own.
/// </summary>
public class SimpleScreenSetModel : ScreenSetModel
{
}
