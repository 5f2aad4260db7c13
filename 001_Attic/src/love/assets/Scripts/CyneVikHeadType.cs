public class CyneVikHeadType : CyneVikComponentId
{
	public CyneVikHeadType(string componentId) : base(componentId)
	{
	}

	public CyneVikHeadType(string componentId, string displayName) : base(componentId, displayName)
	{
	}
}
