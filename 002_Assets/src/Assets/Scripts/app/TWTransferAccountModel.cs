using System.Collections;
using UnityEngine;

public class TWTransferAccountModel : AbstractCoLoadableModel, TransferAccountModel
{
    public static string EXPORT_ACCOUNT	= "exportAccount";
    public static string IMPORT_ACCOUNT	= "importAccount";
    public static string PARAM_CODE		= "code";

    public void ExportAccount()
    {
        StartCoroutine(DoExportAccount());
    }

    public void ImportAccount(string code)
    {
        StartCoroutine(DoImportAccount(code));
    }

    protected override IEnumerator DoLoadCoroutine()
    {
        LoadSuccess();
        yield break;
    }

    protected override void DoUnload()
    {
    }

    private IEnumerator DoExportAccount()
    {
        TWRequestBuilder builder = new TWRequestBuilder(EXPORT_ACCOUNT)
            .AddParam(TWParam.UUID, UUID);
        ExportAccountRequest req = new ExportAccountRequest(builder.Execute());
        yield return StartCoroutine(req.Execute(this));
        if (req.IsError) {
            Debug.LogError("[" + Time.time + "] " + GetType() + "::ExportAccount error: " + req.Error);
            NotificationBus.Get.Dispatch(LLNotifications.TRANSFER_ACCOUNT_EXPORT_ERROR);
        } else {
            NotificationBus.Get.Dispatch(LLNotifications.TRANSFER_ACCOUNT_EXPORT_SUCCESS, req.Code);
        }
    }

    private IEnumerator DoImportAccount(string code)
    {
        TWRequestBuilder builder = new TWRequestBuilder(IMPORT_ACCOUNT)
            .AddParam(TWParam.UUID, UUID)
            .AddParam(PARAM_CODE, code);
        ImportAccountRequest req = new ImportAccountRequest(builder.Execute());
        yield return StartCoroutine(req.Execute(this));
        if (req.IsError) {
            Debug.LogError("[" + Time.time + "] " + GetType() + "::ImportAccount error: " + req.Error);
            NotificationBus.Get.Dispatch(LLNotifications.TRANSFER_ACCOUNT_IMPORT_ERROR, req.ErrorCode);
        } else {
            // this device now holds the imported account: its balances load again
            ServiceLocator.Get.GetService<MyGoldNotesModel>().Reload();
            ServiceLocator.Get.GetService<MySilverStarsModel>().Reload();
            NotificationBus.Get.Dispatch(LLNotifications.TRANSFER_ACCOUNT_IMPORT_SUCCESS);
        }
    }

    private string UUID
    {
        get { return ServiceLocator.Get.GetService<AccountModel>().UUID; }
    }
}
