/// <summary>
/// Carries one avatar store item as read from the server's XML, before the closet model turns it
/// into an item model. The numeric fields hold raw codes that the model maps to item type, currency
/// and bodies. Unset fields keep their defaults of 0, null or false. ToString lists every property
/// for log output.
/// </summary>
public class DLAvatarClosetItemData
{
    public string DisplayName
    {
        get;
        set;
    }

    public int ItemId
    {
        get;
        set;
    }

    public bool IsOwned
    {
        get;
        set;
    }
    
    public int Currency
    {
        get;
        set;
    }
    
    public int ItemType
    {
        get;
        set;
    }
    
    public int Gender
    {
        get;
        set;
    }
    
    public int Price
    {
        get;
        set;
    }
    
    public string ThumbnailUrl
    {
        get;
        set;
    }
    
    public string AssetUrl
    {
        get;
        set;
    }

    public override string ToString()
    {
        return "" + GetType() + "["
        + "ItemId=" + ItemId
        + ", DisplayName='" + DisplayName
        + ", IsOwned=" + IsOwned
        + ", Price=" + Price
        + ", Currency=" + Currency
        + ", ItemType=" + ItemType
        + ", Gender=" + Gender
        + ", ThumbnailUrl=" + ThumbnailUrl
        + ", AssetUrl=" + AssetUrl
        + "]";
    }
}
