using System.Collections.Generic;

public class NotificationManager
{
	Dictionary<object, List<NotificationTypeListener>> m_listeners = new Dictionary<object, List<NotificationTypeListener>>();

	public NotificationManager()
	{
	}

	public void RegisterListener<T>(T type, NotificationTypeListener listener)
	{
		List<NotificationTypeListener> list;
		if(!m_listeners.TryGetValue(type, out list)){
			list = new List<NotificationTypeListener>();
			m_listeners[type] = list;
		}
		if(!list.Contains(listener)){
			list.Add(listener);
		}
	}

	public void RemoveListener<T>(T type, NotificationTypeListener listener)
	{
		List<NotificationTypeListener> list;
		if(m_listeners.TryGetValue(type, out list)){
			list.Remove(listener);
		}
	}

	public void Dispatch<T>(T type)
	{
		Dispatch<T>(type, null);
	}

	public void Dispatch<T>(T type, object body)
	{
		List<NotificationTypeListener> list;
		if(m_listeners.TryGetValue(type, out list)){
			Notification n = new Notification(type, body);
			foreach(NotificationTypeListener listener in list.ToArray()){
				listener(n);
			}
		}
	}
}
