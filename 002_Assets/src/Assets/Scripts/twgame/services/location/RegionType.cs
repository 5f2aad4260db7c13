/// <summary>
/// String keys for leaderboard region scopes, from global down to city.
/// </summary>
public class RegionType {
	public static string GLOBAL = "global";
	public static string COUNTRY = "country";
	public static string REGION = "region";
	public static string CITY = "city";
}
