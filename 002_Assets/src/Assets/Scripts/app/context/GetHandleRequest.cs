public class GetHandleRequest : TWMonoXmlServiceRequest
{
    private static string ELEM_HANDLE	= "handle";
    private static string ATTR_TEMP		= "temp";

    private string m_handle;
    private bool m_isTemp;

    public GetHandleRequest(QuameVio.Service.ServiceRequestContent req) : base(req) { }

    public string Handle { get { return m_handle; } }

    public bool IsTemp { get { return m_isTemp; } }

    protected override void ReqOnStartElement(string name, IAttrList attrs)
    {
        base.ReqOnStartElement(name, attrs);
        if (name == ELEM_HANDLE) {
            m_isTemp = TWUtils.ParseBool(attrs.GetValue(ATTR_TEMP), false);
        }
    }

    protected override void ReqOnEndElement(string name)
    {
        base.ReqOnEndElement(name);
        if (name == ELEM_HANDLE) {
            m_handle = GetElementContent().Trim();
        }
    }
}
