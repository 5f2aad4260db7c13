// Stand-in for the Unity engine's AudioClip: sound is a silent placeholder whose length comes
// from a WAV header (other data gives no length). A clip streamed from a WWW is ready to play, with
// its length, once the WWW is done.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		private float m_length;
		private WWW m_stream;

		public float length { get { Streamed(); return m_length; } private set { m_length = value; } }
		public bool isReadyToPlay { get { Streamed(); return m_stream == null; } }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		internal static AudioClip FromWWW(string name, WWW www)
		{
			AudioClip clip = new AudioClip(name, 0f);
			clip.m_stream = www;
			clip.Streamed();
			return clip;
		}

		private void Streamed()
		{
			if (m_stream != null && m_stream.isDone)
			{
				m_length = FromBytes(name, m_stream.bytes).length;
				m_stream = null;
			}
		}

		internal static AudioClip FromBytes(string name, byte[] data)
		{
			float len = 0f;
			if (data != null && data.Length >= 44 && data[0] == 'R' && data[1] == 'I' && data[8] == 'W')
			{
				int byteRate = System.BitConverter.ToInt32(data, 28);
				int pos = 12;
				while (pos + 8 <= data.Length)
				{
					int size = System.BitConverter.ToInt32(data, pos + 4);
					if (data[pos] == 'd' && data[pos + 1] == 'a' && data[pos + 2] == 't' && data[pos + 3] == 'a')
					{
						if (byteRate > 0) len = (float)size / byteRate;
						break;
					}
					pos += 8 + size;
				}
			}
			return new AudioClip(name, len);
		}
	}
}
