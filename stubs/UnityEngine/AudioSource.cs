// Stand-in for the Unity engine's AudioSource: plays silently; its time advances with game time while
// playing and it stops at the clip's end unless it loops.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		private AudioClip m_clip;
		private bool m_playing;
		private float m_time;
		private float m_lastUpdate;

		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;

		public AudioClip clip
		{
			get { return m_clip; }
			set { m_clip = value; m_time = 0f; m_playing = false; }
		}

		public float time
		{
			get { Advance(); return m_time; }
			set { Advance(); m_time = value; }
		}

		public bool isPlaying { get { Advance(); return m_playing; } }

		public void Play()
		{
			Advance();
			if (m_clip == null) return;
			m_playing = true;
			Debug.Log("AudioSource.Play " + m_clip.name + " at volume " + volume);
			if (m_clip.length > 0f && m_time >= m_clip.length) m_time = 0f;
		}

		public void Pause() { Advance(); m_playing = false; }

		public void Stop() { Advance(); m_playing = false; m_time = 0f; }

		public void PlayOneShot(AudioClip clip) { Debug.Log("AudioSource.PlayOneShot " + (clip != null ? clip.name : "null")); }

		private void Advance()
		{
			float now = Time.time;
			if (m_playing && m_clip != null)
			{
				m_time += (now - m_lastUpdate) * pitch;
				if (m_time >= m_clip.length)
				{
					if (loop && m_clip.length > 0f) m_time %= m_clip.length;
					else { m_time = m_clip.length; m_playing = false; }
				}
			}
			m_lastUpdate = now;
		}
	}
}
