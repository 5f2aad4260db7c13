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
