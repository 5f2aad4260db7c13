using UnityEngine;

public class GenericCellViewFactory<CellViewType> : MonoBehaviour where CellViewType : Component
{
	public CellViewType m_prefab;

	public CellViewType GetInstance()
	{
		CellViewType cell = (CellViewType)Instantiate(m_prefab);
		cell.gameObject.SetActive(true);
		return cell;
	}
}
