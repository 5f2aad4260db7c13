using System.Collections.Generic;
using UnityEngine;

public abstract class ListPresenter<ModelType, ListViewType, ItemModelType, ItemViewType, ItemPresenterType> : MBGenericViewComponentPresenter<ModelType, ListViewType>
	where ModelType : class
	where ListViewType : class
	where ItemModelType : class
	where ItemViewType : class
	where ItemPresenterType : class, GenericPresenter<ItemModelType, ItemViewType>
{
	List<ItemPresenterType> m_itemPresenters = new List<ItemPresenterType>();
	IComparer<ItemModelType> m_sort;
	TTFilter<ItemModelType> m_filter;

	protected abstract List<ItemModelType> ItemModelList { get; }

	protected virtual IComparer<ItemModelType> DefaultSort
	{
		get{
			return null;
		}
	}

	public TTFilter<ItemModelType> ActiveFilter
	{
		get{
			return m_filter;
		}
	}

	public int NumItemsPresented
	{
		get{
			return m_itemPresenters.Count;
		}
	}

	protected ListView ListView
	{
		get{
			return View as ListView;
		}
	}

	// Where the next item view goes in the list: by default after
	// everything in it.
	protected virtual int NextAddItemPosition
	{
		get{
			return ListView.ItemCount;
		}
	}

	public override void Bind()
	{
	}

	public override void Go()
	{
		RedrawList();
	}

	public override void Unbind()
	{
		ClearItems();
	}

	public void SortList(IComparer<ItemModelType> sort)
	{
		m_sort = sort;
		RedrawList();
	}

	public void FilterList(TTFilter<ItemModelType> filter)
	{
		m_filter = filter;
		RedrawList();
	}

	public void ClearFilter()
	{
		m_filter = null;
		RedrawList();
	}

	public void RedrawList()
	{
		ClearItems();
		List<ItemModelType> items = new List<ItemModelType>();
		foreach(ItemModelType item in ItemModelList){
			if(m_filter == null || m_filter.Accept(item)){
				items.Add(item);
			}
		}
		IComparer<ItemModelType> sort = m_sort != null ? m_sort : DefaultSort;
		if(sort != null){
			items.Sort(sort);
		}
		CreateList(items);
		AfterCreateListComplete();
	}

	// Adds an item view for each item, in order, and starts its presenter.
	protected virtual void CreateList(List<ItemModelType> items)
	{
		foreach(ItemModelType item in items){
			MBView itemView = ListView.AddItem(NextAddItemPosition) as MBView;
			ItemPresenterType presenter = itemView.Presenter as ItemPresenterType;
			presenter.Reset();
			presenter.Model = item;
			presenter.Bind();
			presenter.Go();
			m_itemPresenters.Add(presenter);
		}
	}

	protected virtual void AfterCreateListComplete()
	{
	}

	// Stops the item presenters and empties the list view.
	public virtual void ClearItems()
	{
		foreach(ItemPresenterType presenter in m_itemPresenters){
			presenter.Unbind();
		}
		m_itemPresenters.Clear();
		ListView.ClearList(true);
	}
}
