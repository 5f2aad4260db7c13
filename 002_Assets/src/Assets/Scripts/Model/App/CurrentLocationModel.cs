/// <summary>
/// Loadable location store; updating and forgetting a location each take a save flag.
/// </summary>
public interface CurrentLocationModel : LoadableModel {
	
	TWLocationInfo LocationInfo{ get; }

	bool IsLocationSet{ get; }

	void UpdateLocation(TWLocationInfo location, bool save);
	
	void ForgetLocation(bool save);
	
}
