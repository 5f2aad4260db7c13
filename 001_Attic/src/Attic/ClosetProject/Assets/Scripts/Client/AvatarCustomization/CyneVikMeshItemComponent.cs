/*
 * Unity component that places one copy of a mesh prefab on a named bone of an avatar body. It can
 * apply an optional texture to the copy. It keeps at most one live copy in m_instance, and
 * attaching again, detaching or destroying all remove the previous copy first.
 */
using UnityEngine;

public class CyneVikMeshItemComponent : MonoBehaviour, CyneVikItemComponent{
	public MeshFilter m_mesh;
	public string m_boneId;
	public Texture2D m_texture;
	
	private MeshFilter m_instance = null;
	
	#region CyneVikItemComponent implementation
	
	public void AttachItemComponent(CyneVikBody body, CyneVikBones bones) {
		if (m_mesh == null) {
			Debug.LogWarning("[" + Time.time + "] " + this.GetType() + "][" + name + "]::AttachInstance mesh is null");
			return;
		}
		if (m_boneId == null) {
			Debug.LogWarning("[" + Time.time + "] " + this.GetType() + "][" + name + "]::AttachInstance boneId is null");
			return;
		}
		// Removing the old copy first keeps repeated attaches from stacking several meshes on the
		// body.
		CleanupInstance();
		MeshFilter dup = (MeshFilter) GameObject.Instantiate(m_mesh);
		if (dup == null) {
			Debug.LogWarning("[" + Time.time + "] " + this.GetType() + "][" + name + "]::AttachInstance unable to instantiate instance of mesh");
			return;
		}
		Transform bone = bones.GetBone(new CyneVikBoneId(m_boneId), body);
		if (bone == null) {
			Debug.LogWarning("[" + Time.time + "] " + this.GetType() + "][" + name + "]::AttachInstance no bone for bone Id '" + m_boneId + "'");
			// The new copy is destroyed when the bone lookup fails, so no parentless mesh is left
			// in the scene.
			GameObject.DestroyImmediate(dup.gameObject);
			return;
		}
		dup.transform.parent = bone;
		// Assigning a parent keeps the world transform, so scale and position are reset to make
		// the mesh sit at the bone's origin at unit scale.
		dup.transform.localScale = Vector3.one;
		dup.transform.localPosition = Vector3.zero;
		if (m_texture != null && dup.renderer != null) {
			// Going through .material gives this copy its own material instance, so the prefab's
			// shared material keeps its texture.
			dup.renderer.material.mainTexture = m_texture;
		}
		m_instance = dup;
	}
	
	public void DetachAndDestroy() {
		CleanupInstance();
	}
	
	public void DestroyItemComponent() {
		CleanupInstance();
	}
	
	/// <summary>
	/// The field is cleared before the destroy, so m_instance never points at a destroyed object.
	/// </summary>
	private void CleanupInstance() {
		MeshFilter oldInstance = m_instance;
		m_instance = null;
		if (oldInstance != null) {
			GameObject.DestroyImmediate(oldInstance.gameObject);
		}
	}
	#endregion
}
