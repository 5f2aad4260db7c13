using UnityEngine;

namespace QuameVio.Service {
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
