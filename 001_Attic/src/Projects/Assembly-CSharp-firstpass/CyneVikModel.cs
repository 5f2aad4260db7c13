using System.Collections.Generic;

public interface CyneVikModel : LoadableModel
{
	event CyneVikConfigUpdatedEventHandler ConfigUpdated;

	CyneVikConfig Config { get; set; }

	CyneVikItem[] Outfit { get; }

	CyneVikItem GetOutfitItem(CyneVikItemType itemType);

	void WearItem(int itemId);

	void RemoveOutfitItem(CyneVikItemType itemType);

	void RemoveOutfitItems(IEnumerable<CyneVikItemType> itemTypes);

	CyneVikAnimModel AnimModel { get; }

	void PlayAnim(string clipName, float speed = 1f, float fadeLength = 0.4f);

	void PauseAnimation();

	void ResumeAnimation();

	CyneVikBodyType[] BodyOptions { get; }

	int CurrentBodyOptionIndex { get; }

	void SetBodyOption(int index);

	CyneVikSkinType[] SkinOptions { get; }

	int CurrentSkinOptionIndex { get; }

	void SetSkinOption(int index);

	CyneVikHeadType[] CurBodyHeadOptions { get; }

	int CurrentHeadOptionIndex { get; }

	void SetHeadOption(int index);

	CyneVikHairType[] CurHeadHairOptions { get; }

	int CurrentHairOptionIndex { get; }

	void SetHairOption(int index);

	CyneVikHairColorType[] HairColorOptions { get; }

	int CurrentHairColorOptionIndex { get; }

	void SetHairColorOption(int index);
}
