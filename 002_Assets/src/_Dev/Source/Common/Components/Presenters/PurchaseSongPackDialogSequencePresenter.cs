/*
 * Runs a song pack purchase as a chain of popups driven entirely by notification-bus messages, so
 * Go has nothing to do. Each message opens or closes one popup presenter. A confirmation request
 * checks the gold note balance and either shows the confirmation or re-dispatches an
 * unable-balance message. Confirming calls StoreModel.PurchasePack, the verification and
 * download-URL phases show progress popups, and the final confirmation navigates to song
 * selection. Bind registers eleven listeners and Unbind removes the same eleven, so any new step
 * needs an entry in both.
 */
using UnityEngine;

public class PurchaseSongPackDialogSequencePresenter : MBGenericViewComponentPresenter<StoreModel, PurchaseSongPackDialogSequenceView>
{
	/// <summary>
	/// Each popup presenter is expected to be assigned, because the handlers call them without null
	/// checks.
	/// </summary>
	public AbstractModalAlertPopupPresenter m_downloadUrlsPopupPresenter;

	public AbstractPurchaseConfirmationPopupPresenter m_purchaseConfirmationPopupPresenter;

	public AbstractModalAlertPopupPresenter m_purchaseCompletePopupPresenter;

	public AbstractPurchaseErrorPopupPresenter m_purchaseErrorPopupPresenter;

	public AbstractModalAlertPopupPresenter m_verifyingPurchasePopupPresenter;

	public AbstractPurchaseBalanceAlertPresenter m_purchaseBalanceAlertPresenter;

	public AbstractModalAlertPopupPresenter m_purchaseFailedNoInternetAlertPresenter;

	public override StoreModel Model
	{
		get
		{
			return ServiceLocator.Get.GetService<StoreModel>();
		}
	}

