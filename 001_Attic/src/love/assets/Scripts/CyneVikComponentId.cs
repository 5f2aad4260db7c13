public class CyneVikComponentId
{
	string m_componentId;
	string m_displayName;

	public CyneVikComponentId(string componentId) : this(componentId, componentId)
	{
	}

	public CyneVikComponentId(string componentId, string displayName)
	{
		m_componentId = componentId;
		m_displayName = displayName;
	}

	public string ComponentId
	{
		get{
			return m_componentId;
		}
	}

	public string DisplayName
	{
		get{
			return m_displayName;
		}
	}

	public override bool Equals(object obj)
	{
		CyneVikComponentId other = obj as CyneVikComponentId;
		return other != null && other.GetType() == GetType() && other.m_componentId == m_componentId;
	}

	public override int GetHashCode()
	{
		return m_componentId == null ? 0 : m_componentId.GetHashCode();
	}

	public override string ToString()
	{
		return m_componentId;
	}
}
