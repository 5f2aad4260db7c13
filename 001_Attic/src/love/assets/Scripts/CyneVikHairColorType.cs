public class CyneVikHairColorType : CyneVikComponentId
{
	public CyneVikHairColorType(string componentId) : base(componentId)
	{
	}

	public CyneVikHairColorType(string componentId, string displayName) : base(componentId, displayName)
	{
	}
}
