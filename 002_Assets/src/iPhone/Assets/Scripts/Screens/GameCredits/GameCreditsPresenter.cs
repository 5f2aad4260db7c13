/*
 * Shows a credits screen without the logo. Once loaded, it unhides and tints the overlay and clip
 * mask, fills in the localized header and credits text and starts the text scroll. Unbinding stops
 * the scroll, and binding sets up nothing.
 */
using UnityEngine;

public class GameCreditsPresenter : SongMgmtScreenPresenter<DefaultModel, GameCreditsView> {
	public override Place Place { get { return GameCreditsScreen.PLACE; } }
	
	protected override bool DisplaysLogo { get { return false; } }
	
	protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_GAME_CREDITS; } }

	static string LS_HEADER = "CSGameCreditsTitle";
	static string LS_CREDITS = "CSGameCredits";
	
	public ScreenModel m_screenModel;
	
	protected override void ScreenGoLoaded() {
        m_view.BlackOverlay.Hide(false);
        // The overlay gets white at 0.8 alpha, while the mask below gets opaque white.
        m_view.BlackOverlay.SetColor(new Color(1.0f, 1.0f, 1.0f, 0.8f));

        m_view.BlackClipMask.Hide(false);
        m_view.BlackClipMask.SetColor(Color.white);

		m_view.HeaderLabel.Text = LStr.Get(LS_HEADER);
		m_view.CreditsLabel.Text = LStr.Get(LS_CREDITS);
		
		// Scrolling starts only after the credits text is set, so it scrolls the loaded text.
		m_view.ScrollTextAnimation.Scroll(true);
	}

	protected override void ScreenBind() {
	}

	protected override void ScreenUnbind() {
		m_view.ScrollTextAnimation.Scroll(false);
	}
}
