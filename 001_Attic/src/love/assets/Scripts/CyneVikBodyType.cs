public class CyneVikBodyType : CyneVikComponentId
{
	public CyneVikBodyType(string componentId) : base(componentId)
	{
	}

	public CyneVikBodyType(string componentId, string displayName) : base(componentId, displayName)
	{
	}
}
