/// <summary>
/// The model of a scene presenter: the scene's set of screens.
/// </summary>
public interface ScreenSetModel
{
}
