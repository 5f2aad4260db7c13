using System;

public class Notification
{
	object m_type;
	object m_body;

	public Notification(object type, object body)
	{
		m_type = type;
		m_body = body;
	}

	public object Type
	{
		get{
			return m_type;
		}
	}

	public object Body
	{
		get{
			return m_body;
		}
	}
}
