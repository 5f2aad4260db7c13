using System;

public class Notification
{
	object m_body;

	public Notification(object type, object body)
	{
		m_body = body;
	}

	public object Body
	{
		get{
			return m_body;
		}
	}
}