	public override void Bind()
	{
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_UNABLE_BALANCE, OnPurchaseUnableBalance);
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_CONFIRMATION_REQUEST, OnPurchaseConfirmationRequest);
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_CONFIRMATION_CONFIRMED, OnPurchaseConfirmationConfirmed);
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_VERIFICATION_REQUEST, OnPurchaseVerificationRequest);
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_VERIFICATION_SUCCESS, OnPurchaseVerificationSuccess);
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_VERIFICATION_FAILURE, OnPurchaseVerificationFailure);
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_DOWNLOAD_URLS_REQUEST, OnPurchaseDownloadUrlsRequest);
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_DOWNLOAD_URLS_SUCCESS, OnPurchaseDownloadUrlsSuccess);
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_DOWNLOAD_URLS_FAILURE, OnPurchaseDownloadUrlsFailure);
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_COMPLETE_CONFIRMATION_REQUEST, OnPurchaseCompleteConfirmationRequest);
		NotificationBus.Get.RegisterListener(PurchaseNotifications.PURCHASE_COMPLETE_CONFIRMATION_CONFIRMED, OnPurchaseCompleteConfirmationConfirmed);
	}

	/// <summary>
	/// Nothing starts here; all work begins when a purchase notification arrives.
	/// </summary>
	public override void Go()
	{
	}

	/// <summary>
	/// Closes the progress and confirmation popups first, then removes every listener that Bind
	/// registered.
	/// </summary>
	public override void Unbind()
	{
		m_purchaseConfirmationPopupPresenter.Close();
		m_verifyingPurchasePopupPresenter.Close();
		m_purchaseErrorPopupPresenter.Close();
		m_downloadUrlsPopupPresenter.Close();
		m_purchaseCompletePopupPresenter.Close();
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_UNABLE_BALANCE, OnPurchaseUnableBalance);
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_CONFIRMATION_REQUEST, OnPurchaseConfirmationRequest);
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_CONFIRMATION_CONFIRMED, OnPurchaseConfirmationConfirmed);
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_VERIFICATION_REQUEST, OnPurchaseVerificationRequest);
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_VERIFICATION_SUCCESS, OnPurchaseVerificationSuccess);
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_VERIFICATION_FAILURE, OnPurchaseVerificationFailure);
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_DOWNLOAD_URLS_REQUEST, OnPurchaseDownloadUrlsRequest);
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_DOWNLOAD_URLS_SUCCESS, OnPurchaseDownloadUrlsSuccess);
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_DOWNLOAD_URLS_FAILURE, OnPurchaseDownloadUrlsFailure);
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_COMPLETE_CONFIRMATION_REQUEST, OnPurchaseCompleteConfirmationRequest);
		NotificationBus.Get.RemoveListener(PurchaseNotifications.PURCHASE_COMPLETE_CONFIRMATION_CONFIRMED, OnPurchaseCompleteConfirmationConfirmed);
	}

	private void OnPurchaseConfirmationRequest(Notification n)
	{
		Debug.Log("[" + Time.time + "] " + GetType() + "::OnPurchaseConfirmationRequest!");
		// The message body is expected to be the SongPackModel being bought.
		SongPackModel songPackModel = n.Body as SongPackModel;
		// Compares the pack price with the current gold note balance. For example, with a 30-note
		// pack and 20 notes held, 30 > 20, so the unable-balance message goes out; with exactly 30
		// held, the confirmation opens.
		if (songPackModel.GoldNotesQty > ((MyCurrencyModel)ServiceLocator.Get.GetService<MyGoldNotesModel>()).Qty)
		{
			// Goes back through the bus, so OnPurchaseUnableBalance in this class opens the
			// balance alert with the same pack.
			NotificationBus.Get.Dispatch(PurchaseNotifications.PURCHASE_UNABLE_BALANCE, songPackModel);
		}
		else
		{
			m_purchaseConfirmationPopupPresenter.Open(songPackModel);
		}
	}

	private void OnPurchaseConfirmationConfirmed(Notification n)
	{
		// The confirmation closes before the purchase starts; the verification and download steps
		// that follow arrive as separate notifications.
		m_purchaseConfirmationPopupPresenter.Close();
		SongPackModel songPackModel = n.Body as SongPackModel;
		// Only the pack's Id is handed to the store model.
		Model.PurchasePack(songPackModel.Id);
	}

	private void OnPurchaseVerificationRequest(Notification n)
	{
		m_verifyingPurchasePopupPresenter.Open();
	}

	private void OnPurchaseVerificationSuccess(Notification n)
	{
		m_verifyingPurchasePopupPresenter.Close();
	}

	private void OnPurchaseVerificationFailure(Notification n)
	{
		m_verifyingPurchasePopupPresenter.Close();
		PurchaseVerificationError purchaseVerificationError = n.Body as PurchaseVerificationError;
		// Network errors get the no-internet alert; every other error type goes to the generic
		// error popup, with the error as its model.
		if (purchaseVerificationError.ErrorType == ErrorType.NETWORK)
		{
			m_purchaseFailedNoInternetAlertPresenter.Open();
			return;
		}
		// Assigned before Open, so the popup already holds the error when it builds its text.
		m_purchaseErrorPopupPresenter.Model = purchaseVerificationError;
		m_purchaseErrorPopupPresenter.Open();
	}

	private void OnPurchaseDownloadUrlsRequest(Notification n)
	{
		m_downloadUrlsPopupPresenter.Open();
	}

	private void OnPurchaseDownloadUrlsSuccess(Notification n)
	{
		m_downloadUrlsPopupPresenter.Close();
	}

	/// <summary>
	/// A download-URL failure only closes the progress popup; no error alert is shown for it here.
	/// </summary>
	private void OnPurchaseDownloadUrlsFailure(Notification n)
	{
		m_downloadUrlsPopupPresenter.Close();
	}

	private void OnPurchaseCompleteConfirmationRequest(Notification n)
	{
		// Closing the download popup here as well keeps it from staying open if completion is
		// requested while it is still showing.
		m_downloadUrlsPopupPresenter.Close();
		m_purchaseCompletePopupPresenter.Open();
	}

	private void OnPurchaseCompleteConfirmationConfirmed(Notification n)
	{
		m_purchaseCompletePopupPresenter.Close();
		// Last step of the sequence: leaves the store for the song selection place.
		ServiceLocator.Get.GetService<AppController>().GoToPlace(SongSelectionScreen.PLACE);
	}

	private void OnPurchaseUnableBalance(Notification n)
	{
		// The body is passed through as the pack, which becomes the balance alert's model.
		m_purchaseBalanceAlertPresenter.Open(n.Body as SongPackModel);
	}
}
