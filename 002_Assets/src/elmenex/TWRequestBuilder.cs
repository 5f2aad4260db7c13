using System.Text;
using QuameVio.Service;
using UnityEngine;

public class TWRequestBuilder {
	private const string PARAM_ACTION = "action";

	private static string s_serviceUrl;

	private StringBuilder m_query = new StringBuilder();
	private WWWForm m_postForm;

	public TWRequestBuilder(string method) {
		AddParam(PARAM_ACTION, method);
	}

	public static string ServiceUrl {
		get{ return s_serviceUrl; }
		set{ s_serviceUrl = value; }
	}

	public TWRequestBuilder AddParam(string name, string value) {
		m_query.Append(m_query.Length == 0 ? "?" : "&");
		m_query.Append(WWW.EscapeURL(name)).Append("=").Append(WWW.EscapeURL(value));
		return this;
	}

	public TWRequestBuilder AddParam(string name, int value) {
		return AddParam(name, value.ToString());
	}

	public TWRequestBuilder AddPostParam(string name, string value) {
		if (m_postForm == null) {
			m_postForm = new WWWForm();
		}
		m_postForm.AddField(name, value);
		return this;
	}

	public ServiceRequestContent Execute() {
		if (s_serviceUrl == null) {
			return new ServiceRequestContent(null, null);
		}
		string url = s_serviceUrl + m_query;
		WWW www = m_postForm != null ? new WWW(url, m_postForm) : new WWW(url);
		return new ServiceRequestContent(url, www);
	}
}
