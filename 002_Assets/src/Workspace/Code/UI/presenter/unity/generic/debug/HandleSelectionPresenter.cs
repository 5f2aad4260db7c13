/*
 * Lets the player choose a handle, either by typing one or by tapping a suggested one, and checks
 * it with the server before saving it. While polling is on, Update compares the text field with
 * the last handle sent for checking; when they differ, UpdateDesiredHandle starts a new check on
 * CheckHandleModel (or unloads it for blank text). CheckHandleModel's LoadSucceeded and LoadFailed
 * events, subscribed in ScreenBind and removed in ScreenUnbind, call UpdateCheckHandleStatus, and
 * that method redraws the status label and spinner and enables Save. Saving sends
 * CheckHandleModel.Handle through HandleSelectionModel.SetHandle. On success the screen moves to
 * the song results place; on failure it opens the failure alert.
 */
using UnityEngine;
using System;
using System.Collections; // ienumerator

using QuameVio.Lib;
using QuameVio.Service;

public class HandleSelectionPresenter :
SongMgmtScreenPresenter<HandleSelectionModel,HandleSelectionView>
{

  /// <summary>
  /// Opened by OnSetHandleFail and closed in ScreenUnbind, so an alert left open does not outlive
  /// the screen.
  /// </summary>
  public SetHandleFailedAlertPresenter m_setHandleFailedAlertPresenter;

  private static string LS_CUSTOM_NAME_PLACEHOLDER = "SHCustomNamePlaceHolder";
  private static string LS_NAME_CHECK_STATUS_AVAILABLE = "SHNameAvailable";
  private static string LS_NAME_CHECK_STATUS_UNAVAILABLE = "SHNameNotAvailable";
  private static string LS_NAME_CHECK_STATUS_CHECKING = "SHNameChecking";
  private static string LS_NAME_CHECK_STATUS_NETWORK_ERROR = "EPNicknameNetworkFailure" ;
  private static string LS_INSTRUCTIONS = "SHInstructions";
  private static string LS_BTN_SAVE = "SHApproveButton";

  /// <summary>
  /// Turns on the per-frame text polling in Update. It is set true only in ScreenGoLoaded and
  /// cleared by Reset and ScreenUnbind, so typing is ignored until the suggestions have been laid
  /// out.
  /// </summary>
  private bool m_checkingHandles;
  /// <summary>
  /// Last handle passed to UpdateDesiredHandle. Update compares the field text with it so that a
  /// check request goes out only when the text actually changes, not on every frame.
  /// </summary>
  private string m_workingHandle;
  private string m_customNamePlaceholder;

  public override Place Place
  {
    get { return HandleSelectionScreen.PLACE; }
  }

  public override HandleSelectionModel Model
  {
    get { return ServiceLocator.Get.GetService<HandleSelectionModel>(); }
  }

  /// <summary>
  /// Clears the field and unloads any pending check. It then sets m_workingHandle to null rather
  /// than leaving it at empty, so the next Update sees "" as a change and makes one more
  /// UpdateDesiredHandle("") call once polling resumes.
  /// </summary>
  public override void Reset()
  {
    base.Reset();
    m_view.CustomHandleTextField.Text = string.Empty;
    UpdateDesiredHandle( string.Empty );
    m_workingHandle = null;
    m_checkingHandles = false;
  }

  protected override int ScreenPanelIndex
  {
    get { return ScreenMenuManager.PANEL_HANDLE_SELECTION; }
  }

  /// <summary>
  /// Disables the app-wide back button while this screen is bound. ScreenUnbind restores it.
  /// </summary>
  protected override void ScreenBind()
  {
    ServiceLocator serviceLoc = ServiceLocator.Get;
    serviceLoc.GetService<MainAppPresenter>().ActiveBackButton = false;
    
    m_view.SaveButton.SetValueChangedDelegate( OnSaveClicked );
    m_view.CustomHandleTextField.SetFocusDelegate( OnCustomHandleTextFocus );

    // hook up check handle model
    CheckHandleModel m = ServiceLocator.Get.GetService<CheckHandleModel>();
    m.LoadSucceeded += OnCheckHandleSuccess;
    m.LoadFailed += OnCheckHandleFail;
  }

  /// <summary>
  /// Undoes ScreenBind in reverse: it restores the back button, drops the CheckHandleModel handlers
  /// so no further status updates reach an unbound view, and clears every button and focus
  /// delegate.
  /// </summary>
  protected override void ScreenUnbind()
  {
    ServiceLocator serviceLoc = ServiceLocator.Get;
    serviceLoc.GetService<MainAppPresenter>().ActiveBackButton = true;
    
    // unhook check handle model
    CheckHandleModel m = ServiceLocator.Get.GetService<CheckHandleModel>();
    m.LoadSucceeded -= OnCheckHandleSuccess;
    m.LoadFailed -= OnCheckHandleFail;

    m_view.SaveButton.SetValueChangedDelegate( null );
    m_view.CustomHandleTextField.SetFocusDelegate( null );
    for ( int i = 0; i < m_view.SuggestedHandleButtons.Length; i++ )
    {
      m_view.SuggestedHandleButtons[i].SetValueChangedDelegate( null );
    }
    
    m_setHandleFailedAlertPresenter.Close();

    m_checkingHandles = false;

    // Leaving this screen wipes the place history kept by PlaceHistoryModel.
    serviceLoc.GetService<PlaceHistoryModel>().ClearHistory();
  }

  protected override void ScreenGoSetup()
  {
    PackedSprite bkg = m_view.Bkg;

    if ( bkg != null )
    {
      bkg.Hide( false );
    }

    m_view.DescriptionLabel.maxWidth = 8.5f;
    m_view.CustomHandleTextField.Text = CustomNamePlaceHolder;
    m_view.SaveButton.Text = LStr.Get( LS_BTN_SAVE );
    m_view.DescriptionLabel.Text = LStr.Get( LS_INSTRUCTIONS );

    UpdateCheckHandleStatus();
  }

  /// <summary>
  /// Shows one button per suggestion, in order. Buttons beyond the suggestion count are hidden and
  /// unhooked. Example: with three buttons and two suggestions, buttons 0 and 1 show the handles
  /// and button 2 is hidden. Suggestions beyond the button count are not shown.
  /// </summary>
  protected override void ScreenGoLoaded()
  {
    for ( int i = 0; i < m_view.SuggestedHandleButtons.Length; i++ )
    {
      if ( i < Model.SuggestedHandles.Count )
      {
        m_view.SuggestedHandleButtons[i].Hide( false );
        m_view.SuggestedHandleButtons[i].Text = Model.SuggestedHandles[i];
        m_view.SuggestedHandleButtons[i].SetValueChangedDelegate( OnSuggestedHandleClick );
      }
      else
      {
        m_view.SuggestedHandleButtons[i].Hide( true );
        m_view.SuggestedHandleButtons[i].SetValueChangedDelegate( null );
      }
    }

    m_checkingHandles = true;
  }

  /// <summary>
  /// Disables Save first so a second tap cannot send another request while this one is pending. The
  /// handle sent is the one held by CheckHandleModel, not the text in the field.
  /// </summary>
  private void SaveHandle()
  {
    EnableSaveButton( false );
    Model.SetHandle( CheckHandleModel.Handle,
                     new ServiceAsyncResponseHandler<SetHandleRequest>( OnSetHandleSuccess, OnSetHandleFail ) );
  }
    
  /// <summary>
  /// Starts a check for the tapped handle and then saves at once, without waiting for the check
  /// result.
  /// </summary>
  private void OnSuggestedHandleClick( IUIObject o )
  {
    UpdateDesiredHandle( (o as UIButton).Text );
    SaveHandle();
  }
    
  /// <summary>
  /// Unity per-frame poll. Example: if the user types "ab", the first frame sees "ab" !=
  /// m_workingHandle and starts a check; later frames see the same text and send nothing. The
  /// placeholder text is never sent for checking.
  /// </summary>
  public void Update()
  {
    if ( m_checkingHandles )
    {
      string handle = m_view.CustomHandleTextField.Text;
      if ( handle != m_workingHandle &&
           handle != CustomNamePlaceHolder )
      {
        UpdateDesiredHandle( handle );
      }
    }
  }

  /// <summary>
  /// Clears the placeholder when the field gains focus, so the user does not type onto the prompt
  /// text.
  /// </summary>
  private void OnCustomHandleTextFocus(UITextField textField)
  {
    if (m_view.CustomHandleTextField.Text == CustomNamePlaceHolder)
    {
      m_view.CustomHandleTextField.Text = string.Empty;
    }
  }

  private void OnSaveClicked( IUIObject o )
  {
    SaveHandle();
  }
    
  /// <summary>
  /// Clears the working handle (this unloads CheckHandleModel) before navigating on to the song
  /// results screen.
  /// </summary>
  void OnSetHandleSuccess( SetHandleRequest r )
  {
    Debug.Log( "SetHandle Worked. New Handle - " + ServiceLocator.Get.GetService<HandleModel>().Handle );
    UpdateDesiredHandle( null );

    GoToPlace( SongResultsScreen.PLACE );
  }

  /// <summary>
  /// Redraws the status from CheckHandleModel so that Save is re-enabled only if the checked handle
  /// is still available, then tells the user the save failed.
  /// </summary>
  void OnSetHandleFail( SetHandleRequest r )
  {
    UpdateCheckHandleStatus();

    m_setHandleFailedAlertPresenter.Open();
  }

  /// <summary>
  /// Whitespace-only or null input unloads the check model instead of sending a request. Example: "
  /// " trims to length 0, so nothing is sent to the server. The status is redrawn right away so the
  /// UI shows the new request state.
  /// </summary>
  void UpdateDesiredHandle( string desiredHandle )
  {
    m_workingHandle = desiredHandle;

    if ( desiredHandle == null || desiredHandle.Trim().Length == 0 )
    {
      CheckHandleModel.Unload();
    }
    else
    {
      CheckHandleModel.CheckHandle( desiredHandle );
    }

    UpdateCheckHandleStatus();
  }
  
  /// <summary>
  /// A disabled button stays visible but is drawn at half alpha.
  /// </summary>
  void EnableSaveButton( bool tf )
  {
    if ( tf )
    {
      m_view.SaveButton.controlIsEnabled = true;
      m_view.SaveButton.SetColor( Color.white );
    }
    else
    {
      m_view.SaveButton.controlIsEnabled = false;
      m_view.SaveButton.SetColor( new Color( 1f, 1f, 1f, 0.5f ) );
    }
  }

  /// <summary>
  /// Hides the label and spinner and disables Save before choosing what to show. Only
  /// HANDLE_AVAILABLE turns Save back on. Unavailable and network-failure states show a red label.
  /// Any status not listed leaves everything hidden.
  /// </summary>
  void UpdateCheckHandleStatus()
  {
    CheckHandleRequestStatus status = CheckHandleModel.CheckHandleRequestStatus;
    m_view.CheckingLabel.Hide( true );
    m_view.CheckingCircle.Hide( true );
    m_view.CheckingCircle.StopAnim();
    EnableSaveButton( false );

    switch ( status )
    {
    case CheckHandleRequestStatus.HANDLE_AVAILABLE:
      m_view.CheckingLabel.Hide( false );
      m_view.CheckingLabel.Text = LStr.Get( LS_NAME_CHECK_STATUS_AVAILABLE );
      m_view.CheckingLabel.Color = Color.white;
      EnableSaveButton( true );
      break;

    case CheckHandleRequestStatus.HANDLE_UNAVAILABLE:
      m_view.CheckingLabel.Hide( false );
      m_view.CheckingLabel.Text = LStr.Get( LS_NAME_CHECK_STATUS_UNAVAILABLE );
      m_view.CheckingLabel.Color = Color.red;
      break;

    case CheckHandleRequestStatus.REQUEST_FAILED:
      m_view.CheckingLabel.Hide( false );
      m_view.CheckingLabel.Text = LStr.Get( LS_NAME_CHECK_STATUS_NETWORK_ERROR );
      m_view.CheckingLabel.Color = Color.red;
      break;

    case CheckHandleRequestStatus.CHECKING:
      m_view.CheckingLabel.Hide( false );
      m_view.CheckingLabel.Text = LStr.Get( LS_NAME_CHECK_STATUS_CHECKING );
      m_view.CheckingLabel.Color = Color.white;
      m_view.CheckingCircle.Hide( false );
      m_view.CheckingCircle.DoAnim( 0 );
      break;

    default:
      m_view.CheckingLabel.Hide( true );
      m_view.CheckingCircle.Hide( true );
      m_view.CheckingCircle.StopAnim();
      break;
    }
  }

  void OnCheckHandleSuccess( object sender, EventArgs args )
  {
    UpdateCheckHandleStatus();
  }

  void OnCheckHandleFail( object sender, EventArgs args )
  {
    UpdateCheckHandleStatus();
  }

  CheckHandleModel CheckHandleModel
  {
    get { return ServiceLocator.Get.GetService<CheckHandleModel>(); }
  }

  /// <summary>
  /// Looks up the localized placeholder once and caches it. Update and the focus handler compare
  /// field text against this cached value.
  /// </summary>
  string CustomNamePlaceHolder
  {
    get
    {
      if ( m_customNamePlaceholder == null )
      {
        m_customNamePlaceholder = LStr.Get( LS_CUSTOM_NAME_PLACEHOLDER );
      }
      return m_customNamePlaceholder;
    }
  }

  protected override bool DisplaysBackButton
  {
    get { return false; }
  }

  protected override bool DisplaysHomeButton
  {
    get { return false; }
  }

}
