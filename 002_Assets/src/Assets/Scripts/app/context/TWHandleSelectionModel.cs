using System.Collections;
using System.Collections.Generic;

public class TWHandleSelectionModel : AbstractTWSModel<SuggestedHandlesRequest>, HandleSelectionModel
{
    private string m_selectedHandle;
    private List<string> m_suggestedHandles = new List<string>();

    public string SelectedHandle
    {
        get { return m_selectedHandle; }
        set { m_selectedHandle = value; }
    }

    public List<string> SuggestedHandles
    {
        get { return m_suggestedHandles; }
    }

    public void SetHandle(string desiredHandle, QuameVio.Service.ServiceAsyncResponseHandler<SetHandleRequest> resHandler)
    {
        StartCoroutine(DoSetHandle(desiredHandle, resHandler));
    }

    protected override SuggestedHandlesRequest CreateLoadRequest()
    {
        return HandleService.GetSuggestedHandles(AccountModel.UUID, m_selectedHandle);
    }

    protected override void ProcessSuccessResponse(SuggestedHandlesRequest req)
    {
        m_suggestedHandles = req.SuggestedHandles;
    }

    protected override void DoUnload()
    {
        m_suggestedHandles = new List<string>();
    }

    private IEnumerator DoSetHandle(string desiredHandle, QuameVio.Service.ServiceAsyncResponseHandler<SetHandleRequest> resHandler)
    {
        SetHandleRequest req = HandleService.SetHandle(AccountModel.UUID, desiredHandle);
        yield return StartCoroutine(req.Execute(this));
        if (!req.IsError) {
            m_selectedHandle = desiredHandle;
            ServiceLocator.Get.GetService<HandleModel>().UpdateHandle(desiredHandle);
        }
        resHandler.HandleResponse(req);
    }

    private HandleService HandleService
    {
        get { return ServiceLocator.Get.GetService<HandleService>(); }
    }
}
