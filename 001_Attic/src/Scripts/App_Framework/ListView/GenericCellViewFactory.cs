using UnityEngine;

/// <summary>
/// Makes cells from its prefab.
/// </summary>
public class GenericCellViewFactory<CellViewType> : MonoBehaviour where CellViewType : Component
{
	public CellViewType m_prefab;

	public CellViewType GetInstance()
	{
		return (CellViewType)Instantiate(m_prefab);
	}
}
