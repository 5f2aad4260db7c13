public class CyneVikItemType : CyneVikComponentId
{
	public CyneVikItemType(string componentId) : base(componentId)
	{
	}

	public CyneVikItemType(string componentId, string displayName) : base(componentId, displayName)
	{
	}
}
