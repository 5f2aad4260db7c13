/*
 * Holds the score tally screen's placements and audio. It exposes each placement's managed label,
 * sprite or button through read-only properties.
 */
using UnityEngine;

public class DLScoreTallyView : MBView {
	public LLLabelPlacement m_scoreLabel;
	public LLLabelPlacement m_scoreVal;
	public LLLabelPlacement m_levelVal;
	public LLLabelPlacement m_levelLabel;
	public LLLabelPlacement m_credLabel;
	public LLLabelPlacement m_credVal;
	public LLButtonPlacement m_continueButton;
	public LLSpritePlacement m_bkg;
	
	public LLSpritePlacement m_blackScreen;
	public LLSpritePlacement m_loadingCircle;
	
	/// <summary>
	/// Crowd plays from the start of the tally until Continue or unbind. Tally sounds during each
	/// timed count-up. Count sounds on every level step.
	/// </summary>
	public AudioSource m_crowdAudio;
	public AudioSource m_tallyAudio;
	public AudioSource m_countAudio;
	public AudioListener m_audioListener;
	
	public Transform ListenerTransform { get { return m_audioListener.transform; } }
	public AudioSource CrowdAudio { get { return m_crowdAudio; } }
	public AudioSource CountAudio { get { return m_countAudio; } }
	public AudioSource TallyAudio { get { return m_tallyAudio; } }
	
	public SpriteText ScoreLabel {
		get {
			return m_scoreLabel.ManagedObject;
		}
	}
	
	public SpriteText ScoreVal {
		get {
			return m_scoreVal.ManagedObject;
		}
	}
	
	public SpriteText LevelLabel {
		get {
			return m_levelLabel.ManagedObject;
		}
	}
	
	public SpriteText LevelVal {
		get {
			return m_levelVal.ManagedObject;
		}
	}
	
	public SpriteText CredLabel {
		get {
			return m_credLabel.ManagedObject;
		}
	}
	
	public SpriteText CredVal {
		get {
			return m_credVal.ManagedObject;
		}
	}
	
	public PackedSprite Bkg {
		get {
			return m_bkg.ManagedObject;
		}
	}
	
	public PackedSprite BlackScreen {
		get {
			return m_blackScreen.ManagedObject;
		}
	}
	
	public PackedSprite LoadingCircle{
		get {
			return m_loadingCircle.ManagedObject;
		}
	}

	public UIButton ContinueButton {
		get {
			return m_continueButton.ManagedObject;
		}
	}
	
	/// <summary>
	/// Deletes only the background, the continue button and the six label placements. The black
	/// screen and loading circle, which the presenter shows after releasing, are left in place, and
	/// so are the audio sources.
	/// </summary>
	public override void Release() {
		m_bkg.Delete();
		m_continueButton.Delete();
		m_credLabel.Delete();
		m_credVal.Delete();
		m_levelLabel.Delete();
		m_levelVal.Delete();
		m_scoreLabel.Delete();
		m_scoreVal.Delete();
	}
	
}
