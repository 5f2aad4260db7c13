public class ImportAccountRequest : TWMonoXmlServiceRequest
{
    private static string ELEM_SUCCESS = "success";

    private int m_errorCode;

    public ImportAccountRequest(QuameVio.Service.ServiceRequestContent req) : base(req) { }

    public int ErrorCode { get { return m_errorCode; } }

    protected override void ReqOnEndElement(string name)
    {
        base.ReqOnEndElement(name);
        if (name == ELEM_SUCCESS) {
            string content = GetElementContent();
            bool success;
            if (!bool.TryParse(content, out success) || !success) {
                m_errorCode = TWUtils.ParseInt(content, 0);
                SetError(content, ErrorType.TRANSFER_ACCOUNT_IMPORT_ERROR);
            }
        }
    }
}
