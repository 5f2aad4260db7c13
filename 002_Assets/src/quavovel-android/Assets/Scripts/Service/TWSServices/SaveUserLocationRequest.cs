/// <summary>
/// Typed wrapper for the content built by LocationService.SaveUserLocation, adding nothing to its
/// base.
/// </summary>
public class SaveUserLocationRequest : TWMonoXmlServiceRequest
{
	public SaveUserLocationRequest(QuameVio.Service.ServiceRequestContent req) : base(req)
	{
	}


}
