// Stand-in for the PlayHaven SDK (a native ad/content SDK): a request is logged when sent.
namespace PlayHaven
{
	public class OpenRequest
	{
		private readonly string m_token;

		public OpenRequest(string token, string secret) { m_token = token; }

		public void Send() { UnityEngine.Debug.Log("PlayHaven.OpenRequest.Send " + m_token); }
	}
}
