/*
 * Mutable avatar configuration holding the component types and a list of item ids. It can be built
 * empty, copied from another config, or rebuilt from a DTO parsed from JSON. Writing goes through
 * the same DTO, so JSON read and written shares one field layout.
 */
using System;
using LitJson;

public class CyneVikPocoConfig : CyneVikConfig, JsonWriteable
{
	#region CyneVikPocoConfig

	public CyneVikPocoConfig()
	{

	}

	/// <summary>
	/// Copies only non-null components, so unset fields stay null. The component objects and the
	/// ItemIds array are shared with the source by reference.
	/// </summary>
	public CyneVikPocoConfig(CyneVikConfig c)
	{
		if (c.BodyType != null) BodyType = c.BodyType;
		if (c.SkinTone != null) SkinTone = c.SkinTone;
		if (c.HeadType != null) HeadType = c.HeadType;
		if (c.HairType != null) HairType = c.HairType;
		if (c.HairColor != null) HairColor = c.HairColor;

		ItemIds = c.ItemIds;
	}

	/// <summary>
	/// Each non-null id string is wrapped in its typed component and null strings stay null. A null
	/// ItemIds is turned into an empty array by the setter.
	/// </summary>
	public CyneVikPocoConfig(CyneVikConfigDTO dto)
	{
		if (dto.BodyType != null) BodyType = new CyneVikBodyType(dto.BodyType);
		if (dto.SkinTone != null) SkinTone = new CyneVikSkinType(dto.SkinTone);
		if (dto.HeadType != null) HeadType = new CyneVikHeadType(dto.HeadType);
		if (dto.HairType != null) HairType = new CyneVikHairType(dto.HairType);
		if (dto.HairColor != null) HairColor = new CyneVikHairColorType(dto.HairColor);

		ItemIds = dto.ItemIds;
	}

	
	#endregion

	#region CyneVikConfig

	public CyneVikBodyType BodyType { get; set; }

	public CyneVikSkinType SkinTone { get; set; }

	public CyneVikHeadType HeadType { get; set; }

	public CyneVikHairType HairType { get; set; }

	public CyneVikHairColorType HairColor { get; set; }


	/// <summary>
	/// Never null: it starts empty and the setter replaces null with an empty array.
	/// </summary>
	private int[] m_itemIds = new int[]{};
	public int[] ItemIds { 
		get {
			return m_itemIds;
		}

		set {
			m_itemIds = value != null ? value : new int[]{};
		}
	}

	#endregion
	
	#region JsonSerializable
	/// <summary>
	/// LitJson maps the JSON onto the DTO's public properties, and the DTO constructor then
	/// rebuilds the typed components.
	/// </summary>
	public static CyneVikConfig FromJson(string json) {
		CyneVikConfigDTO dto = JsonMapper.ToObject<CyneVikConfigDTO>(json);
		return new CyneVikPocoConfig(dto);
	}
	
	public void WriteJson(JsonWriter w) {
		new CyneVikConfigDTO(this).WriteJson(w);
	}
	
	#endregion
	
	#region Object overrides

	public override string ToString() {
		return string.Format("[AvatarConfig: BodyType={0}, SkinType={1}, HeadType={2}, HairType={3}, HairColor={4}, ItemIds={5}]", BodyType, SkinTone, HeadType, HairType, HairColor, ItemIds);
	}
	#endregion
}
