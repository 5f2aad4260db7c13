// Stand-in for the Unity engine's Matrix4x4: translation, rotation and scale as one affine transform.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		private Vector3 m_translation;
		private Quaternion m_rotation;
		private Vector3 m_scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Matrix4x4 m;
			m.m_translation = pos;
			m.m_rotation = q;
			m.m_scale = s;
			return m;
		}

		public Vector3 MultiplyPoint(Vector3 p) { return m_translation + m_rotation * Vector3.Scale(m_scale, p); }

		public Matrix4x4 inverse
		{
			get
			{
				Quaternion inv = new Quaternion(-m_rotation.x, -m_rotation.y, -m_rotation.z, m_rotation.w);
				Vector3 s = new Vector3(1f / m_scale.x, 1f / m_scale.y, 1f / m_scale.z);
				return TRS(Vector3.Scale(s, inv * -m_translation), inv, s);
			}
		}

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			return TRS(a.MultiplyPoint(b.m_translation), a.m_rotation * b.m_rotation, Vector3.Scale(a.m_scale, b.m_scale));
		}
	}
}
