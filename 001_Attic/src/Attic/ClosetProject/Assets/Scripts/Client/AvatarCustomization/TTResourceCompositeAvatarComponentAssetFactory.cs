/*
 * Loads a GameObject prefab from Resources at "<base path>/<ComponentId>", instantiates it, and
 * returns the component of the requested asset type from the copy. It returns null when either
 * step fails.
 */
using UnityEngine;

public class TTResourceCompositeAvatarComponentAssetFactory<ComponentIdType, ComponentAssetType> : TTCompositeAvatarComponentAssetFactory<ComponentIdType, ComponentAssetType>
	where ComponentIdType : CyneVikComponentId
	where ComponentAssetType : class
{

	private string m_resourceBasePath;

	public TTResourceCompositeAvatarComponentAssetFactory(string resourceBasePath) {
		m_resourceBasePath = resourceBasePath;
	}

	public ComponentAssetType CreateComponentAsset(ComponentIdType id) {
		return CreateComponentAsset(id, false);
	}
	
	public ComponentAssetType CreateComponentAsset(ComponentIdType id, bool deferCleanup) {
		// For a base path "Avatars/Heads" and a ComponentId "x", the path is "Avatars/Heads/x".
		string path = m_resourceBasePath + "/" + id.ComponentId;
		GameObject src = Resources.Load(path, typeof(GameObject)) as GameObject;
		if (src == null) {
			Debug.LogWarning("[" + Time.time + "] " + this.GetType() + "::CreateComponentAsset No asset loaded for " + id + " at path '" + path + "'");
			return null;
		}
		GameObject dup = (GameObject) GameObject.Instantiate(src);
		ComponentAssetType val = dup.GetComponent(typeof(ComponentAssetType)) as ComponentAssetType;
		// Dropping the prefab reference lets the unload below release the prefab, since only the
		// copy is still used.
		src = null;
		// With deferCleanup true the unload is skipped and left to a later call.
		if (!deferCleanup) {
			Resources.UnloadUnusedAssets();
		}
		// When the requested component is missing, the copy is destroyed so no stray object
		// remains.
		if (val == null) {
			Debug.LogWarning("[" + Time.time + "] " + this.GetType() + "::CreateComponentAsset unable to extract " + typeof(ComponentAssetType).Name + " component for " + id + " from resource at path '" + path + "'");
			GameObject.Destroy(dup);
			return null;
		}
		return val;
	}
}
