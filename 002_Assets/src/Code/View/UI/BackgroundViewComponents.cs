/*
 * RotateAnimation spins its object continuously. SpeakerAnimation draws the speaker as two stacked
 * copies of a prefab sprite, pausing each on a frame and fading the upper one towards the next
 * frame; it loops by itself in Update after PlayAnim, or is driven through DrawSpeakersAtPct while
 * stopped.
 */
using UnityEngine;

public class RotateAnimation : MonoBehaviour
{
	private Transform	m_transform;
	
	public float m_rotDegreesPerSec = 720.0f;	
	
	private void Start()
	{
		m_transform = transform;
	}
	
	private void Update()
	{
		// Scaling by Time.deltaTime keeps the spin at m_rotDegreesPerSec whatever the frame rate;
		// the default 720 is two turns a second.
		Quaternion q = Quaternion.AngleAxis(m_rotDegreesPerSec * Time.deltaTime, Vector3.back);
		m_transform.rotation *= q;
		
	}
}

public class SpeakerAnimation : MonoBehaviour
{
	public PackedSprite 			m_speakerPrefab;
	public LLSpritePlacement 		m_blackSpeakerEdgeLeft;
	public LLSpritePlacement 		m_blackSpeakerEdgeRight;
	
	private static Color 		COLOR_WHITE			= Color.white;
	/// <summary>
	/// One loop lasts 20000 / 30, about 666.7 ms.
	/// </summary>
	private static float		ANIM_LEN_MILLIS		= 20000.0f / 30.0f;
	private	bool				m_playing			= false;
	private	float				m_startTime			= 0.0f;	
	private PackedSprite 		m_speakerLayer1 	= null;
	private PackedSprite		m_speakerLayer2 	= null;
	private bool				m_blackEdgesInit	= false;
	
	public void PlayAnim()
	{
		m_startTime = Time.time;
		m_playing = true;		
	}
	
	public void StopAnim()
	{
		m_playing = false;
		m_startTime = 0.0f;
	}
	
	public void Update()
	{
		if (m_playing)
		{
			float elapsedMillis = (Time.time - m_startTime) * 1000.0f;
			float pctDone = ((elapsedMillis % ANIM_LEN_MILLIS) / ANIM_LEN_MILLIS);
			DrawSpeakersAtPct(pctDone);						
		}
	}	
	
	public void DrawSpeakersAtPct(float pct)
	{	
		ShowBlackEdges();
		// Below 60 only layer 1 is set, to frame 0, and layer 2 keeps its last state. Above that
		// the value folds into a 0–30–0 ramp: layer 1 shows frame/10 and layer 2 the next frame at
		// alpha (frame % 10)/10. Example: pct 0.6 gives 72, then 12, so frames 1 and 2 at alpha
		// 0.2.
		int frame = (int)(Mathf.Clamp(pct, 0, 1) * 120);
		PackedSprite speaker1 = SpeakerLayer1;
		PackedSprite speaker2 = SpeakerLayer2;
		
		// Set speaker color all the way white:
		speaker1.SetColor(COLOR_WHITE);
		
		if (frame < 60)
		{
			speaker1.PlayAnim(1, 0);
			speaker1.PauseAnim();				
			return;					
		}			

		// Set animation frame for each layer:
		frame = frame - 60;
		
		if (frame > 30)
			frame = 60 - frame;
		
		int speaker1Frame = Mathf.FloorToInt(frame/10);
		
		// Get alpha for speaker2:
		float speaker2Alpha = (frame % 10) / 10.0f;
	
		// animate speaker 1:
		speaker1.PlayAnim(1, speaker1Frame);
		speaker1.PauseAnim();		
		
		// Animation speaker 2:
		speaker2.PlayAnim(1, speaker1Frame+1);
		speaker2.PauseAnim();
		speaker2.SetColor( new Color(1.0f, 1.0f, 1.0f, speaker2Alpha ));			
	}
	
	/// <summary>
	/// Both layers are created from the prefab on first use and parented here; layer 2 sits at z
	/// -0.05 so the two do not share a depth.
	/// </summary>
	private PackedSprite SpeakerLayer1
	{
		get
		{
			if (m_speakerLayer1 == null)
			{
				m_speakerLayer1 = NewSpeaker();
				m_speakerLayer1.transform.localPosition = Vector3.zero;
			}
			return m_speakerLayer1;
		}
	
	}
	
	private PackedSprite SpeakerLayer2
	{
		get
		{
			if (m_speakerLayer2 == null)
			{
				m_speakerLayer2 = NewSpeaker();
				m_speakerLayer2.transform.localPosition = new Vector3(0.0f, 0.0f, -0.05f);				
			}
			return m_speakerLayer2;
		}
	}

	private PackedSprite NewSpeaker()
	{
		PackedSprite s = (Instantiate(m_speakerPrefab.gameObject) as GameObject).GetComponent<PackedSprite>();
		s.transform.parent = transform;		
		return s;
	}
	
	private void ShowBlackEdges()
	{
		// The edge sprites are unhidden once, on the first draw; unassigned placements are
		// skipped.
		if (!m_blackEdgesInit)
		{
			if (m_blackSpeakerEdgeLeft != null)
				m_blackSpeakerEdgeLeft.ManagedObject.Hide(false);
			if (m_blackSpeakerEdgeRight != null)
				m_blackSpeakerEdgeRight.ManagedObject.Hide(false);
				
			m_blackEdgesInit = true;						
		}		
	}
}
