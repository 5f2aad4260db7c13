// Stand-in for the Unity engine's WWWForm: fields sent url-encoded in a POST body.
using System.Text;

namespace UnityEngine
{
	public class WWWForm
	{
		private readonly StringBuilder m_body = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (m_body.Length > 0) m_body.Append('&');
			m_body.Append(WWW.EscapeURL(fieldName)).Append('=').Append(WWW.EscapeURL(value));
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(m_body.ToString()); } }
	}
}
