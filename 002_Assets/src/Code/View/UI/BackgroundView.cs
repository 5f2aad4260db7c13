/*
 * Holds the inspector-assigned parts of the animated background for BackgroundPresenter. Sprite
 * and button properties return the ManagedObject of their placement, while the rails, background
 * transform, speaker animation, stars and black overlay come back as assigned. Reset has an empty
 * body, so the presenter's Unbind leaves these objects as they are.
 */
using UnityEngine;

public class BackgroundView : MBView
{
	public PackedSprite m_blackOverlay;
	public Stars m_stars;
	public LLSpritePlacement m_glow;
	public Transform	m_backgroundTransform;
	public SpeakerAnimation m_speakerAnimation;
	public LLSpritePlacement m_whiteFlash;
	public LLSpritePlacement m_logo;
	public LLSpritePlacement m_logoLyric;
	public LLSpritePlacement m_logoLegend;
	public LLSpritePlacement m_logoCombined;
	/// <summary>
	/// Parents the presenter slides along x in intro stages 4 and 5 to bring the lyric and legend
	/// logos in from the sides.
	/// </summary>
	public Transform m_logoLyricRail;
	public Transform m_logoLegendRail;
	
	public LLButtonPlacement m_startButton;
	
	public UIButton StartButton { get { return m_startButton.ManagedObject; } }	
	public PackedSprite Logo { get { return m_logo.ManagedObject; } }
	public PackedSprite LogoLyric { get { return m_logoLyric.ManagedObject; } }
	public PackedSprite LogoCombined { get { return m_logoCombined.ManagedObject; } }
	public Transform LogoLyricRail  { get { return m_logoLyricRail; } }
	public Transform LogoLegendRail  { get { return m_logoLegendRail; } }
	public PackedSprite LogoLegend { get { return m_logoLegend.ManagedObject; } }
	public PackedSprite WhiteFlash { get { return m_whiteFlash.ManagedObject; } }
	public SpeakerAnimation SpeakerAnimation { get{ return m_speakerAnimation; } }
	public Stars Stars { get { return m_stars; } }
	public Transform BackgroundTransform { get { return m_backgroundTransform; } }
	public PackedSprite Glow { get { return m_glow.ManagedObject; } }
	public SpriteRoot BlackOverlay { get { return m_blackOverlay; } }
		
    public override void Reset()
    {
    }
}
