public class CyneVikHairType : CyneVikComponentId
{
	public CyneVikHairType(string componentId) : base(componentId)
	{
	}

	public CyneVikHairType(string componentId, string displayName) : base(componentId, displayName)
	{
	}
}
