/*
 * Parses replies to the referral calls: a success element can mark the request failed, and a
 * referrals element supplies the count.
 */
using UnityEngine;

public class ReferAFriendRequest: TWMonoXmlServiceRequest
{
	public ReferAFriendRequest(QuameVio.Service.ServiceRequestContent req) : base(req)
	{
		Referrals = 0;
	}
	
    private static string ELEM_SUCCESS = "success";
    private static string ELEM_REFERRALS = "referrals";

	
	public int Referrals { get; set; }
	
	protected override void ReqOnEndElement(string name)
    {
        base.ReqOnEndElement(name);
        if (name == ELEM_SUCCESS)
        {
            bool success = false;
            int errorCode = 0;
            string elemContent = GetElementContent();
            // "true" clears the error code; any other text is tried as an integer. So "0" also
            // counts as success, "3" fails with message "3", and "false" or any other text fails
            // with code 1.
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
		else if(name == ELEM_REFERRALS)
		{
			int referrals = 0;
			
			// An unparsable count keeps the previous value, which is 0 unless set before.
			if(int.TryParse(GetElementContent(), out referrals))
			{
				Referrals = referrals;
			}
		}
    }
	
}
