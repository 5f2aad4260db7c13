/*
 * Shows the download controls for one song according to its DownloadState and current network
 * reachability. Bind hooks song status and progress notifications, reachability changes and the
 * two button delegates, and Unbind removes the same set, so the two must change together. Status
 * and reachability events redraw through DisplayDownloadState, which first hides every control and
 * then reveals only those for the current state; progress events only set the bar's value. Button
 * presses go out through the model or the notification bus.
 */
using UnityEngine;

public class DownloadControlsPresenter : MBGenericViewComponentPresenter<SongModel, DownloadControlsView>
{
	private bool 	m_HideDownloadButton = false;
	private bool 	m_disabled = false;
	
	/// <summary>
	/// Applied at the end of each redraw, hiding the download and delete buttons whatever the
	/// state; setting it does not redraw by itself.
	/// </summary>
	public bool HideDownloadButton { get { return m_HideDownloadButton; } set { m_HideDownloadButton = value; } }
	
	public override void Bind()
	{
		Model.NotificationManager.RegisterListener<SongNotifications>(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, OnDownloadStatusUpdate);
		Model.NotificationManager.RegisterListener<SongNotifications>(SongNotifications.SONG_DOWNLOAD_PROGRESS_UPDATE, OnDownloadProgressUpdate);				
		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate += OnNetworkAccessUpdate;
        ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate += OnNetworkAccessUpdate;		
		View.DownloadButton.SetValueChangedDelegate(OnDownloadButtonClicked);
		View.DeleteButton.SetValueChangedDelegate(OnDeleteButtonClicked);    
	}
	
	public override void Go()
	{
    	DisplayDownloadState();
	}
	
	/// <summary>
	/// Each redraw starts here, so a state change never leaves the previous state's controls
	/// showing or its buttons enabled.
	/// </summary>
	public void Hide()
	{
		View.DownloadButton.Hide(true);
		View.DownloadButton.controlIsEnabled = false;

		View.DownloadingProgressBar.Hide(true);
       
		View.DeleteButton.Hide(true);
		View.DeleteButton.controlIsEnabled = false;
		
		View.VerifyingLabel.Hide(true);
		View.VerifyingAnim.Hide(true);
		View.QueuedLabel.Hide(true);
		View.DownloadingLabel.Hide(true);

	}
	
	/// <summary>
	/// Only read by DisplayDownloadState, so a new value shows on the next redraw; while true every
	/// control stays hidden.
	/// </summary>
	public void Disable(bool tf)
	{
		m_disabled = tf;
	}
	
	public override void Unbind()
	{
		Model.NotificationManager.RemoveListener<SongNotifications>(SongNotifications.SONG_DOWNLOAD_STATUS_UPDATE, OnDownloadStatusUpdate);
        Model.NotificationManager.RemoveListener<SongNotifications>(SongNotifications.SONG_DOWNLOAD_PROGRESS_UPDATE, OnDownloadProgressUpdate);        
		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate -= OnNetworkAccessUpdate;
		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate -= OnNetworkAccessUpdate;								
		View.DownloadButton.SetValueChangedDelegate(null);
		View.DeleteButton.SetValueChangedDelegate(null);                
	}

	private void OnClick(IUIObject obj)
	{
	}
	
	private void OnDownloadButtonClicked(IUIObject obj)
	{
		Model.DownloadSong();		
	}
	
	/// <summary>
	/// Deletion is requested on the global bus with this song model as the body rather than done
	/// here.
	/// </summary>
	private void OnDeleteButtonClicked(IUIObject obj)
	{        
		NotificationBus.Get.Dispatch<SongNotifications>(SongNotifications.DELETE_SONG_REQUEST, Model);
	}
	
    private void OnDownloadStatusUpdate(Notification n)
    {
        DisplayDownloadState();
    }

	/// <summary>
	/// The body must be a boxed float; unboxing any other type, such as a double, throws
	/// InvalidCastException.
	/// </summary>
	private void OnDownloadProgressUpdate(Notification n)
	{
		float p = (float)(n.Body);
		View.DownloadingProgressBar.Value = p;
	}    
	
    private void OnNetworkAccessUpdate(object sender, System.EventArgs args)
    {
        DisplayDownloadState();
    }
	
	private void DisplayDownloadState()
	{
		Hide();
		if (!m_disabled)
		{
			// Reachability is checked afresh on every redraw and picks UnreachableButtonColor or
			// ReachableButtonColor for the visible controls.
			bool networkUnreachable = !ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability();	
			switch (Model.DownloadState)
			{
			case DownloadState.DOWNLOAD_MISSING:
				View.DownloadButton.Hide(false);
                View.DownloadButton.controlIsEnabled = true;
				if (networkUnreachable)
				{
					View.DownloadButton.SetColor(View.UnreachableButtonColor);
				}            
				else
				{
					View.DownloadButton.SetColor(View.ReachableButtonColor);
				}
				break;
			case DownloadState.VERIFYING:
				View.VerifyingLabel.Hide(false);
				View.VerifyingAnim.Hide(false);
				// When unreachable, this animation is stopped again below, so it stays still in
				// the unreachable tint.
				View.VerifyingAnim.PlayAnim(0, 0);
				if (networkUnreachable)
				{
					View.VerifyingLabel.SetColor(View.UnreachableButtonColor);
					View.VerifyingAnim.SetColor(View.UnreachableButtonColor);
					View.VerifyingAnim.StopAnim();
				}            
				else
				{
					View.VerifyingLabel.SetColor(View.ReachableButtonColor);
					View.VerifyingAnim.SetColor(View.ReachableButtonColor);			
				}
				break;
			case DownloadState.QUEUED:
				View.QueuedLabel.Hide(false);
				if (networkUnreachable)
				{
					View.QueuedLabel.SetColor(View.UnreachableButtonColor);
				}            
				else
				{
					View.QueuedLabel.SetColor(View.ReachableButtonColor);
				}				
				break;
			case DownloadState.DOWNLOADING:
				View.DownloadingLabel.Hide(false);
				View.DownloadingProgressBar.Hide(false);
				if (networkUnreachable)
				{
					View.DownloadingLabel.SetColor(View.UnreachableButtonColor);            
					View.DownloadingProgressBar.SetColor(View.UnreachableButtonColor);
				}            
				else
				{
					View.DownloadingLabel.SetColor(View.ReachableButtonColor);   
	                View.DownloadingProgressBar.SetColor(Color.white);
	                // A reachable redraw resets the bar to 0, so it shows empty until the next
	                // progress notification.
	                View.DownloadingProgressBar.Value = 0.0f;
				}
				break;
			case DownloadState.DOWNLOADED:
				View.DeleteButton.Hide(false);
                View.DeleteButton.controlIsEnabled = true;
				break;
			}		
		}
		// This runs even while disabled.
		if (HideDownloadButton)
		{
			View.DownloadButton.Hide(true);
			View.DeleteButton.Hide(true);
		}
	}
	
}
