/*
 * Describes the avatar store request and how its XML reply becomes a list of item data. The list
 * mapper reads an avatar_packs element, and each pack element inside it gets a fresh
 * DLAvatarClosetItemData from NewItemFunc. As each child element closes, its text is written to
 * the matching property.
 */
using System;
using System.Collections.Generic;

public class DLGetAvatarStoreItemsRequest : TWMonoXmlObjectServiceRequest<List<DLAvatarClosetItemData>>
{
    public DLGetAvatarStoreItemsRequest(QuameVio.Service.ServiceRequestContent req) : base(req)
    {
        AvatarClosetItemXmlObjectMapper avatarClosetItemXmlObjectMapper = new AvatarClosetItemXmlObjectMapper("pack", NewItemFunc);
        GenericMonoXmlListMapper<DLAvatarClosetItemData> listMapper = new GenericMonoXmlListMapper<DLAvatarClosetItemData>("avatar_packs", avatarClosetItemXmlObjectMapper);
        SetMapper(listMapper);
    }

    private DLAvatarClosetItemData NewItemFunc()
    {
        return new DLAvatarClosetItemData();
    }

    internal class AvatarClosetItemXmlObjectMapper : GenericMonoXmlObjectMapper<DLAvatarClosetItemData>
    {        
        public AvatarClosetItemXmlObjectMapper(string elemName, Func<DLAvatarClosetItemData> newItemDel)
        : base(elemName, newItemDel)
        {
        }

        /// <summary>
        /// Element names not listed here are ignored. A pack missing an element keeps that
        /// property's default: with no gender element, Gender stays 0.
        /// </summary>
        protected override void DoSelfOnEndElement(string name)
        {
            DLAvatarClosetItemData closetItemData = CurMappedObject;

            if(name == "id") {
                // Numeric fields go through TWUtils.ParseInt with 0 as its second argument, while
                // owned goes through ParseBool.
                closetItemData.ItemId = TWUtils.ParseInt(GetElementContent(), 0);
            } else if (name == "name") {
                closetItemData.DisplayName = GetElementContent();
            } else if (name == "price") {
                closetItemData.Price = TWUtils.ParseInt(GetElementContent(), 0);
            } else if (name == "owned") {
                closetItemData.IsOwned = TWUtils.ParseBool(GetElementContent());
            } else if (name == "item_type") {
                closetItemData.ItemType = TWUtils.ParseInt(GetElementContent(), 0);
            } else if (name == "gender") {
                closetItemData.Gender = TWUtils.ParseInt(GetElementContent(), 0);
            } else if (name == "currency_type") {
                closetItemData.Currency = TWUtils.ParseInt(GetElementContent(), 0);
                } else if(name == "thumbnail_url") {
                closetItemData.ThumbnailUrl = GetElementContent();
            } else if(name == "bundle_url_android") {
                closetItemData.AssetUrl = GetElementContent();
            }
        }
    }
}
