// Stand-in for the PlayHaven SDK (a native ad/content SDK): a request is logged when sent.
namespace PlayHaven
{
	public class ContentRequest
	{
		private readonly string m_placement;

		public ContentRequest(string token, string secret, string placement) { m_placement = placement; }

		public void Send() { UnityEngine.Debug.Log("PlayHaven.ContentRequest.Send " + m_placement); }
	}
}
