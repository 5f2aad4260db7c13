/// <summary>
/// Something that can be taken off screen for good.
/// </summary>
public interface Activatable
{
	void Delete();
}
