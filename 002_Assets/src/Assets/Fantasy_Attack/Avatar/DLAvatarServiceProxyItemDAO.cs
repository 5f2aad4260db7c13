/*
 * Forwards every item DAO call unchanged to whichever TTFSAvatarItemDAO the ServiceLocator
 * returns, looking it up on first use and caching it. Because the lookup is deferred, this proxy
 * can exist before the real implementation is registered.
 */
using Tutorial;
using System.IO;
using UnityEngine;

/// <summary>
/// Service to return the current "persistent" impl of item DAO
/// </summary>
public class DLAvatarServiceProxyItemDAO : CyneVikItemDAO, TTFSAvatarItemDAO
{
	#region CyneVikItemDAO implementation

	public CyneVikItemLoader CreateLoader (int itemId)
	{
		return ProxyDAO.CreateLoader(itemId);
	}

	public TTLoader<Texture2D> CreateThumbnailLoader (int itemId)
	{
		return ProxyDAO.CreateThumbnailLoader(itemId);
	}

	public bool DeleteItem (int itemId)
	{
		return ProxyDAO.DeleteItem(itemId);
	}

	public void SaveItem (int itemId, byte [] bytes)
	{
		ProxyDAO.SaveItem(itemId, bytes);
	}

	public void SaveThumbnail (int itemId, byte [] bytes)
	{
		ProxyDAO.SaveThumbnail(itemId, bytes);
	}

	#endregion

	#region TTFSAvatarItemDAO implementation

	public FileInfo GetItemFile (int itemId)
	{
		return ProxyDAO.GetItemFile(itemId);
	}

	public FileInfo GetItemThumbnailFile (int itemId)
	{
		return ProxyDAO.GetItemThumbnailFile(itemId);
	}

	public bool IsResourceItem (int itemId)
	{
		return ProxyDAO.IsResourceItem(itemId);
	}

	#endregion

	#region private methods

	/// <summary>
	/// The cache fills only on a non-null result, so a failed lookup is tried again on the next
	/// call.
	/// </summary>
	private TTFSAvatarItemDAO ProxyDAO
	{
		get 
		{
			if (m_proxyItemDAO == null)
			{
				m_proxyItemDAO = ServiceLocator.Get.GetService<TTFSAvatarItemDAO>();
			}
			return m_proxyItemDAO;
		}
	}

	#endregion

	#region private fields
	private TTFSAvatarItemDAO m_proxyItemDAO = null;
	#endregion
}
