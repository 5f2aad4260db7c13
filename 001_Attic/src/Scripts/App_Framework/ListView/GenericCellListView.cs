using UnityEngine;

public class GenericCellListView<CellViewType, FactoryType> : ListView
	where CellViewType : AbstractCellViewContent
	where FactoryType : GenericCellViewFactory<CellViewType>
{
	public FactoryType m_cellFactory;

	public override View AddItem(int position)
	{
		CellViewType cell = m_cellFactory.GetInstance();
		cell.Reset();
		ScrollList.InsertItem(cell.CellViewBkg.Button, position);
		return cell;
	}

	public override View GetItem(int position)
	{
		return ScrollList.GetItem(position).gameObject.GetComponent<CellViewType>();
	}
}
