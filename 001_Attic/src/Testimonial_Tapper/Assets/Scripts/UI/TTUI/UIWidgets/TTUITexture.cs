using UnityEngine;

public interface TTUITexture : TTUIHidable {
	Texture2D UITexture { get; set; }

	void ResetTexture();
}
