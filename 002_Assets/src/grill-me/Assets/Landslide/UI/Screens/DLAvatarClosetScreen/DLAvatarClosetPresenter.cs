/*
 * Runs the avatar closet screen. It takes the closet model from the service locator, hands that
 * model and the tab toggle to the embedded closet view's presenter, and shows the player info
 * panel. While bound, it listens for purchase results and avatar config updates, and opens the
 * no-internet alert when either reports a failure. Unbind removes those handlers, drops the model
 * so the next visit fetches it again, and releases the view.
 */
using QuameVio.GenericUI.Presenters;
using UnityEngine;

public class DLAvatarClosetPresenter : SongMgmtScreenPresenter<CyneVikClosetModel, DLAvatarClosetView>
{
    public DLPlayerInfoPresenter m_playerInfoPresenter;

    #region Presenter lifecycle
    public override Place Place
    {
        get
        {
            return DLAvatarClosetPlace.PLACE;
        }
    }
    
    public override CyneVikClosetModel Model
    {
        get
        {
            // Fetched lazily and cleared in ScreenUnbind, so each bind picks up whatever model the
            // service locator holds at that time.
            if(base.Model == null)
            {
                base.Model = ServiceLocator.Get.GetService<CyneVikClosetModel>();
            }
            return base.Model;
        }
    }
    
    protected override bool DisplaysLogo
    {
        get
        {
            return false;
        }
    }

    protected override int ScreenPanelIndex
    {
        get
        {
            return 543534;
        }
    }
    
    protected override void ScreenReset()
    {
        base.ScreenReset();
        View.ClosetView.ClosetPresenter.Reset();
        m_playerInfoPresenter.Reset();
    }

    protected override void ScreenBind()
    {
        Model.SelectedItemModel.PurchaseStatusUpdate += OnPurchaseStatusUpdate;
        Model.AvatarModel.ConfigUpdated += OnAvatarConfigUpdated;
    }
    
    protected override void ScreenUnbind()
    {
        // The null checks let unbind run even when the model or its parts are missing.
        if(Model != null)
        {
            if(Model.AvatarModel != null)
            {
                Model.AvatarModel.ConfigUpdated -= OnAvatarConfigUpdated;
            }
            if(Model.SelectedItemModel != null)
            {
                Model.SelectedItemModel.PurchaseStatusUpdate -= OnPurchaseStatusUpdate;
            }
        }
        
        Model = null;
        View.ClosetView.ClosetPresenter.Unbind();
        m_playerInfoPresenter.Unbind();
        View.Release();
    }

    protected override void ScreenGoLoaded()
    {
        // The tab toggle is given to the closet view before its presenter is initialised, so the
        // tabs are in place when that presenter starts.
        View.ClosetView.ItemTypeToggle = View.ItemTypeToggle;
        View.ClosetView.ClosetPresenter.InitWith(Model);
        m_playerInfoPresenter.GoWith(NoModel.INSTANCE);

        // A category requested from elsewhere is applied once (a value of 2 selects tab 2) and
        // then reset to 0, so later visits do not apply it again.
        if(Model.OverrideDefaultCategory != 0)
        {
            View.ClosetView.ItemTypeToggle.SetToggleState(Model.OverrideDefaultCategory, false);
            Model.OverrideDefaultCategory = 0;
        }
    }
    #endregion
    
    #region Event response
    private void OnPurchaseStatusUpdate(object sender, CyneVikClosetItemPurchaseEventArgs args)
    {
        if(!args.Succeeded)
        {
            (m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Open();
        }
    }

    private void OnAvatarConfigUpdated(CyneVikModel avatarModel, CyneVikConfigUpdatedEventArgs args)
    {
        if(args.FailedToLoadAnyItems)
        {
            (m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Open();
        }
    }
    #endregion
}
