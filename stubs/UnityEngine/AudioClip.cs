// Stand-in for the Unity engine's AudioClip: sound is a silent placeholder whose length comes
// from a WAV header (other data gives no length).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; private set; }
		public bool isReadyToPlay { get { return true; } }

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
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
