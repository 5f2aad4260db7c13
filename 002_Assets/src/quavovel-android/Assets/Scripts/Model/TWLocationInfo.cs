/*
 * Holds a place as country, state and city names plus coordinates, writes it as JSON, and compares
 * places by name. Equality checks only the three names and ignores latitude and longitude. The
 * hash uses only CityName, so equal objects hash alike.
 */
using QuameVio.Service;
using RenleNo.Engine.Model;
using QuameVio.MVC.Model;
using LitJson;

public class TWLocationInfo : JsonWriteable, Model
{
    public TWLocationInfo()
    {
    }
	
	public TWLocationInfo(string countryName, string stateName, string cityName, double latitude, double longitude)
	{
		CountryName = countryName;
		StateName = stateName;
		CityName = cityName;
		Latitude = latitude;
		Longitude = longitude;
	}
	
	public string ToDefaultDisplayString()
	{
		// Example: city Austin, state Texas, country USA gives Austin / Texas / USA. With a null
		// or empty state it gives Austin / USA.
		return HasState() ? CityName + " / " + StateName + " / " + CountryName : CityName + " / " + CountryName;
	}

	//JsonWritable
   public void WriteJson(JsonWriter w) 
    {
	  // Writes one object with five properties, in the same order as the constructor's parameters.
	  w.WriteObjectStart();
	
	  JsonUtil.WriteProp("CountryName", this.CountryName, w);
   	  JsonUtil.WriteProp("StateName", this.StateName, w);
	  JsonUtil.WriteProp("CityName", this.CityName, w);
	  JsonUtil.WriteProp("Latitude", this.Latitude, w);
	  JsonUtil.WriteProp("Longitude", this.Longitude, w);
		
	  w.WriteObjectEnd();
    }

	public string CountryName { get; set; }
	
	public string StateName { get; set; }

	public string CityName { get; set; }

	public bool HasState()
	{
		return StateName != null && StateName.Length > 0;
	}
	
	public double Latitude { get; set;}
	
	public double Longitude { get; set;}
	
	public override bool Equals(object obj) 
	{
		// Any other type, including null, returns false before the typed overload runs.
		if (obj is TWLocationInfo) {
			return Equals((TWLocationInfo) obj);
		}
		return false;
	}
	
	public bool Equals(TWLocationInfo p) 
	{
		if (p == null) {
			return false;		
		}
		
		// String == compares values, so two null names count as a match.
		return 
			 this.CityName == p.CityName &&
			 this.StateName == p.StateName &&
			 this.CountryName == p.CountryName;
	}
	
	public override int GetHashCode()
	{
		// A null CityName hashes to 0, which stays consistent with Equals treating null names as
		// equal.
		return (CityName != null ? CityName.GetHashCode() : 0);
	}
	
	public override string ToString()
	{
		return "LocationInfo[country="+CountryName+", State="+StateName+", City="+CityName+
				", lat="+Latitude+", lng="+Longitude+"]";
	}
}
