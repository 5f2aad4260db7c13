// Stand-in for the TWS game server: the parameters of one request, from the query string and,
// for a POST, the form-encoded body.
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Web;

public class TwsRequest
{
	private NameValueCollection m_params = new NameValueCollection();

	public TwsRequest(HttpListenerRequest req)
	{
		m_params.Add(req.QueryString);
		if (req.HasEntityBody) {
			using (StreamReader reader = new StreamReader(req.InputStream, req.ContentEncoding)) {
				m_params.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
			}
		}
	}

	/// <summary>
	/// The parameter's value, or null when the request has none.
	/// </summary>
	public string Get(string name)
	{
		return m_params[name];
	}
}
