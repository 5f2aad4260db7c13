/*
 * Base for store subviews that show a loadable model as a list. Bind subscribes to the model's
 * load events, resets, and runs the subclass hook. Go fills the list at once if the model is
 * already loaded; if not, the load-success event fills it later. Either way SubviewGo runs.
 * Filling the list resets, binds and starts the list view's own presenter, then calls
 * SubviewGoWithModel. A load failure is logged and, when an alert presenter is assigned, shown as
 * a TWSError. Unbind removes the subscriptions, unbinds the list presenter, runs the subclass
 * hook, closes the alert and releases the view.
 */
using System;
using System.Collections.Generic;

using NorleRel;
using UnityEngine;
using Prime31;

public abstract class StoreSubviewPresenter<ModelType, ViewType, ItemModelType, ItemViewType, ItemPresenterType> : 
            MBGenericViewComponentPresenter<ModelType, ViewType>, Presenter, PresenterWithId
            where ModelType : class, LoadableModel
            where ViewType : StoreSubviewView
            where ItemModelType : class, Model
            where ItemViewType : class, View
            where ItemPresenterType : GenericPresenter<ItemModelType, ItemViewType>
{
    /// <summary>
    /// Optional; when it is null, load failures are only logged.
    /// </summary>
    public TWSErrorAlertPopupPresenter m_loadFailedAlertPresenter;
    
	abstract public string Id { get; }
    abstract protected List<ItemModelType> ItemModelList { get; }

    override public void Go()
    {
        if (Model.IsLoaded)
        {
            GoWithModel();
        }

        SubviewGo();
    }

    virtual protected void SubviewGoWithModel()
    {
    }

    virtual protected void SubviewGo()
    {
    }

    virtual protected void SubviewBind()
    {
    }

    virtual protected void SubviewUnbind()
    {
    }

    override public void Bind()
    {
        Model.LoadSucceeded += OnModelLoadSuccess;
        Model.LoadFailed += OnModelLoadFail;
        
        Reset();
        SubviewBind();
    }

    override public void Unbind()
    {
        Model.LoadSucceeded -= OnModelLoadSuccess;
        Model.LoadFailed -= OnModelLoadFail;
        
        m_view.ListView.Presenter.Unbind();
        SubviewUnbind();
        
        if (m_loadFailedAlertPresenter != null)
        {
            m_loadFailedAlertPresenter.Close();
        }

        m_view.Release();
    }

    protected void GoWithModel()
    {
        UpdateList();
        SubviewGoWithModel();
    }

    protected void UpdateList()
    {
        // bind list after loaded, before Go
        Presenter p = m_view.ListView.Presenter;
        p.Reset();
        p.Bind();
        p.Go();
    }

    virtual protected void OnModelLoadFail( object sender, EventArgs args )
    {
        LoadableModel lModel = Model;
        Debug.Log(this.GetType().ToString() + "::OnModelLoadFail: errortype=" + lModel.ErrorType + ", error=" + lModel.ErrorMessage);
        if (m_loadFailedAlertPresenter != null)
        {
            m_loadFailedAlertPresenter.Open(new TWSError(lModel.ErrorType, lModel.ErrorMessage));
        }
    }

    private void OnModelLoadSuccess( object sender, EventArgs args )
    {
        GoWithModel();
    }
}
