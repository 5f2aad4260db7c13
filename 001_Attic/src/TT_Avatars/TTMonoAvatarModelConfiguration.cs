/*
 * Defines plain holder classes that map body to head, body to default outfit, bone to path, head
 * to hair, and item type to part. It also defines a configuration object that holds the avatar
 * model's type lists and these mappings. A builder fills one configuration through chained calls,
 * where Set methods replace an array and Add methods extend it. A generic service registration
 * passes that configuration to each created TTMonoAvatarModel through ConfigureWith.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Stores one body–head pair; AddBodyHeadMappings creates one of these for each head it is given.
/// </summary>
public class CyneVikPocoBodyHeadMapping : CyneVikBodyHeadMapping {

    private CyneVikBodyType m_body;

    private CyneVikHeadType m_head;

    public CyneVikPocoBodyHeadMapping(CyneVikBodyType body, CyneVikHeadType head) {
        this.m_body = body;
        this.m_head = head;
    }

    public CyneVikBodyType BodyType {
        get { return m_body; }
    }

    public CyneVikHeadType HeadType {
        get { return m_head; }
    }
}

public class CyneVikPocoBodyOutfitMapping : CyneVikBodyOutfitMapping {
    
    private CyneVikBodyType m_body;

    private Dictionary<CyneVikItemType, int> m_outfitItemIdsByItemType;

    /// <summary>
    /// The dictionary is stored by reference, so later changes by the caller show through
    /// OutfitItemIdsByItemType.
    /// </summary>
    public CyneVikPocoBodyOutfitMapping(CyneVikBodyType body, Dictionary<CyneVikItemType, int> outfitItemIdsByItemType) {
        this.m_body = body;
        this.m_outfitItemIdsByItemType = outfitItemIdsByItemType;
    }

    public CyneVikBodyType BodyType {
        get { return m_body; }
    }

    public Dictionary<CyneVikItemType, int> OutfitItemIdsByItemType {
        get { return m_outfitItemIdsByItemType; }
    }
}

public class CyneVikPocoBonePathMapping : CyneVikBonePathMapping {

    private CyneVikBoneId m_boneId;

    private string m_path;

    /// <summary>
    /// The path string is stored exactly as given.
    /// </summary>
    public CyneVikPocoBonePathMapping(CyneVikBoneId bone, string path) {
        this.m_boneId = bone;
        this.m_path = path;
    }

    public CyneVikBoneId BoneId {
        get { return m_boneId; }
    }

    public string BonePath {
        get { return m_path; }
    }
}

public class CyneVikPocoHeadHairMapping : CyneVikHeadHairMapping {

    private CyneVikHeadType m_head;

    private CyneVikHairType m_hair;

    public CyneVikPocoHeadHairMapping(CyneVikHeadType head, CyneVikHairType hair) {
        this.m_head = head;
        this.m_hair = hair;
    }

    public CyneVikHeadType HeadType {
        get { return m_head; }
    }

    public CyneVikHairType HairType {
       get { return m_hair; }
    }
}

public class CyneVikPocoItemPartMapping : CyneVikItemPartMapping {

    private CyneVikItemType m_item;

    private CyneVikPartId m_part;

    public CyneVikPocoItemPartMapping(CyneVikItemType item, CyneVikPartId part) {
        this.m_item = item;
        this.m_part = part;
    }

    public CyneVikItemType ItemType {
        get { return m_item; }
    }

    public CyneVikPartId PartId {
        get { return m_part; }
    }
}

public class TTMonoAvatarModelConfiguration {

    /// <summary>
    /// Stays "Avatars" unless ResourceBasePath is set, for example through SetResourceBasePath.
    /// </summary>
    private string m_resourceBasePath = "Avatars"; // Default setting

    public CyneVikItemDAO ItemDAO { get; set; }

    public CyneVikBodyType[] BodyTypes { get; set; }

    public CyneVikSkinType[] SkinTypes { get; set; }

    public void AddHeads(CyneVikHeadType[] heads) {
        // Unlike setting HeadTypes directly, this keeps the current heads and combines them with
        // the new ones through TTCollectionUtils.Combine.
        this.HeadTypes = TTCollectionUtils.Combine(HeadTypes, heads);
    }
    public CyneVikHeadType[] HeadTypes { get; set; }

    public void AddHairs(CyneVikHairType[] hairs) {
        this.HairTypes = TTCollectionUtils.Combine(HairTypes, hairs);
    }
    public CyneVikHairType[] HairTypes { get; set; }

    public CyneVikHairColorType[] HairColors { get; set; }

    public void AddBodyHeadMappings(CyneVikBodyType body, CyneVikHeadType[] heads) {
        
        // The capacity counts only the new heads; the list grows as the existing mappings are
        // added. A null heads array throws here.
        List<CyneVikBodyHeadMapping> allBodyHeadMappings = new List<CyneVikBodyHeadMapping>(heads.Length);

        // On the first call no mappings exist yet, so only the new pairs are added.
        if(BodyHeadMappings != null) {
            allBodyHeadMappings.AddRange(BodyHeadMappings);
        }

        foreach(CyneVikHeadType head in heads) {
            allBodyHeadMappings.Add(new CyneVikPocoBodyHeadMapping(body, head));
        }

        // A new array replaces the old one, and duplicates are not removed. For example, 2
        // existing mappings plus 3 heads give a 5-entry array. Any caller still holding the old
        // 2-entry array does not see the new entries.
        BodyHeadMappings = allBodyHeadMappings.ToArray();
    }
    public void AddHeadHairMappings(CyneVikHeadType head, CyneVikHairType[] hairs) {
        
        // Follows the same pattern as AddBodyHeadMappings: existing pairs are copied first, then
        // one pair is added per hair, and a null hairs array throws.
        List<CyneVikHeadHairMapping> allHeadHairMappings = new List<CyneVikHeadHairMapping>(hairs.Length);

        if(HeadHairMappings != null) {
            allHeadHairMappings.AddRange(HeadHairMappings);
        }

        foreach(CyneVikHairType hair in hairs) {
            allHeadHairMappings.Add(new CyneVikPocoHeadHairMapping(head, hair));
        }

        HeadHairMappings = allHeadHairMappings.ToArray();
    }
    public CyneVikBodyHeadMapping[] BodyHeadMappings { get; set; }

    public CyneVikBodyOutfitMapping[] BodyDefaultOutfitMappings { get; set; }

    public CyneVikBonePathMapping[] BonePathMappings { get; set; }

    public CyneVikItemPartMapping[] ItemPartMappings { get; set; }

    public CyneVikHeadHairMapping[] HeadHairMappings { get; set; }

    public string ResourceBasePath {
        get { return m_resourceBasePath; }
        set { m_resourceBasePath = value; }
    }
}

public class TTMonoAvatarModelConfigurationBuilder {

    /// <summary>
    /// The builder fills this single instance. Config returns this same object, so calls made after
    /// reading Config still change what the reader holds.
    /// </summary>
    private TTMonoAvatarModelConfiguration m_config = new TTMonoAvatarModelConfiguration();

    public TTMonoAvatarModelConfigurationBuilder() {
    }

    public TTMonoAvatarModelConfiguration Config {
        get { return m_config; }
    }

    public TTMonoAvatarModelConfigurationBuilder SetItemDAO(CyneVikItemDAO itemDAO) {
        Config.ItemDAO = itemDAO;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder SetBodies(CyneVikBodyType[] types) {
        Config.BodyTypes = types;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder SetSkins(CyneVikSkinType[] types) {
        Config.SkinTypes = types;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder AddHeads(CyneVikHeadType[] types) {
        Config.AddHeads(types);
        return this;
    }

    /// <summary>
    /// Replaces whatever AddHeads has gathered, so the order of calls matters. AddHeads followed by
    /// SetHeads discards the added heads.
    /// </summary>
    public TTMonoAvatarModelConfigurationBuilder SetHeads(CyneVikHeadType[] types) {
        Config.HeadTypes = types;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder AddHairs(CyneVikHairType[] types) {
        Config.AddHairs(types);
        return this;
    }

    /// <summary>
    /// Like SetHeads, this replaces the hairs gathered by earlier AddHairs calls.
    /// </summary>
    public TTMonoAvatarModelConfigurationBuilder SetHairs(CyneVikHairType[] types) {
        Config.HairTypes = types;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder SetHairColors(CyneVikHairColorType[] types) {
        Config.HairColors = types;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder AddBodyHeadMappings(CyneVikBodyType body, CyneVikHeadType[] heads) {
        Config.AddBodyHeadMappings(body, heads);
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder AddHeadHairMappings(CyneVikHeadType head, CyneVikHairType[] hairs) {
        Config.AddHeadHairMappings(head, hairs);
        return this;
    }

    /// <summary>
    /// Replaces all body–head pairs; AddBodyHeadMappings calls made later append to this array.
    /// </summary>
    public TTMonoAvatarModelConfigurationBuilder SetBodyHeadMappings(CyneVikBodyHeadMapping[] v) {
        Config.BodyHeadMappings = v;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder SetBodyDefaultOutfitMappings(CyneVikBodyOutfitMapping[] v) {
        Config.BodyDefaultOutfitMappings = v;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder SetBonePathMappings(CyneVikBonePathMapping[] v) {
        Config.BonePathMappings = v;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder SetItemPartMappings(CyneVikItemPartMapping[] v) {
        Config.ItemPartMappings = v;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder SetHeadHairMappings(CyneVikHeadHairMapping[] v) {
        Config.HeadHairMappings = v;
        return this;
    }

    public TTMonoAvatarModelConfigurationBuilder SetResourceBasePath(string v) {
        Config.ResourceBasePath = v;
        return this;
    }
}

/// <summary>
/// Extends the factory registration so that each service it creates is configured with one shared
/// configuration.
/// </summary>
public class TTMonoAvatarModelServiceRegistration<InterfaceType, ConcreteType> : FactoryServiceRegistration<InterfaceType, ConcreteType> where InterfaceType : class, CyneVikModel where ConcreteType : TTMonoAvatarModel {

    private TTMonoAvatarModelConfiguration m_config;

    public TTMonoAvatarModelServiceRegistration() : base() { }

    public TTMonoAvatarModelServiceRegistration<InterfaceType, ConcreteType> SetConfiguration(TTMonoAvatarModelConfiguration c) {
        this.m_config = c;
        return this;
    }
    
    /// <summary>
    /// Without SetConfiguration the service is returned unchanged. Otherwise every service
    /// configured here receives the same configuration instance.
    /// </summary>
    protected override Object ConfigureService(Object service) {

        if(m_config != null) {
            (service as TTMonoAvatarModel).ConfigureWith(m_config);
        }

        return service;
    }
}
