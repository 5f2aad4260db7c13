/// <summary>
/// Parses a location lookup response into a TWServiceResponse carrying a TWLocationInfo. An error
/// attribute on the location element marks the response as a GAME error with that text. Closing
/// country, region, city, latitude and longitude elements fill the payload, with region stored as
/// StateName and unparsable coordinates read as 0. Validation fails when no object was mapped or
/// both coordinates are 0, so a reply of (0,0) is rejected the way UnityGPSLocationModel rejects a
/// (0,0) fix. LocationInfo returns the payload, or null when nothing was mapped or the response
/// carries an error.
/// </summary>
public class GetLocationInfoRequest : TWMonoXmlObjectServiceRequest<TWServiceResponse<TWLocationInfo>> {
	
	public GetLocationInfoRequest(QuameVio.Service.ServiceRequestContent req) : base(req)
	{
		SetMapper(new GetLocationInfoResponseParser());
	}
	
	internal class GetLocationInfoResponseParser : GenericMonoXmlObjectMapper<TWServiceResponse<TWLocationInfo>> {
		protected override void DoSelfOnStartElement (string name, Mono.Xml.SmallXmlParser.IAttrList attrs)
		{
			if (name == ELEM_LOCATION) {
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
			else if (name == ELEM_LATITUDE) {
				curLoc.Latitude = TWUtils.ParseFloat(GetElementContent(), 0);
			}
			else if (name == ELEM_LONGITUDE) {
				curLoc.Longitude = TWUtils.ParseFloat(GetElementContent(), 0);
			}
		}
		
        public override bool IsMappedObectValid (out string error)
        {
            if (!base.IsMappedObectValid(out error)) {
                return false;
            }
            var result = CurMappedObject;
            if (result == null) {
                error = "Mapped object is null";
            }
            else if (result.Payload.Latitude == 0 && result.Payload.Longitude == 0) {
                error = "Latitude and longitude cannot both be 0";
            }
            else {
                error = null;
            }
            return error == null;
        }
	}
	
	static string ELEM_LOCATION = "location";
	static string ELEM_COUNTRY = "country";
	static string ELEM_REGION = "region";
	static string ELEM_CITY = "city";
    static string ELEM_LATITUDE = "latitude";
    static string ELEM_LONGITUDE = "longitude";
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
