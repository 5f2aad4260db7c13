using System.IO;

public interface TTFSAvatarItemDAO : CyneVikItemDAO {
	FileInfo GetItemFile(int itemId);

	FileInfo GetItemThumbnailFile(int itemId);

	bool IsResourceItem(int itemId);
}
