/*
 * Keeps an avatar's appearance settings (body, skin, head, hair, hair colour and worn item ids) in
 * step with the outfit items actually loaded for it. Every change goes through the Config setter,
 * which coerces the choices to allowed options and starts LoadOutfitAndSetConfig as a coroutine.
 * That pass loads missing items, drops unwanted ones, fills empty slots from the body's default
 * outfit, saves the result as JSON in PlayerPrefs and raises ConfigUpdated. A lock flag makes any
 * Config assignment that arrives while a pass is running do nothing. Lookup tables from the
 * configuration object are built on first use and cached, and DoLoadCoroutine reads the saved or
 * default settings before the first pass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using P31RestKit;
using UnityEngine;

public class TTMonoAvatarModel : AbstractCoLoadableModel, CyneVikModel
{
	/// <summary>
	/// PlayerPrefs key under which SaveConfig writes the settings JSON and LoadAvatarConfig reads
	/// it back.
	/// </summary>
	public static readonly string AVATAR_CONFIG_PLAYER_PREF = "cyneVikConfig";
	/// <summary>
	/// Set by the Config setter when it starts a pass and cleared at the end of
	/// LoadOutfitAndSetConfig or by DoUnload; while it is true, Config assignments are dropped
	/// rather than queued.
	/// </summary>
	private bool m_configLocked;
	/// <summary>
	/// Settings applied by the last finished pass; null before loading and after DoUnload, in which
	/// case the Config getter returns null.
	/// </summary>
	private CyneVikConfig m_avatarConfig;
	private TTMonoAvatarModelConfiguration m_config = new TTMonoAvatarModelConfiguration();
	private string m_avatarAssetsBasePath;
	/// <summary>
	/// Loaded items, at most one per item type; AddItemToOutfit destroys the previous item of a
	/// type before storing a new one.
	/// </summary>
	private Dictionary<CyneVikItemType, CyneVikItem> m_outfitItemsByType = new Dictionary<CyneVikItemType, CyneVikItem>();
	private Dictionary<CyneVikItemType, CyneVikPartId> m_partIdByItemType;
	private Dictionary<CyneVikBoneId, string> m_pathByBoneId;
	/// <summary>
	/// Item ids that failed or loaded as null during the latest pass; LoadOutfitAndSetConfig
	/// empties it at the start of each pass and ConfigUpdated carries it to listeners.
	/// </summary>
	private int[] m_failedToLoadItems = new int[0];
	private bool m_eyesOpen = true;
	private CyneVikAnimModel m_animModel = new CyneVikAnimModel();
	public event EventHandler ConfigUpdating;
	public event CyneVikConfigUpdatedEventHandler ConfigUpdated;
	public event EventHandler EyesOpenUpdated;
	public int[] FailedToLoadItems {
		get {
			return m_failedToLoadItems;
		}
	}
	public void ConfigureWith(TTMonoAvatarModelConfiguration config)
	{
		this.m_config = config;
	}
	public TTMonoAvatarModelConfiguration GetConfiguration()
	{
		return this.m_config;
	}
	public bool IsWearingItem(int itemId)
	{
		// Config is null until a load has finished, so this needs loaded settings.
		return TTCollectionUtils.Contains(itemId, this.Config.ItemIds);
	}
	public void WearItem(int itemId)
	{
		// Config returns a copy, so the change only takes effect when assigned back, which starts
		// an asynchronous pass; if a pass is already running the assignment is ignored.
		CyneVikConfig config = this.Config;
		if (!TTCollectionUtils.Contains(itemId, config.ItemIds))
		{
			config.ItemIds = TTCollectionUtils.Add(config.ItemIds, new int[]
			{
				itemId
			});
			this.Config = config;
		}
	}

	public string AvatarAssetsBasePath {
		get {
			if (m_avatarAssetsBasePath == null) {
				m_avatarAssetsBasePath = Application.persistentDataPath + "/Avatars";
			}
			return m_avatarAssetsBasePath;
		}
		set {
			m_avatarAssetsBasePath = value;
		}
	}
	
	public bool EyesOpen {
		get {
			return this.m_eyesOpen;
		}
		set {
			this.m_eyesOpen = value;
			if (this.EyesOpenUpdated != null)
			{
				this.EyesOpenUpdated(this, EventArgs.Empty);
			}
		}
	}
	public string AvatarResourceBasePath
	{
		get
		{
			return this.m_config.ResourceBasePath;
		}
	}
	private string AvatarBodyResourcePath
	{
		get
		{
			return this.AvatarResourceBasePath + "/Bodies";
		}
	}
	private Dictionary<CyneVikBodyType, List<CyneVikHeadType>> HeadsByBody
	{
		get
		{
			// Built once from BodyHeadMappings, skipping null entries; several mappings for one
			// body collect into one list in array order, e.g. (B,H1),(B,H2) gives B→[H1,H2].
			if (this.m_headsByBody == null)
			{
				Dictionary<CyneVikBodyType, List<CyneVikHeadType>> dictionary = new Dictionary<CyneVikBodyType, List<CyneVikHeadType>>();
				CyneVikBodyHeadMapping[] bodyHeadMappings = this.m_config.BodyHeadMappings;
				if (bodyHeadMappings != null)
				{
					for (int i = 0; i < bodyHeadMappings.Length; i++)
					{
						CyneVikBodyHeadMapping cyneVikBodyHeadMapping = bodyHeadMappings[i];
						if (cyneVikBodyHeadMapping != null)
						{
							List<CyneVikHeadType> list = null;
							if (!dictionary.TryGetValue(cyneVikBodyHeadMapping.BodyType, out list))
							{
								list = new List<CyneVikHeadType>();
								dictionary[cyneVikBodyHeadMapping.BodyType] = list;
							}
							list.Add(cyneVikBodyHeadMapping.HeadType);
						}
					}
				}
				this.m_headsByBody = dictionary;
			}
			return this.m_headsByBody;
		}
	}
	private Dictionary<CyneVikHeadType, List<CyneVikHairType>> HairsByHeadType
	{
		get
		{
			// Same lazy build as HeadsByBody, grouping HeadHairMappings by head type.
			if (this.m_hairsByHead == null)
			{
				Dictionary<CyneVikHeadType, List<CyneVikHairType>> dictionary = new Dictionary<CyneVikHeadType, List<CyneVikHairType>>();
				CyneVikHeadHairMapping[] headHairMappings = this.m_config.HeadHairMappings;
				if (headHairMappings != null)
				{
					for (int i = 0; i < headHairMappings.Length; i++)
					{
						CyneVikHeadHairMapping cyneVikHeadHairMapping = headHairMappings[i];
						if (cyneVikHeadHairMapping != null)
						{
							List<CyneVikHairType> list = null;
							if (!dictionary.TryGetValue(cyneVikHeadHairMapping.HeadType, out list))
							{
								list = new List<CyneVikHairType>();
								dictionary[cyneVikHeadHairMapping.HeadType] = list;
							}
							list.Add(cyneVikHeadHairMapping.HairType);
						}
					}
				}
				this.m_hairsByHead = dictionary;
			}
			return this.m_hairsByHead;
		}
	}
	
	public CyneVikItem[] Outfit {
		get {
			// Items come out in the dictionary's enumeration order, and the array is a new copy
			// each call.
			List<CyneVikItem> list = new List<CyneVikItem>(m_outfitItemsByType.Values);
			return list.ToArray();
		}
	}

	public CyneVikConfig Config {
		get {
			if (m_avatarConfig == null) {
				return null;
			}
			// A fresh copy each time, so callers can edit it freely; nothing changes until it is
			// assigned back to this property.
			return new CyneVikPocoConfig(this.m_avatarConfig);
		}
		set {
			bool lockedHere = false;
			// The lock only guards the test-and-set of the flag; the event and the coroutine start
			// run outside it.
			lock (this) {
				if (!this.m_configLocked) {
					this.m_configLocked = true;
					lockedHere = true;
				}
			}
			if (lockedHere) {
				if (this.ConfigUpdating != null) {
					this.ConfigUpdating(this, EventArgs.Empty);
				}
				// Coerces body, skin, hair colour, head and hair to allowed options before the
				// pass runs on a copy.
				CyneVikConfig config = this.MakeBodyValid(value);
				base.StartCoroutine(this.LoadOutfitAndSetConfig(config, true));
			}
		}
	}	
	private bool IncludesItem(IEnumerable<CyneVikItem> items, int itemId)
	{
		foreach (CyneVikItem current in items)
		{
			if (current.ItemId == itemId)
			{
				return true;
			}
		}
		return false;
	}
	private IEnumerator LoadOutfitAndSetConfig(CyneVikConfig c, bool dispatchConfigUpdated)
	{
		lock(this)
		{
			// Failures are tracked per pass, so earlier failures are forgotten here.
			this.m_failedToLoadItems = new int[0];
			// First step: load each configured id whose item is not yet worn, waiting for each
			// load to finish before the next.
			foreach (int current in c.ItemIds)
			{
				if (!this.IncludesItem(this.m_outfitItemsByType.Values, current))
				{
					yield return base.StartCoroutine(this.AddItemToOutfit(current, this.m_outfitItemsByType));
				}
			}
			// Second step: drop worn items not in the config unless they are this body's default
			// for their type. Example: defaults Shirt→10, config ids [22], shirt 10 is worn, so it
			// stays.
			Dictionary<CyneVikItemType, int> defaultOutfit = this.DefaultOutfitForBody(c.BodyType);
			// Iterates over a copy because items are removed from the dictionary inside the loop.
			foreach (CyneVikItem item in new List<CyneVikItem>(this.m_outfitItemsByType.Values))
			{
				if (!TTCollectionUtils.Contains(item.ItemId, c.ItemIds))
				{
					int defaultItemId = -1;
					if (!defaultOutfit.TryGetValue(item.ItemType, out defaultItemId) || defaultItemId != item.ItemId)
					{
						this.m_outfitItemsByType.Remove(item.ItemType);
						item.DestroyItem();
					}
				}
			}
			// Third step: any item type in the default outfit that still has no item gets its
			// default item loaded.
			foreach (KeyValuePair<CyneVikItemType, int> defaultItem in defaultOutfit)
			{
				CyneVikItem outfitItem = null;
				if (!this.m_outfitItemsByType.TryGetValue(defaultItem.Key, out outfitItem))
				{
					yield return base.StartCoroutine(this.AddItemToOutfit(defaultItem.Value, this.m_outfitItemsByType));
				}
			}
			// Ids are rebuilt from what is really worn, so failed ids disappear and filled-in
			// defaults appear in the saved settings.
			c.ItemIds = this.ToItemIds(this.m_outfitItemsByType.Values);
			this.m_avatarConfig = c;
			this.SaveConfig(c);
			if (dispatchConfigUpdated)	this.DispatchConfigUpdated();
			// Releases the flag set by the Config setter, so later assignments are accepted again.
			this.m_configLocked = false;
		}
	}
	public void ClearOutfit()
	{
		CyneVikConfig config = this.Config;
		// With no ids, the pass removes everything but the body's defaults and reloads any missing
		// defaults, so the avatar ends up in its default outfit.
		config.ItemIds = new int[0];
		this.Config = config;
	}
	public void PlayAnim(string clipName, float speed, float fadeLength)
	{
		this.AnimModel.PlayAnim(clipName, speed, fadeLength);
	}
	public void PauseAnimation()
	{
		this.AnimModel.Pause();
	}
	public void ResumeAnimation()
	{
		// Resume only makes sense once a clip has been played.
		if (this.AnimModel.ClipName != null)
		{
			this.AnimModel.Resume();
		}
	}
	public void SetBodyType(CyneVikBodyType v)
	{
		CyneVikConfig config = this.Config;
		// Before loading there are no settings, so a default set for the requested body is used.
		if (config == null)
		{
			config = this.DefaultConfigForBodyType(v);
		}
		config.BodyType = v;
		// Changing body replaces the whole outfit with that body's default items.
		config.ItemIds = TTCollectionUtils.ToArray(this.DefaultOutfitForBody(config.BodyType).Values);
		this.Config = config;
	}

	public void SetSkinType(CyneVikSkinType v)
	{
		CyneVikConfig config = this.Config;
		config.SkinTone = v;
		this.Config = config;
	}

	public void SetHeadType(CyneVikHeadType v)
	{
		CyneVikConfig config = this.Config;
		// A head not allowed for the current body is replaced with the body's first allowed head
		// by MakeBodyValid when the setter runs; hair is then checked against that head.
		config.HeadType = v;
		this.Config = config;
	}

	public void SetHairType(CyneVikHairType v)
	{
		CyneVikConfig config = this.Config;
		config.HairType = v;
		this.Config = config;
	}

	public void SetHairColor(CyneVikHairColorType v)
	{
		CyneVikConfig config = this.Config;
		config.HairColor = v;
		this.Config = config;
	}

	public CyneVikItem GetOutfitItem(CyneVikItemType itemType)
	{
		CyneVikItem result = null;
		this.m_outfitItemsByType.TryGetValue(itemType, out result);
		return result;
	}
	public void RemoveOutfitItem(CyneVikItemType itemType)
	{
		this.RemoveOutfitItems(new CyneVikItemType[]
		{
			itemType
		});
	}
	public void RemoveOutfitItems(IEnumerable<CyneVikItemType> itemTypes)
	{
		lock(this)
		{
			// Works on a copy; items are only destroyed later, by the pass that UpdateOutfit
			// starts through the Config setter.
			Dictionary<CyneVikItemType, CyneVikItem> newOutfit = new Dictionary<CyneVikItemType, CyneVikItem>(this.m_outfitItemsByType);
			Dictionary<CyneVikItemType, int> defaultOutfit = this.DefaultOutfitForBody(this.Config.BodyType);
			CyneVikItem outfitItem = null;
			foreach (CyneVikItemType current in itemTypes)
			{
				if (newOutfit.TryGetValue(current, out outfitItem))
				{
					int defaultItemId = 0;
					// Default items for the body are kept; only non-default items of the given
					// types are removed.
					if (!defaultOutfit.TryGetValue(current, out defaultItemId) || outfitItem.ItemId != defaultItemId)
					{
						newOutfit.Remove(current);
					}
				}
			}
			this.UpdateOutfit(newOutfit);
		}
	}
	private int[] ToItemIds(IEnumerable<CyneVikItem> items)
	{
		List<int> list = new List<int>();
		foreach (CyneVikItem current in items)
		{
			list.Add(current.ItemId);
		}
		return list.ToArray();
	}
	private void UpdateOutfit(Dictionary<CyneVikItemType, CyneVikItem> newOutfit)
	{
		CyneVikConfig config = this.Config;
		config.ItemIds = this.ToItemIds(newOutfit.Values);
		this.Config = config;
	}
	public void SaveConfig()
	{
		this.SaveConfig(this.Config);
	}
	/// <summary>
	/// Errors while writing are logged, not thrown, so a failed save never stops a pass from
	/// finishing.
	/// </summary>
	private void SaveConfig(CyneVikConfig config)
	{
		try
		{
			string data = JsonUtil.ToJsonObj(config);
			PlayerPrefs.SetString(TTMonoAvatarModel.AVATAR_CONFIG_PLAYER_PREF, data);
		}
		catch (Exception e)
		{
			Debug.LogError("Error saving avatar config: " + e.Message);
		}
	}
	public CyneVikPartId PartForItemType(CyneVikItemType type)
	{
		// Built once from ItemPartMappings; null entries are skipped and a later mapping for the
		// same item type wins.
		if (this.m_partIdByItemType == null)
		{
			Dictionary<CyneVikItemType, CyneVikPartId> dictionary = new Dictionary<CyneVikItemType, CyneVikPartId>();
			CyneVikItemPartMapping[] itemPartMappings = this.m_config.ItemPartMappings;
			if (itemPartMappings != null)
			{
				for (int i = 0; i < itemPartMappings.Length; i++)
				{
					CyneVikItemPartMapping cyneVikItemPartMapping = itemPartMappings[i];
					if (cyneVikItemPartMapping != null)
					{
						dictionary[cyneVikItemPartMapping.ItemType] = cyneVikItemPartMapping.PartId;
					}
				}
			}
			this.m_partIdByItemType = dictionary;
		}
		CyneVikPartId result = null;
		// An unmapped type logs a warning and returns null, so callers must handle null.
		if (!this.m_partIdByItemType.TryGetValue(type, out result))
		{
			Debug.LogWarning(string.Concat(new object[]
			{
				"[",
				Time.time,
				"] ",
				base.GetType(),
				"::PartForItemType no part for item type '",
				type,
				"'"
			}));
		}
		return result;
	}
	public string PathForBoneId(CyneVikBoneId boneId)
	{
		// Built once from BonePathMappings in the same way as the part table; a missing bone id
		// returns null with a warning.
		if (this.m_pathByBoneId == null)
		{
			Dictionary<CyneVikBoneId, string> dictionary = new Dictionary<CyneVikBoneId, string>();
			CyneVikBonePathMapping[] bonePathMappings = this.m_config.BonePathMappings;
			if (bonePathMappings != null)
			{
				for (int i = 0; i < bonePathMappings.Length; i++)
				{
					CyneVikBonePathMapping cyneVikBonePathMapping = bonePathMappings[i];
					if (cyneVikBonePathMapping != null)
					{
						dictionary[cyneVikBonePathMapping.BoneId] = cyneVikBonePathMapping.BonePath;
					}
				}
			}
			this.m_pathByBoneId = dictionary;
		}
		string result = null;
		if (!this.m_pathByBoneId.TryGetValue(boneId, out result))
		{
			Debug.LogWarning(string.Concat(new object[]
			{
				"[",
				Time.time,
				"] ",
				base.GetType(),
				"::PathForBoneId no path for bone id '",
				boneId,
				"'"
			}));
		}
		return result;
	}
	protected override void DoUnload()
	{
		// Clearing the settings makes the next load read PlayerPrefs again, and clearing the flag
		// lets new assignments through.
		this.m_avatarConfig = null;
		this.m_configLocked = false;
	}
	protected override IEnumerator  DoLoadCoroutine()
	{
		// Waits one frame end before reading settings or loading items.
		yield return new WaitForEndOfFrame();
		if (this.m_avatarConfig == null)
		{
			this.LoadAvatarConfig();
		}
		// Passes false so ConfigUpdated is not raised for the initial load; LoadSuccess is called
		// only after the outfit pass finishes.
		yield return base.StartCoroutine(this.LoadOutfitAndSetConfig(m_avatarConfig, false));
		this.LoadSuccess();
	}

	private IEnumerator AddItemToOutfit(int itemId, Dictionary<CyneVikItemType, CyneVikItem> outfitItemsByType)
	{
		// The loader comes from the configuration's ItemDAO; both a loader error and a null item
		// add the id to the failed list instead of throwing.
		CyneVikItemLoader itemLoader = m_config.ItemDAO.CreateLoader(itemId);
		yield return base.StartCoroutine(itemLoader.LoadItem());
		if (itemLoader.IsError)
		{
			Debug.LogWarning(string.Concat(new object[]
			{
				"[",
				Time.time,
				"] ",
				base.GetType(),
				"::LoadAvatarOutfit error loading item: ",
				itemId
			}));
			this.m_failedToLoadItems = TTCollectionUtils.Add(this.m_failedToLoadItems, new int[]
			{
				itemId
			});
		}
		else
		{
			if (itemLoader.Item == null)
			{
				Debug.LogWarning(string.Concat(new object[]
				{
					"[",
					Time.time,
					"] ",
					base.GetType(),
					"::LoadAvatarOutfit loaded item is null: ",
					itemId
				}));
				this.m_failedToLoadItems = TTCollectionUtils.Add(this.m_failedToLoadItems, new int[]
				{
					itemId
				});
			}
			else
			{
				CyneVikItem item = itemLoader.Item;
				CyneVikItem replacedItem = null;
				if (outfitItemsByType.TryGetValue(item.ItemType, out replacedItem))
				{
					// The old item of the same type is destroyed before it is overwritten in the
					// dictionary.
					replacedItem.DestroyItem();
				}
				outfitItemsByType[item.ItemType] = item;
			}
		}
	}
	private void LoadAvatarConfig()
	{
		if (PlayerPrefs.HasKey(AVATAR_CONFIG_PLAYER_PREF))
		{
			string s = PlayerPrefs.GetString(AVATAR_CONFIG_PLAYER_PREF);
			try
			{
				// Unreadable JSON is logged and leaves the settings null, so the default below is
				// used.
				this.m_avatarConfig = this.MakeBodyValid(CyneVikPocoConfig.FromJson(s));
			}
			catch (Exception ex)
			{
				Debug.LogError("Error loading avatar config from json: " + ex.Message + ", json=" + s);
			}
		}
		if (this.m_avatarConfig == null)
		{
			// Falls back to the first body option, so at least one body type must be configured.
			this.m_avatarConfig = this.DefaultConfigForBodyType(this.BodyOptions[0]);
		}
	}

	public CyneVikBodyType[] BodyOptions {
		get {
			return this.m_config.BodyTypes;
		}
	}

	public int CurrentBodyOptionIndex {
		get {
			// Matches by ComponentId and reports index 0 if the current body is null or not
			// listed.
			return this.IndexOfOption(this.Config.BodyType, this.BodyOptions, 0);
		}
	}

	public void SetBodyOption(int index)
	{
		this.SetBodyType(this.GetOptionOrDefault(index, this.BodyOptions));
	}

	public CyneVikSkinType[] SkinOptions {
		get {
			return this.m_config.SkinTypes;
		}
	}

	public int CurrentSkinOptionIndex {
		get {
			return this.IndexOfOption(this.Config.SkinTone, this.SkinOptions, 0);
		}
	}

	public void SetSkinOption(int index)
	{
		this.SetSkinType(this.GetOptionOrDefault(index, this.SkinOptions));
	}

	private CyneVikHeadType[] HeadTypes {
		get {
			return this.m_config.HeadTypes;
		}
	}

	public CyneVikHeadType[] CurBodyHeadOptions {
		get {
			return this.HeadOptionsForBody(this.Config.BodyType);
		}
	}

	public int CurrentHeadOptionIndex {
		get {
			return this.IndexOfOption(this.Config.HeadType, this.CurBodyHeadOptions, 0);
		}
	}

	public void SetHeadOption(int index)
	{
		this.SetHeadType(this.GetOptionOrDefault(index, this.CurBodyHeadOptions));
	}

	public CyneVikHairType[] CurHeadHairOptions {
		get {
			return this.HairOptionsForHead(this.Config.HeadType);
		}
	}

	private CyneVikHeadType[] HeadOptionsForBody(CyneVikBodyType bodyType)
	{
		return this.ValidOptionsFor(bodyType, this.HeadsByBody);
	}

	private CyneVikHairType[] HairOptionsForHead(CyneVikHeadType headType)
	{
		return this.ValidOptionsFor(headType, this.HairsByHeadType);
	}

	private CType[] ValidOptionsFor<CType, MType>(MType mappedType, Dictionary<MType, List<CType>> mappings) {
		List<CType> retVal = null;
		// A type with no mapping gives an empty array.
		if (mappings.TryGetValue(mappedType, out retVal)) return retVal.ToArray();
		return new CType[0];
	}

	public int CurrentHairOptionIndex {
		get {
			return this.IndexOfOption(this.Config.HairType, this.CurHeadHairOptions, 0);
		}
	}

	public void SetHairOption(int index)
	{
		this.SetHairType(this.GetOptionOrDefault(index, this.CurHeadHairOptions));
	}

	public CyneVikHairColorType[] HairColorOptions {
		get {
			return this.m_config.HairColors;
		}
	}

	public int CurrentHairColorOptionIndex {
		get {
			return this.IndexOfOption(this.Config.HairColor, this.HairColorOptions, 0);
		}
	}

	public void SetHairColorOption(int index)
	{
		this.SetHairColor(this.GetOptionOrDefault(index, this.HairColorOptions));
	}

	protected void DispatchConfigUpdated()
	{
		if (this.ConfigUpdated != null)
		{
			this.ConfigUpdated(this, new CyneVikConfigUpdatedEventArgs(this.FailedToLoadItems));
		}
	}

	private T ValidOrDefault<T>(T val, T[] options) where T : class
	{
		// A null value or one not among the options becomes the first option, so options must hold
		// at least one entry; e.g. hair X with options [H1,H2] gives H1.
		if (val == null) {
			return options[0];
		}
		for (int i = 0; i < options.Length; i++)
		{
			T option = options[i];
			if (val.Equals(option)) {
				return val;
			}
		}
		return options[0];
	}
	private CyneVikConfig DefaultConfigForBodyType(CyneVikBodyType bodyType)
	{
		CyneVikConfig config = new CyneVikPocoConfig();
		config.BodyType = bodyType;
		config = this.MakeBodyValid(config);
		config.ItemIds = TTCollectionUtils.ToArray(this.DefaultOutfitForBody(config.BodyType).Values);
		return config;
	}
	private CyneVikConfig MakeBodyValid(CyneVikConfig baseConfig)
	{
		// Always works on a new copy so the caller's object is not changed.
		CyneVikPocoConfig cyneVikPocoConfig = (baseConfig != null) ? new CyneVikPocoConfig(baseConfig) : new CyneVikPocoConfig();
		cyneVikPocoConfig.BodyType = this.ValidOrDefault(cyneVikPocoConfig.BodyType, this.BodyOptions);
		cyneVikPocoConfig.SkinTone = this.ValidOrDefault(cyneVikPocoConfig.SkinTone, this.SkinOptions);
		cyneVikPocoConfig.HairColor = this.ValidOrDefault(cyneVikPocoConfig.HairColor, this.HairColorOptions);
		// Order matters: body is fixed before its heads are looked up, and head before its hairs.
		cyneVikPocoConfig.HeadType = this.ValidOrDefault(cyneVikPocoConfig.HeadType, this.HeadOptionsForBody(cyneVikPocoConfig.BodyType));
		cyneVikPocoConfig.HairType = this.ValidOrDefault(cyneVikPocoConfig.HairType, this.HairOptionsForHead(cyneVikPocoConfig.HeadType));
		return cyneVikPocoConfig;
	}
	private Dictionary<CyneVikItemType, int> DefaultOutfitForBody(CyneVikBodyType bodyType)
	{
		Dictionary<CyneVikItemType, int> result = null;
		CyneVikBodyOutfitMapping[] bodyDefaultOutfitMappings = this.m_config.BodyDefaultOutfitMappings;
		// The last mapping whose body matches wins; no match gives an empty dictionary, so no
		// default items.
		for (int i = 0; i < bodyDefaultOutfitMappings.Length; i++)
		{
			CyneVikBodyOutfitMapping cyneVikBodyOutfitMapping = bodyDefaultOutfitMappings[i];
			if (cyneVikBodyOutfitMapping != null && cyneVikBodyOutfitMapping.BodyType.Equals(bodyType))
			{
				result = cyneVikBodyOutfitMapping.OutfitItemIdsByItemType;
			}
		}
		return (result != null) ? result : new Dictionary<CyneVikItemType, int>();
	}
	private T GetOptionOrDefault<T>(int index, T[] options)
	{
		// Out-of-range indices fall back to the first option, e.g. index 5 with 3 options gives
		// options[0].
		if (index >= 0 && index < options.Length)
		{
			return options[index];
		}
		return options[0];
	}
	private int IndexOfOption<T>(T id, T[] options, int defaultIndex) where T : CyneVikComponentId
	{
		// A null id or one with no matching ComponentId gives defaultIndex.
		if (id == null)
		{
			return defaultIndex;
		}
		for (int i = 0; i < options.Length; i++)
		{
			if (id.ComponentId == options[i].ComponentId)
			{
				return i;
			}
		}
		return defaultIndex;
	}
	public CyneVikAnimModel AnimModel
	{
		get
		{
			return this.m_animModel;
		}
	}

	Dictionary<CyneVikHeadType, List<CyneVikHairType>> m_hairsByHead;
	Dictionary<CyneVikBodyType, List<CyneVikHeadType>> m_headsByBody;
}
