/// <summary>
/// An avatar item type: what part of the outfit an item is.
/// </summary>
public class CyneVikItemType : CyneVikComponentId
{
	public CyneVikItemType(string componentId) : base(componentId)
	{
	}

	public CyneVikItemType(string componentId, string displayName) : base(componentId, displayName)
	{
	}
}
