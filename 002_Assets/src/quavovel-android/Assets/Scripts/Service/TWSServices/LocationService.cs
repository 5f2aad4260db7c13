/*
 * Builds server requests for location lookups and saves. Each method names a call in
 * TWRequestBuilder, adds its parameters and wraps the executed result in a typed request object.
 * Coordinates use nine decimal places in invariant culture, so a comma-decimal locale cannot
 * change the text.
 */
using System;
using System.Globalization;
using QuameVio.Service;
using UnityEngine;

public class LocationService : MonoBehaviour 
{
	public GetLocationInfoRequest GetLocationInfoForCoordinates(float latitude, float longitude)
	{
		TWRequestBuilder builder = new TWRequestBuilder("getLocationInfoXML")
			.AddParam(TWParam.LATITUDE, FormatCoord(latitude))
				.AddParam(TWParam.LONGITUDE, FormatCoord(longitude));
		
		return new GetLocationInfoRequest(builder.Execute());	
	}
	
	public GetLocationInfoRequest GuessLocationInfo()
	{
		// Sends the call with no coordinate or user parameters.
		TWRequestBuilder builder = new TWRequestBuilder("getLocationInfoXML");		
		return new GetLocationInfoRequest(builder.Execute());	
	}
	
	public GetUserLocationInfoRequest GetUserLocation(string uuid)
	{
		TWRequestBuilder builder = new TWRequestBuilder("getUserLocationXML")
			.AddParam(TWParam.UUID, uuid);
		
		return new GetUserLocationInfoRequest(builder.Execute());	
	}
	
	public SaveUserLocationRequest ForgetUserLocation(string uuid)
	{
		// Forgetting is a save of coordinates 0,0 for the user.
		return SaveUserLocation(uuid, 0, 0);
	}
	
	public SaveUserLocationRequest SaveUserLocation(string uuid, double latitude, double longitude)
	{
		TWRequestBuilder builder = new TWRequestBuilder("setUserLocationXML")
			.AddParam(TWParam.UUID, uuid)
				.AddParam(TWParam.LATITUDE, FormatCoord(latitude))
				.AddParam("long", FormatCoord(longitude));
		
		return new SaveUserLocationRequest(builder.Execute());	
	}

	private string FormatCoord(double coord)
	{
		// Example: 12.5 becomes 12.500000000.
		return String.Format(CultureInfo.InvariantCulture, "{0:0.000000000}", coord); 		
	}

	
}
