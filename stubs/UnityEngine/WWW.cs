// Stand-in for the Unity engine's WWW: a real load of a file:// or http:// URL (GET, or POST with
// a form), done in the background; isDone turns true when it ends, with error set on failure.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		private static readonly HttpClient s_client = new HttpClient();
		internal static readonly List<WWW> Live = new List<WWW>();

		private readonly string m_url;
		private readonly Task<byte[]> m_task;

		public WWW(string url) : this(url, (byte[])null) { }

		public WWW(string url, WWWForm form) : this(url, form.data) { }

		public WWW(string url, byte[] postData) : this(url, postData, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_url = url;
			if (url.StartsWith("file://"))
			{
				string path = Uri.UnescapeDataString(url.Substring("file://".Length));
				m_task = File.Exists(path) ? Task.FromResult(File.ReadAllBytes(path))
					: Task.FromException<byte[]>(new FileNotFoundException("Couldn't open file " + path));
			}
			else
			{
				m_task = Fetch(url, postData, headers);
			}
			lock (Live) Live.Add(this);
		}

		private static async Task<byte[]> Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
			{
				req.Content = new ByteArrayContent(postData);
				req.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			}
			if (headers != null)
				foreach (KeyValuePair<string, string> h in headers) req.Headers.TryAddWithoutValidation(h.Key, h.Value);
			using (HttpResponseMessage resp = await s_client.SendAsync(req).ConfigureAwait(false))
			{
				if (!resp.IsSuccessStatusCode) throw new HttpRequestException((int)resp.StatusCode + " " + resp.ReasonPhrase);
				return await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
			}
		}

		public string url { get { return m_url; } }

		public bool isDone { get { return m_task.IsCompleted; } }

		public float progress { get { return isDone ? 1f : 0f; } }

		public string error
		{
			get
			{
				if (!m_task.IsCompleted || m_task.Status == TaskStatus.RanToCompletion) return null;
				Exception e = m_task.Exception != null ? m_task.Exception.GetBaseException() : null;
				return e != null ? e.Message : "canceled";
			}
		}

		public byte[] bytes { get { return m_task.Status == TaskStatus.RanToCompletion ? m_task.Result : new byte[0]; } }

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public AudioClip GetAudioClip(bool threeD)
		{
			return AudioClip.FromWWW(Path.GetFileNameWithoutExtension(new Uri(m_url).AbsolutePath), this);
		}

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(0, 0);
				t.LoadImage(bytes);
				return t;
			}
		}

		public AssetBundle assetBundle
		{
			get
			{
				AssetBundle bundle = new AssetBundle();
				bundle.mainAsset = AssetBundle.Build != null ? AssetBundle.Build(bytes) : new TextAsset(bytes);
				return bundle;
			}
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? "").Replace("%20", "+"); }

		public void Dispose() { }
	}
}
