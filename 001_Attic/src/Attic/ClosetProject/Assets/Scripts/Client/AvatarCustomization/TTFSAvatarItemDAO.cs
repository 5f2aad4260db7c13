using System.IO;

/// <summary>
/// An item DAO that keeps items in files, beside the items built into
/// the app as resources.
/// </summary>
public interface TTFSAvatarItemDAO : CyneVikItemDAO {
	FileInfo GetItemFile(int itemId);

	FileInfo GetItemThumbnailFile(int itemId);

	bool IsResourceItem(int itemId);
}
