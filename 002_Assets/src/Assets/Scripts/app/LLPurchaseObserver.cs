using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class LLPurchaseObserver : MonoBehaviour, PurchaseObserver
{
    private GoldNoteStoreService m_goldNoteStoreService;
    private FulfillPurchaseService m_fulfillPurchaseService;

    public void OnBillingSupported(string trueFalse)
    {
        ServiceLocator.Get.GetService<GoldNoteStoreModel>().IsBillingSupported = TWUtils.ParseBool(trueFalse, false);
    }

    public void OnPurchaseStateChange(string purchaseStateChangeJsonMsg)
    {
        Dictionary<string, string> msg = JsonMapper.ToObject<Dictionary<string, string>>(purchaseStateChangeJsonMsg);
        StartCoroutine(CreditPurchases(msg["signedData"], msg["signature"]));
    }

    public void OnRequestPurchaseResponse(string requestPurchaseResponseJsonMsg)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::OnRequestPurchaseResponse(" + requestPurchaseResponseJsonMsg + ")");
        Dictionary<string, string> msg = JsonMapper.ToObject<Dictionary<string, string>>(requestPurchaseResponseJsonMsg);
        RequestPurchaseResponseCode code = (RequestPurchaseResponseCode)TWUtils.ParseInt(msg["responseCode"], (int)RequestPurchaseResponseCode.RESULT_ERROR);
        NotificationBus.Get.Dispatch(LLNotifications.GOLD_NOTE_REQUEST_PURCHASE_RESPONSE, new GoldNoteRequestPurchaseResponseModel(code));
        if (code == RequestPurchaseResponseCode.RESULT_USER_CANCELED)
        {
            NotificationBus.Get.Dispatch(LLNotifications.GOLD_NOTE_PURCHASE_CANCELLED);
        }
    }

    public void OnIOSPurchaseAccepted(string ProductID, string receipt)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::OnIOSPurchaseAccepted(" + ProductID + ")");
    }

    private IEnumerator CreditPurchases(string signedData, string signature)
    {
        NotificationBus.Get.Dispatch(LLNotifications.GOLD_NOTES_UPDATING_START);
        string uuid = ServiceLocator.Get.GetService<AccountModel>().UUID;
        PurchaseService purchaseService = ServiceLocator.Get.GetService<PurchaseService>();

        if (m_goldNoteStoreService == null)
        {
            m_goldNoteStoreService = gameObject.AddComponent<GoldNoteStoreService>();
            m_fulfillPurchaseService = gameObject.AddComponent<FulfillPurchaseService>();
        }
        VerifyAndProcessPurchaseStateChangeRequest goldNotes = m_goldNoteStoreService.VerifyAndProcessPurchaseStateChanges(uuid, signedData, signature);
        yield return StartCoroutine(goldNotes.Execute(this));
        if (!goldNotes.IsError)
        {
            foreach (CreditGoldNotePurchaseTransaction transaction in goldNotes.Transactions)
            {
                purchaseService.CommitPurchaseTransaction(transaction.NotificationId);
            }
        }

        FulfillPurchasesRequest packs = m_fulfillPurchaseService.FulfillAndroidPurchase(uuid, signedData, signature);
        yield return StartCoroutine(packs.Execute(this));
        if (packs.Success && packs.MappedObject.Payload.songPackFulfillmentResultList != null)
        {
            foreach (SongPackFulfillmentResult pack in packs.MappedObject.Payload.songPackFulfillmentResultList)
            {
                if (pack.fulfillmentSucceeded)
                {
                    ServiceLocator.Get.GetService<StoreModel>().FulfillSongPackPurchase(pack.packId);
                    purchaseService.CommitPurchaseTransaction(pack.notificationId);
                }
            }
        }

        ServiceLocator.Get.GetService<MyGoldNotesModel>().Reload();
        NotificationBus.Get.Dispatch(LLNotifications.GOLD_NOTES_UPDATING_STOP);
    }
}
