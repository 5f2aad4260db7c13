public class GoldNoteRequestPurchaseResponseModel : Model
{
    private RequestPurchaseResponseCode m_responseCode;

    public GoldNoteRequestPurchaseResponseModel(RequestPurchaseResponseCode responseCode)
    {
        m_responseCode = responseCode;
    }

    public RequestPurchaseResponseCode ResponseCode { get { return m_responseCode; } }
}
