using System.Collections.Generic;

public partial class DLServiceLoader
{
	/// <summary>
	/// Registers the avatar model and its item DAO. Items come from
	/// Resources when built into the app (the default outfits), else from
	/// the file cache, else from the server (DLAvatarItemDAO over a
	/// TTFSAndResourceAvatarItemDAO); the avatar model and the closet reach
	/// that DAO as the TTFSAvatarItemDAO service.
	/// </summary>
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

		// Dance Legends' skin, head and hair lists are not in its code: one option of
		// each keeps a config valid (the model falls back to the first option of each).
		CyneVikSkinType skin = new CyneVikSkinType("default", "Default");
		CyneVikHeadType head = new CyneVikHeadType("default", "Default");
		CyneVikHairType hair = new CyneVikHairType("default", "Default");
		CyneVikHairColorType hairColor = new CyneVikHairColorType("default", "Default");

		new TTMonoAvatarModelServiceRegistration<CyneVikModel, TTMonoAvatarModel>()
			.SetConfiguration(new TTMonoAvatarModelConfigurationBuilder()
				.SetItemDAO(new DLAvatarServiceProxyItemDAO())
				.SetBodies(new CyneVikBodyType[]{ DLAvatarBodyTypes.MALE, DLAvatarBodyTypes.FEMALE })
				.SetSkins(new CyneVikSkinType[]{ skin })
				.SetHeads(new CyneVikHeadType[]{ head })
				.SetHairs(new CyneVikHairType[]{ hair })
				.SetHairColors(new CyneVikHairColorType[]{ hairColor })
				.AddBodyHeadMappings(DLAvatarBodyTypes.MALE, new CyneVikHeadType[]{ head })
				.AddBodyHeadMappings(DLAvatarBodyTypes.FEMALE, new CyneVikHeadType[]{ head })
				.AddHeadHairMappings(head, new CyneVikHairType[]{ hair })
				.SetBodyDefaultOutfitMappings(new CyneVikBodyOutfitMapping[]{
					new CyneVikPocoBodyOutfitMapping(DLAvatarBodyTypes.MALE, maleOutfit),
					new CyneVikPocoBodyOutfitMapping(DLAvatarBodyTypes.FEMALE, femaleOutfit)})
				.Config)
			.SetServiceRegistration(this);
	}
}
