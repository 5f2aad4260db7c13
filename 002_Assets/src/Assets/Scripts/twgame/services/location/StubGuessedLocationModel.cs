/// <summary>
/// Exposes the base's configured location through the GuessedLocationModel interface, with no other
/// behaviour of its own.
/// </summary>
public class StubGuessedLocationModel : AbstractStubLocationModel, GuessedLocationModel
{
    #region LocationModel
    TWLocationInfo GuessedLocationModel.LocationInfo { get { return LocationInfo; } }
    bool GuessedLocationModel.IsLocationSet { get { return IsLocationSet; } }
    #endregion LocationModel
}
