/// <summary>
/// Parses a user's stored-location response into a TWServiceResponse carrying a TWLocationInfo. An
/// error attribute on the results element marks a GAME error. Closing country, region and city
/// elements fill the payload, with region going to StateName. No coordinates are read, so Latitude
/// and Longitude stay as the payload was created. LocationInfo is null for a missing or error
/// response.
/// </summary>
public class GetUserLocationInfoRequest : TWMonoXmlObjectServiceRequest<TWServiceResponse<TWLocationInfo>> {
	
	public GetUserLocationInfoRequest(QuameVio.Service.ServiceRequestContent req) : base(req)
	{
		SetMapper(new GetUserLocationInfoResponseParser());
	}
	
	internal class GetUserLocationInfoResponseParser : GenericMonoXmlObjectMapper<TWServiceResponse<TWLocationInfo>> {
		protected override void DoSelfOnStartElement (string name, Mono.Xml.SmallXmlParser.IAttrList attrs)
		{
			if (name == ELEM_RESULTS) {
				var N = attrs.Length;
				for (int i = 0; i < N; i++) {
					var n = attrs.GetName(i);
					if (n == ATTR_ERROR) {
						CurMappedObject.SetError(attrs.GetValue(i), ErrorType.GAME);
					}
				}
			}
		}
		
		protected override void DoSelfOnEndElement (string name)
		{
			var curLoc = CurMappedObject.Payload;
		    if (name == ELEM_COUNTRY) {
				curLoc.CountryName = GetElementContent();
		    } else if (name == ELEM_REGION) {
				curLoc.StateName = GetElementContent();
		    } else if (name == ELEM_CITY) {
				curLoc.CityName = GetElementContent();
		    }
		}
	}
	
	static string ELEM_RESULTS = "results";
	static string ELEM_COUNTRY = "country";
	static string ELEM_REGION = "region";
	static string ELEM_CITY = "city";
	static string ATTR_ERROR = "error";

	public TWLocationInfo LocationInfo {
		get {
			var res = MappedObject;
			if (res == null || res.IsError) {
				return null;
			}
			
			return res.Payload;
		}
	}
}
