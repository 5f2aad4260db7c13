/*
 * Drives the closet root. Bind subscribes to item type toggle changes and to the model's filter
 * updates. Go labels the toggle states with item type names, selects the model's current filter
 * index, and starts the list presenter with the closet model and the selected-item presenter with
 * its selected-item model. A toggle change writes the new index into the model, and the model's
 * ItemFilterUpdated redraws the list. Unbind tears down both child presenters, unsubscribes, has
 * the model drop unowned items, and unloads unused assets.
 */
using System;
using UnityEngine;

public class CyneVikMonoClosetPresenter : MBGenericViewComponentPresenter<CyneVikClosetModel, CyneVikClosetView>, CyneVikClosetPresenter
{
	public CyneVikMonoClosetPresenter() {}

    public void InitWith(CyneVikClosetModel model)
    {
        GoWith(model);
    }
    
    public override void Reset()
    {
        base.Reset();
        // The child presenters are reached through the view's lazily found child views.
        View.SelectedItemView.Presenter.Reset();
        View.ListView.Presenter.Reset();
    }

    public override void Bind()
    {
        View.ItemTypeToggle.ValueUpdated += OnItemTypeUpdate;
        Model.ItemFilterUpdated += OnItemListUpdate;
    }

    public override void Go() 
    {
        CyneVikItemType[] itemTypeList = Model.ItemTypes;
        int numItemTypes = itemTypeList.Length;
        // With more item types than toggle states, an error is logged and only the first NumStates
        // types are labelled: 5 types and 4 states label indices 0 to 3.
        if (numItemTypes > View.ItemTypeToggle.NumStates)
        {
            Debug.LogError("[" + Time.time + "] " + GetType() + "::Go num items types [" + itemTypeList.Length + "] does not match num toggle states [" + View.ItemTypeToggle.NumStates + "]");
            numItemTypes = View.ItemTypeToggle.NumStates;
        }


        for (int i=0; i<numItemTypes; i++)
        {
            View.ItemTypeToggle.SetStateLabel(i, itemTypeList[i].DisplayName);
        }
        // Shows the model's current filter as the chosen toggle state.
        View.ItemTypeToggle.SetToggleState(Model.FilterItemTypeIndex, true);
        View.ListView.ClosetListPresenter.GoWith(Model);
        View.SelectedItemView.ItemPresenter.GoWith(Model.SelectedItemModel);
    }

    public override void Unbind()
    {
        View.ListView.ClosetListPresenter.Unbind();
        View.SelectedItemView.ItemPresenter.Unbind();
        // Guarded so Unbind still works when the toggle was never assigned.
        if (View.ItemTypeToggle != null)
        {
            View.ItemTypeToggle.ValueUpdated -= OnItemTypeUpdate;
        }

        if (Model != null)
        {
            Model.ItemFilterUpdated -= OnItemListUpdate;
            Model.RemoveUnownedItems();
        }

        // Runs last, after the child presenters have unbound and destroyed their loaded
        // thumbnails.
        Resources.UnloadUnusedAssets();
    }

    private void OnItemTypeUpdate(object sender, EventArgs args)
    {
        // The toggle's state number is used directly as an index into the model's ItemTypes,
        // matching the labelling order in Go.
        Model.FilterItemTypeIndex = View.ItemTypeToggle.CurStateNum;
    }

    private void OnItemListUpdate(object sender, EventArgs args)
    {
        View.ListView.ClosetListPresenter.RedrawList();
    }
}
