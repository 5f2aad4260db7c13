/// <summary>
/// Parameter names of the TWS game server's requests.
/// </summary>
public static class TWParam {
	public const string ALERT = "alert";
	public const string APP = "app";
	public const string BADGE = "badge";
	public const string BUILD = "build";
	public const string BUTTON = "button";
	public const string CHART = "chart";
	public const string DATE = "date";
	public const string EMAIL = "email";
	public const string ICC = "icc";
	public const string ID = "id";
	public const string IS_SAMPLE = "is_sample";
	public const string LATITUDE = "latitude";
	public const string LIMIT = "limit";
	public const string LOCALE = "locale";
	public const string LONGITUDE = "longitude";
	public const string MESSAGE = "message";
	public const string PACK_ID = "pack_id";
	public const string RECEIPT = "receipt";
	public const string SCORE = "score";
	public const string SENDER = "sender";
	public const string SIGNATURE = "signature";
	public const string SIGNED_DATA = "signed_data";
	public const string SONG_ID = "song_id";
	public const string SOUND = "sound";
	public const string START = "start";
	public const string TARGET = "target";
	public const string TOKEN = "token";
	public const string TOP = "top";
	public const string TYPE = "type";
	public const string UDID = "udid";
	public const string USERS = "users";
	public const string UUID = "uuid";
	public const string VERSION = "version";
}
