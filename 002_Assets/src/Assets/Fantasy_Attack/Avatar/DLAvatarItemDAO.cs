/*
 * Serves avatar item data by handing storage and lookup to the injected BaseItemDAO. For items
 * that are not resource items, it builds loaders that combine a local loader with one from the
 * closet model. The closet model comes from the ServiceLocator only when a non-resource item first
 * needs it, and is then cached. BaseItemDAO must be assigned before any method runs;
 * DLAvatarItemDAOServiceRegistration does this when it configures the instance.
 */
using System.IO;

using Tutorial;

using UnityEngine;

public class DLAvatarItemDAO : MonoBehaviour, CyneVikItemDAO, TTFSAvatarItemDAO
{
	#region public methods
	
	public CyneVikItemLoader CreateLoader(int itemId)
	{
        if (IsResourceItem(itemId))
        {
			return BaseItemDAO.CreateLoader(itemId);
		}
		else
		{
			// Resolving ClosetModel here rather than up front means resource items never touch the
			// closet service.
			CyneVikItemLoader serverLoader = ClosetModel.CreateItemLoader(itemId);
			
			// The local loader goes ahead of the server loader in the array handed to the fallback
			// loader.
			return new CyneVikFallbackItemLoader(this, new CyneVikItemLoader [] { BaseItemDAO.CreateLoader(itemId), serverLoader });
		}
	}
	
	public TTLoader<Texture2D> CreateThumbnailLoader(int itemId)
	{
		if (IsResourceItem(itemId))
		{
			return BaseItemDAO.CreateThumbnailLoader(itemId);
		}
		else
		{
			TTLoader<Texture2D> serverLoader = ClosetModel.CreateThumbnailLoader(itemId);
			
			return new TTFallbackLoader<Texture2D>(new TTLoader<Texture2D>[] { BaseItemDAO.CreateThumbnailLoader(itemId), serverLoader });
		}
	}

	public FileInfo GetItemFile(int itemId)
	{
		return BaseItemDAO.GetItemFile(itemId);
	}
		
	public FileInfo GetItemThumbnailFile(int itemId)
	{
		return BaseItemDAO.GetItemThumbnailFile(itemId);
	}
		
	public bool IsResourceItem(int itemId)
	{
		return BaseItemDAO.IsResourceItem(itemId);
	}

	public bool DeleteItem(int itemId)
	{
		return BaseItemDAO.DeleteItem(itemId);
	}
	
	public void SaveItem(int itemId, byte [] bytes)
	{
		BaseItemDAO.SaveItem(itemId, bytes);
	}

	public void SaveThumbnail(int itemId, byte [] bytes)
	{
		BaseItemDAO.SaveThumbnail(itemId, bytes);
	}

	#endregion
	
	#region public properties

	public TTFSAvatarItemDAO BaseItemDAO
	{ 
		get; set;
	}

    DLAvatarClosetModel ClosetModel
    {
        get
        {
            if (m_closetModel == null)
            {
                m_closetModel = ServiceLocator.Get.GetService<DLAvatarClosetModel>();
            }
            return m_closetModel;
        }
    }

	#endregion

    #region private properties

    DLAvatarClosetModel m_closetModel = null;

	#endregion
}
