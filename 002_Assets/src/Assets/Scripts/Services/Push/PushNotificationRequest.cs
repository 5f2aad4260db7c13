/*
 * Parses replies to the push-notification calls, failing the request when the success element does
 * not hold a success value.
 */
using UnityEngine;

public class PushNotificationRequest: TWMonoXmlServiceRequest
{
	public PushNotificationRequest(QuameVio.Service.ServiceRequestContent req) : base(req) {}
	
    private static string ELEM_SUCCESS = "success";
		
	protected override void ReqOnEndElement(string name)
    {
        base.ReqOnEndElement(name);
        if (name == ELEM_SUCCESS)
        {
            bool success = false;
            int errorCode = 0;
            string elemContent = GetElementContent();
            // Same rule as the referral reply: "true" or any text parsing as 0 succeeds, other
            // integers fail with their own text, and anything else fails with code 1.
            if (bool.TryParse(elemContent, out success) && success)
            {
                errorCode = 0;
            }
            else if(!int.TryParse(elemContent, out errorCode))
            {
                errorCode = 1;
            }
            if(errorCode != 0)
            {
                SetError(elemContent, ErrorType.PARSING_ERROR);
            }
        }
    }
}
