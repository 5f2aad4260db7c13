/*
 * Four static readonly item-type constants, one per clothing slot, each built from a short
 * lowercase key and a capitalized label.
 */
using Tutorial;


public class DLAvatarItemTypes
{
	public static readonly CyneVikItemType HEADWEAR = new CyneVikItemType("hat", "Headwear");
	public static readonly CyneVikItemType TOP = new CyneVikItemType("top", "Top");
	public static readonly CyneVikItemType BOTTOM = new CyneVikItemType("bottom", "Bottom");
	public static readonly CyneVikItemType FOOTWEAR = new CyneVikItemType("footwear", "Footwear");
}
