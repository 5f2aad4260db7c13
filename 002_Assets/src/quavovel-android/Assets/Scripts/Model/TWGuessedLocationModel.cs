/*
 * Loads a guessed location through LocationService.GuessLocationInfo and keeps the returned
 * TWLocationInfo until DoUnload clears it. IsLocationSet is true only while one is held.
 */
using RenleNo.Engine.Model;
using QuameVio.Service;
using QuameVio.MVC.Model;

public class TWGuessedLocationModel : AbstractTWSModel<GetLocationInfoRequest>, GuessedLocationModel
{
	
	public LocationService m_locationService;
	
	private TWLocationInfo m_locationInfo;



	public TWLocationInfo LocationInfo {
		get { return m_locationInfo; }
	}

	public bool IsLocationSet {
		get { return m_locationInfo != null; }
	}

	
	protected override GetLocationInfoRequest CreateLoadRequest()
	{
		return GetLocationService().GuessLocationInfo();
	}
	
	protected override void ProcessSuccessResponse(GetLocationInfoRequest req)
	{
		m_locationInfo = req.LocationInfo; 
	}
	
	protected override void DoUnload()
	{
		m_locationInfo = null;	
	}
	

	
	protected LocationService GetLocationService()
	{
		// If no LocationService was assigned, one is added to this GameObject on first use and
		// reused afterwards.
		if (m_locationService == null) {
			m_locationService = gameObject.AddComponent<LocationService>();				
		}
		return m_locationService;
	}
	
	
}
