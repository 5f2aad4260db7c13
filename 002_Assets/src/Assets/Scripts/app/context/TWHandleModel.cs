public class TWHandleModel : AbstractTWSModel<GetHandleRequest>, HandleModel
{
    private string m_handle;
    private bool m_isHandleTemp;

    public bool HasHandle
    {
        get { return !string.IsNullOrEmpty(m_handle); }
    }

    public bool IsHandleTemp
    {
        get { return m_isHandleTemp; }
    }

    public string Handle
    {
        get { return m_handle; }
    }

    public void UpdateHandle(string newHandle)
    {
        m_handle = newHandle;
        m_isHandleTemp = false;
    }

    protected override GetHandleRequest CreateLoadRequest()
    {
        return ServiceLocator.Get.GetService<HandleService>().GetHandle(AccountModel.UUID);
    }

    protected override void ProcessSuccessResponse(GetHandleRequest req)
    {
        m_handle = req.Handle;
        m_isHandleTemp = req.IsTemp;
    }

    protected override void DoUnload()
    {
        m_handle = null;
        m_isHandleTemp = false;
    }
}
