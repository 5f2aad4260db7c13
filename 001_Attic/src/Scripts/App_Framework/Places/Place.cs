/// <summary>
/// A place the user can go to in the app: each is a
/// singleton named after its screen.
/// </summary>
public class Place
{
	string m_name;

	protected Place(string name)
	{
		m_name = name;
	}

	public string Name
	{
		get{
			return m_name;
		}
	}

	public override string ToString()
	{
		return m_name;
	}
}
