public class SetHandleRequest : TWMonoXmlServiceRequest
{
    private static string ELEM_SUCCESS = "success";

    public SetHandleRequest(QuameVio.Service.ServiceRequestContent req) : base(req) { }

    protected override void ReqOnEndElement(string name)
    {
        base.ReqOnEndElement(name);
        if (name == ELEM_SUCCESS) {
            string content = GetElementContent();
            bool success;
            if (!bool.TryParse(content, out success) || !success) {
                SetError(content, ErrorType.LogicalResponse);
            }
        }
    }
}
