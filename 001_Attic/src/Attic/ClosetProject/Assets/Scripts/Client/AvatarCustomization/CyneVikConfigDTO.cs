/*
 * Flattens an avatar config into plain strings and an int array for JSON. The config constructor
 * stores each component's ComponentId string, and WriteJson writes the fields as one object.
 * CyneVikPocoConfig uses this type both to write its JSON and to rebuild itself from parsed JSON.
 */
using System;
using LitJson;

public class CyneVikConfigDTO : JsonWriteable {

	#region CyneVikConfigDTO

	public CyneVikConfigDTO() {
	}

	/// <summary>
	/// A null component stays a null string. A null ItemIds list becomes an empty array, so the
	/// DTO's list is never null after this constructor.
	/// </summary>
	public CyneVikConfigDTO(CyneVikConfig cfg) {
		BodyType = TypeNameOrNull(cfg.BodyType);
		HeadType = TypeNameOrNull(cfg.HeadType);
		SkinTone = TypeNameOrNull(cfg.SkinTone);
		HairType = TypeNameOrNull(cfg.HairType);
		HairColor = TypeNameOrNull(cfg.HairColor);
		ItemIds = cfg.ItemIds != null ? cfg.ItemIds : new int[]{};
	}
	
	/// <summary>
	/// ItemIds is always written as an array, even when ItemIds is null, so a config with no items
	/// produces "ItemIds":[] rather than leaving the property out.
	/// </summary>
	public void WriteJson(JsonWriter w) {
		w.WriteObjectStart();
		JsonUtil.WriteProp("BodyType", BodyType, w);
		JsonUtil.WriteProp("SkinTone", SkinTone, w);
		JsonUtil.WriteProp("HeadType", HeadType, w);
		JsonUtil.WriteProp("HairType", HairType, w);
		JsonUtil.WriteProp("HairColor", HairColor, w);
		
		// Write ItemIds - property may be null or empty
		w.WritePropertyName("ItemIds");
		w.WriteArrayStart();
		if (ItemIds != null && ItemIds.Length > 0) {
			foreach (int item in ItemIds) {
				w.Write(item);
			}
		}
		w.WriteArrayEnd();

		w.WriteObjectEnd();
	}

	/// <summary>
	/// Returns the ComponentId of any component type, or null when the component is unset.
	/// </summary>
	private string TypeNameOrNull(CyneVikComponentId type) {
		return type != null ? type.ComponentId : null;
	}
	
	#endregion
	
	#region Object overrides
	
	public override string ToString() {
		return string.Format("[CyneVikConfigDTO: BodyType={0}, SkinType={1}, HeadType={2}, HairType={3}, HairColor={4}, ItemIds={5}]", BodyType, SkinTone, HeadType, HairType, HairColor, ItemIds);
	}

	#endregion
	
	#region Props
	
	public string BodyType { get; set; }
	public string SkinTone { get; set; }
	public string HeadType { get; set; }
	public string HairType { get; set; }
	public string HairColor { get; set; }
	public int[] ItemIds { get; set; }
	
	#endregion
}
