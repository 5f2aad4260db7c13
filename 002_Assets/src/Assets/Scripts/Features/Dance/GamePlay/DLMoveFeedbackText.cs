using System.Collections;
using UnityEngine;

/** 
    A floating text ("+50", "Perfect!") that rises along its direction and fades, then goes back to its pool.
*/
public class DLMoveFeedbackText : MonoBehaviour
{
    public SpriteText m_text;
    public float m_duration = 1.5f;
    public float m_speed = 1f;

    private Vector3 m_dir = Vector3.up;

    public Vector3 Dir
    {
        set { m_dir = value; }
    }

    public void SetText(string text)
    {
        m_text.Text = text;
    }

    public void RiseAndFade()
    {
        StartCoroutine(DoRiseAndFade());
    }

    private IEnumerator DoRiseAndFade()
    {
        Color c = m_text.Color;
        float endTime = Time.time + m_duration;
        while (Time.time < endTime)
        {
            transform.position += m_dir * m_speed * Time.deltaTime;
            c.a = (endTime - Time.time) / m_duration;
            m_text.SetColor(c);
            yield return new WaitForEndOfFrame();
        }
        gameObject.SetActive(false);
    }
}
