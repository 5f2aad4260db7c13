/*
 * Chooses where each avatar item's bundle and thumbnail come from. Ids listed in resourceItemIds
 * are loaded from Unity Resources under the resource base path. All other ids are read from files
 * in a file-system folder named <id>.unity3d and <id>.png. Saving and deleting work only on those
 * file-system paths.
 */
using UnityEngine;
using System.IO;

public class TTFSAndResourceAvatarItemDAO : CyneVikItemDAO, TTFSAvatarItemDAO {
	private string m_fsItemsBasePath;
	private string m_resourceItemsBasePath;
	private int[] m_resourceItemIds;
	private MonoBehaviour m_coroutineMgr;
	
	public TTFSAndResourceAvatarItemDAO(string fsBasePath, string resourceBasePath, int[] resourceItemIds, MonoBehaviour coroutineMgr) {
		m_fsItemsBasePath = fsBasePath + "/Items";
		m_resourceItemsBasePath = resourceBasePath + "/Items";
		m_resourceItemIds = resourceItemIds;
		m_coroutineMgr = coroutineMgr;
	}
	/// <summary>
	/// The default roots are the app's temporary cache folder plus /Avatars/Items for files, and
	/// the Resources path Avatars/Items.
	/// </summary>
	public TTFSAndResourceAvatarItemDAO(int[] resourceItemIds, MonoBehaviour coroutineMgr) : this(Application.temporaryCachePath + "/Avatars", "Avatars", resourceItemIds, coroutineMgr) {
	}
	/// <summary>
	/// With no resource ids, every item is loaded from the file system.
	/// </summary>
	public TTFSAndResourceAvatarItemDAO(MonoBehaviour coroutineMgr) : this(new int[]{}, coroutineMgr) {
	}
	
	#region AvatarItemDAO
	
	public virtual CyneVikItemLoader CreateLoader(int itemId) {
		if (IsResourceItem(itemId)) {
			return new TTResourceAvatarItemLoader(m_resourceItemsBasePath, itemId);
		} else {
			return new CyneVikAssetBundleItemLoader(itemId, GetItemFile(itemId));
		}
	}
	
	public virtual TTLoader<Texture2D> CreateThumbnailLoader(int itemId) {
		if (IsResourceItem(itemId)) {
			// The Resources path has no extension. With the default roots, item 42 loads
			// "Avatars/Items/42".
			return new TTResourceLoader<Texture2D>(m_resourceItemsBasePath + "/" + itemId, false);
		} else {
			// The thumbnail file path is turned into a URL for the WWW loader, which runs on the
			// given coroutine manager.
			return new TTWWWLoader<Texture2D>(TTUtils.FileToUrl(GetItemThumbnailFile(itemId)), m_coroutineMgr);
		}
	}
	#endregion
	
	#region CyneVikItemDAO
	
	/// <summary>
	/// Linear scan through the list. A null list means no item is a resource item.
	/// </summary>
	public bool IsResourceItem(int itemId) {
		if (m_resourceItemIds != null) {
			foreach (int i in m_resourceItemIds) {
				if (i == itemId) {
					return true;
				}
			}
		}
		return false;
	}
	
	public void SaveItem(int itemId, byte[] bytes) {
		FileInfo file = GetItemFile(itemId);
		CyneVikUtils.WriteBinary(file, bytes);
	}
	
	public void SaveThumbnail(int itemId, byte[] bytes) {
		FileInfo file = GetItemThumbnailFile(itemId);
		CyneVikUtils.WriteBinary(file, bytes);
	}
	
	/// <summary>
	/// Deletes only the bundle file, not the thumbnail. Returns false when the file did not exist.
	/// </summary>
	public bool DeleteItem(int itemId) {
		FileInfo file = GetItemFile(itemId);
		if (file.Exists) {
			file.Delete();
			return true;
		} else {
			return false;
		}
	}
	#endregion
	
	public FileInfo GetItemFile(int itemId) {
		return GetItemFile(itemId, "unity3d");
	}
	
	public FileInfo GetItemThumbnailFile(int itemId) {
		return GetItemFile(itemId, "png");
	}
	
	protected FileInfo GetItemFile(int itemId, string ext)
	{
		DirectoryInfo itemsDir = GetItemsDir();
		
		// For item 42 with ext "png" this gives <items dir full path>/42.png.
		return new FileInfo(itemsDir.FullName + "/" + itemId + "." + ext);
	}
	
	/// <summary>
	/// The folder is created on demand, so any path lookup, even one for DeleteItem, can create it.
	/// </summary>
	protected DirectoryInfo GetItemsDir() {
		DirectoryInfo dir = new DirectoryInfo(m_fsItemsBasePath);
		if (!dir.Exists) {
			dir.Create();
		}
		return dir;
	}
}
