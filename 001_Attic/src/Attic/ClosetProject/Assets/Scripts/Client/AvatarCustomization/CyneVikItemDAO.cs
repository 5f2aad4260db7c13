using UnityEngine;

public interface CyneVikItemDAO {
	CyneVikItemLoader CreateLoader(int itemId);

	TTLoader<Texture2D> CreateThumbnailLoader(int itemId);

	bool DeleteItem(int itemId);

	void SaveItem(int itemId, byte[] bytes);

	void SaveThumbnail(int itemId, byte[] bytes);
}
