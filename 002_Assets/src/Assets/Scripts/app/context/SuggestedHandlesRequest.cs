using System.Collections.Generic;

public class SuggestedHandlesRequest : TWMonoXmlServiceRequest
{
    private static string ELEM_HANDLE = "handle";

    private List<string> m_suggestedHandles = new List<string>();

    public SuggestedHandlesRequest(QuameVio.Service.ServiceRequestContent req) : base(req) { }

    public List<string> SuggestedHandles { get { return m_suggestedHandles; } }

    protected override void ReqOnEndElement(string name)
    {
        base.ReqOnEndElement(name);
        if (name == ELEM_HANDLE) {
            m_suggestedHandles.Add(GetElementContent().Trim());
        }
    }
}
