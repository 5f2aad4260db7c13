public interface CyneVikConfig : JsonWriteable {
	CyneVikBodyType BodyType { get; set; }

	CyneVikSkinType SkinTone { get; set; }

	CyneVikHeadType HeadType { get; set; }

	CyneVikHairType HairType { get; set; }

	CyneVikHairColorType HairColor { get; set; }

	int[] ItemIds { get; set; }
}
