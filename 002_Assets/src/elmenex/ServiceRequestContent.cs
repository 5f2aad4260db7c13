using UnityEngine;

namespace QuameVio.Service {
	/// <summary>
	/// One exchange with a service: the load of the request url.
	/// With no load (no service url), it is done at once with an error.
	/// </summary>
	public class ServiceRequestContent {
		private string m_url;
		private WWW m_www;

		public ServiceRequestContent(string url, WWW www) {
			m_url = url;
			m_www = www;
		}

		public string url {
			get{ return m_url; }
		}

		public virtual bool isDone {
			get{ return m_www == null || m_www.isDone; }
		}

		public virtual string error {
			get{ return m_www == null ? "No service url to send the request to" : m_www.error; }
		}

		public virtual string text {
			get{ return m_www == null ? null : m_www.text; }
		}
	}
}
