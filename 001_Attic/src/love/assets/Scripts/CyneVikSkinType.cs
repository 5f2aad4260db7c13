public class CyneVikSkinType : CyneVikComponentId
{
	public CyneVikSkinType(string componentId) : base(componentId)
	{
	}

	public CyneVikSkinType(string componentId, string displayName) : base(componentId, displayName)
	{
	}
}
