using System.Collections.Generic;

public partial class DLServiceLoader
{
	void RegisterAvatarModel()
	{
		// The default outfits: the free items DLAvatarClosetModel lists as owned for each body.
		Dictionary<CyneVikItemType, int> maleOutfit = new Dictionary<CyneVikItemType, int>();
		maleOutfit[DLAvatarItemTypes.BOTTOM] = 1;
		maleOutfit[DLAvatarItemTypes.TOP] = 2;
		maleOutfit[DLAvatarItemTypes.FOOTWEAR] = 3;
		Dictionary<CyneVikItemType, int> femaleOutfit = new Dictionary<CyneVikItemType, int>();
		femaleOutfit[DLAvatarItemTypes.BOTTOM] = 4;
		femaleOutfit[DLAvatarItemTypes.TOP] = 5;
		femaleOutfit[DLAvatarItemTypes.FOOTWEAR] = 6;

		TTFSAndResourceAvatarItemDAO baseItemDAO = new TTFSAndResourceAvatarItemDAO(new int[]{ 1, 2, 3, 4, 5, 6 }, this);
		new DLAvatarItemDAOServiceRegistration(baseItemDAO)
			.SetServiceRegistration(this);
		new ProxyServiceRegistration<TTFSAvatarItemDAO, CyneVikItemDAO>()
			.SetServiceRegistration(this);

		// Dance Legends' skin, head and hair lists are not in its code: these follow the attic's
		// customization test (TTTestAvatarCustomization): five skin tones, three heads for each body,
		// three hairs for each head, four hair colours.
		CyneVikSkinType[] skins = new CyneVikSkinType[]{
			new CyneVikSkinType("lightest", "Lightest"), new CyneVikSkinType("lighter", "Lighter"),
			new CyneVikSkinType("medium", "Medium"), new CyneVikSkinType("darker", "Darker"),
			new CyneVikSkinType("darkest", "Darkest")};
		CyneVikHeadType[] maleHeads = new CyneVikHeadType[]{
			new CyneVikHeadType("maleheada", "Square Jaw"), new CyneVikHeadType("maleheadb", "Round Face"),
			new CyneVikHeadType("maleheadc", "Goatee")};
		CyneVikHeadType[] femaleHeads = new CyneVikHeadType[]{
			new CyneVikHeadType("femaleheada", "Heart Face"), new CyneVikHeadType("femaleheadb", "Oval Face"),
			new CyneVikHeadType("femaleheadc", "Freckles")};
		CyneVikHairType[] maleHairs = new CyneVikHairType[]{
			new CyneVikHairType("malehaira", "Buzz Cut"), new CyneVikHairType("malehairb", "Spiky"),
			new CyneVikHairType("malehairc", "Dreadlocks")};
		CyneVikHairType[] femaleHairs = new CyneVikHairType[]{
			new CyneVikHairType("femalehaira", "Ponytail"), new CyneVikHairType("femalehairb", "Bob"),
			new CyneVikHairType("femalehairc", "Long Curls")};
		CyneVikHairColorType[] hairColors = new CyneVikHairColorType[]{
			new CyneVikHairColorType("blond", "Blond"), new CyneVikHairColorType("red", "Red"),
			new CyneVikHairColorType("brown", "Brown"), new CyneVikHairColorType("black", "Black")};

		TTMonoAvatarModelConfigurationBuilder builder = new TTMonoAvatarModelConfigurationBuilder()
			.SetItemDAO(new DLAvatarServiceProxyItemDAO())
			.SetBodies(new CyneVikBodyType[]{ DLAvatarBodyTypes.MALE, DLAvatarBodyTypes.FEMALE })
			.SetSkins(skins)
			.SetHeads(TTCollectionUtils.Combine(maleHeads, femaleHeads))
			.SetHairs(TTCollectionUtils.Combine(maleHairs, femaleHairs))
			.SetHairColors(hairColors)
			.AddBodyHeadMappings(DLAvatarBodyTypes.MALE, maleHeads)
			.AddBodyHeadMappings(DLAvatarBodyTypes.FEMALE, femaleHeads);
		foreach (CyneVikHeadType head in maleHeads)
		{
			builder.AddHeadHairMappings(head, maleHairs);
		}
		foreach (CyneVikHeadType head in femaleHeads)
		{
			builder.AddHeadHairMappings(head, femaleHairs);
		}

		new TTMonoAvatarModelServiceRegistration<CyneVikModel, TTMonoAvatarModel>()
			.SetConfiguration(builder
				.SetBodyDefaultOutfitMappings(new CyneVikBodyOutfitMapping[]{
					new CyneVikPocoBodyOutfitMapping(DLAvatarBodyTypes.MALE, maleOutfit),
					new CyneVikPocoBodyOutfitMapping(DLAvatarBodyTypes.FEMALE, femaleOutfit)})
				.Config)
			.SetServiceRegistration(this);
	}
}
