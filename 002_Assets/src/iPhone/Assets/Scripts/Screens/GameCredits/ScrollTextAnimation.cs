using UnityEngine;

// Rolls the credits: moves its object up at m_speed while scrolling, starting over each m_distance.
public class ScrollTextAnimation : MonoBehaviour {
	public float m_speed = 0.3f;
	public float m_distance = 6f;

	private Vector3 m_start;
	private bool m_scrolling;

	public void Scroll(bool scroll) {
		if (scroll && !m_scrolling) {
			m_start = transform.localPosition;
		} else if (!scroll && m_scrolling) {
			transform.localPosition = m_start;
		}
		m_scrolling = scroll;
	}

	void Update() {
		if (!m_scrolling) {
			return;
		}
		Vector3 pos = transform.localPosition;
		pos.y += m_speed * Time.deltaTime;
		if (pos.y - m_start.y > m_distance) {
			pos.y = m_start.y;
		}
		transform.localPosition = pos;
	}
}
