/// <summary>
/// What a presenter drives on screen.
/// </summary>
public interface View
{
	void Release();
}
