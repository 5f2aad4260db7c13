/// <summary>
/// Holds display text, a parser command string and the Id reported on open.
/// </summary>
public class PushNotificationDataModel : Model
{
	//push stuff
	
	public string PushNotificationText{get;set;}
	
	public string CommandString{get;set;}
	
	public string Id{get;set;}
	
}
