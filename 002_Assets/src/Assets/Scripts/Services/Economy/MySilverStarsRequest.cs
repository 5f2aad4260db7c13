/*
 * Parses the silver-star quantity from an XML reply; one request type serves both the get and the
 * set calls.
 */
using UnityEngine;

public class MySilverStarsRequest : TWMonoXmlServiceRequest, GetCurrencyRequest, AddCurrencyRequest
{
	private static string ELEM_SILVERSTARS 	= "silverstars";
	private static string ATTR_ERROR			= "error";
	
	private int m_qty;
	public int Qty { get { return m_qty; } }
	
	public MySilverStarsRequest(QuameVio.Service.ServiceRequestContent req) : base(req) {  }
	
	protected override void ReqOnStartElement(string name, IAttrList attrs)
    {
        base.ReqOnStartElement(name, attrs);
		// An error attribute on the element marks the whole request failed, with its text as the
		// message.
		if(name == ELEM_SILVERSTARS)
		{
			string error = attrs.GetValue(ATTR_ERROR);
			if(error != null)
			{
				SetError(error, ErrorType.PARSING_ERROR);
			}
		}
	}
	
	protected override void ReqOnEndElement(string name)
    {
        base.ReqOnEndElement(name);
        if (name == ELEM_SILVERSTARS)
        {
            // On a failed parse Qty stays 0. A parse error is set only if the error attribute has
            // not already set one, so the server's message wins.
            if (!int.TryParse(GetElementContent(), out m_qty))
            {
                if (Error == null)
                {
                    SetError("nable to parse silver stars qty from response: " + Request.text, ErrorType.PARSE_ERROR);
                }
            }
        }
    }
}
