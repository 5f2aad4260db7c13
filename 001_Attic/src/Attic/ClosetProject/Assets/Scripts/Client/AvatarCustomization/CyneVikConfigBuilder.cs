/// <summary>
/// Holds one CyneVikPocoConfig and sets its fields through chained setters that each return the
/// builder. Config returns that same live object, not a copy, so later setter calls still change
/// it. SetItems with null stores an empty array, because the config's ItemIds setter replaces null.
/// </summary>
public class CyneVikConfigBuilder {
	
	private CyneVikPocoConfig m_config = new CyneVikPocoConfig();
	
	public CyneVikConfigBuilder() {
		
	}
	
	public CyneVikConfig Config {
		get {
			return m_config;
		}
	}
	
	public CyneVikConfigBuilder SetBody(CyneVikBodyType v) {
		Config.BodyType = v;
		return this;
	}
	
	public CyneVikConfigBuilder SetSkin(CyneVikSkinType v) {
		Config.SkinTone = v;
		return this;
	}

	public CyneVikConfigBuilder SetHead(CyneVikHeadType v) {
		Config.HeadType = v;
		return this;
	}
	
	public CyneVikConfigBuilder SetHair(CyneVikHairType v) {
		Config.HairType = v;
		return this;
	}

	public CyneVikConfigBuilder SetHairColor(CyneVikHairColorType v) {
		Config.HairColor = v;
		return this;
	}
	
	public CyneVikConfigBuilder SetItems(int[] v) {
		Config.ItemIds = v;
		return this;
	}
}
