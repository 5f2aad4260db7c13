public class NotificationBus : NotificationManager
{
	static NotificationBus s_instance = new NotificationBus();

	public static NotificationBus Get
	{
		get{
			return s_instance;
		}
	}
}
