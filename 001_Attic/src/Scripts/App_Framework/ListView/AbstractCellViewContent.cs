using UnityEngine;

public abstract class AbstractCellViewContent : MBView
{
	CellViewBkg m_cellViewBkg;

	public CellViewBkg CellViewBkg
	{
		get{
			if(m_cellViewBkg == null){
				m_cellViewBkg = GetComponent<CellViewBkg>();
			}
			return m_cellViewBkg;
		}
	}

	public ContainerClippingUIListButton Button
	{
		get{
			return CellViewBkg.Button;
		}
	}

	// Hands the cell's labels, sprites and controls to its list button.
	protected abstract void AddClippableObjectsToCellBkg();

	public override void Reset()
	{
		base.Reset();
		AddClippableObjectsToCellBkg();
	}

	// Takes the cell out of its list, for good.
	public void Delete()
	{
		Destroy(CellViewBkg.gameObject);
	}
}
