public class MainAppModel : Model
{
	bool m_hasIntroPlayed = false;

	public bool HasIntroPlayed
	{
		get{
			return m_hasIntroPlayed;
		}
		set{
			m_hasIntroPlayed = value;
		}
	}
}
