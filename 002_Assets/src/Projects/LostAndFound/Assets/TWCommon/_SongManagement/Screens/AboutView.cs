/// <summary>
/// Holds the About screen's button and label placements and exposes each one's managed UI object,
/// typed as a button or sprite text, for AboutPresenter.
/// </summary>
public class AboutView : SongMgmtScreenViewBase
{
	public LLButtonPlacement m_songCreditsButton;
    public LLButtonPlacement m_gameCreditsButton;
    public LLButtonPlacement m_freeMusicPlayerButton;
    public LLButtonPlacement m_contactUsButton;

    public LLLabelPlacement m_versionLabel;
    #region Exposed members

    public SpriteText VersionLabel
    {
        get { return m_versionLabel.ManagedObject; }
    }

	public UIButton SongCreditsButton
	{
		get { return m_songCreditsButton.ManagedObject; }
	}
	
    public UIButton GameCreditsButton
    {
        get { return m_gameCreditsButton.ManagedObject; }
    }

    public UIButton FreeMusicPlayerButton
    {
        get { return m_freeMusicPlayerButton.ManagedObject; }
    }
    
    public UIButton ContactUsButton
    {
        get { return m_contactUsButton.ManagedObject; }
    }

	#endregion
	
	/// <summary>
	/// Calls the base release first, then deletes all five placements this view holds.
	/// </summary>
	public override void Release()
	{
		base.Release();
		
		m_songCreditsButton.Delete();
		m_gameCreditsButton.Delete();
		m_freeMusicPlayerButton.Delete();
		m_contactUsButton.Delete();
        m_versionLabel.Delete();
	}
}
