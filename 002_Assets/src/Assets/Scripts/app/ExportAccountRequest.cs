public class ExportAccountRequest : TWMonoXmlServiceRequest
{
    private static string ELEM_CODE		= "code";
    private static string ATTR_ERROR	= "error";

    private string m_code;

    public ExportAccountRequest(QuameVio.Service.ServiceRequestContent req) : base(req) { }

    public string Code { get { return m_code; } }

    protected override void ReqOnStartElement(string name, IAttrList attrs)
    {
        base.ReqOnStartElement(name, attrs);
        if (name == ELEM_CODE) {
            string error = attrs.GetValue(ATTR_ERROR);
            if (error != null) {
                SetError(error, ErrorType.LogicalResponse);
            }
        }
    }

    protected override void ReqOnEndElement(string name)
    {
        base.ReqOnEndElement(name);
        if (name == ELEM_CODE) {
            m_code = GetElementContent().Trim();
            if (m_code.Length == 0 && Error == null) {
                SetError("No transfer code in response: " + Request.text, ErrorType.LogicalResponse);
            }
        }
    }
}
