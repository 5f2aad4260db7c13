/// <summary>
/// How the avatar looks: body, skin tone, head, hair, hair color and the
/// ids of the items it wears. Saved as JSON.
/// </summary>
public interface CyneVikConfig : JsonWriteable {
	CyneVikBodyType BodyType { get; set; }

	CyneVikSkinType SkinTone { get; set; }

	CyneVikHeadType HeadType { get; set; }

	CyneVikHairType HairType { get; set; }

	CyneVikHairColorType HairColor { get; set; }

	int[] ItemIds { get; set; }
}
