/*
 * View for one song cell on the pack-details screen. It holds title and artist labels, an album
 * thumbnail and sample-play controls. Reset runs a one-time Init that caches the UIButton on the
 * same game object.
 */
using UnityEngine;

public class PackDetailsCellView : MBView
{
    public SpriteText m_titleLabel;
    public SpriteText m_artistLabel;
    public ClippableMeshView m_albumThumbnail;
    public SamplePlayControlsView m_samplePlayControlsView;

    public SamplePlayControlsView SamplePlayControlsView
    {
        get
        {
            return m_samplePlayControlsView;
        }
    }

    /// <summary>
    /// Cached by Init; null until Reset has run once.
    /// </summary>
    private UIButton m_button;

	private bool m_init;

    protected override bool PresenterIsParent
    {
        get { return true; }
    }

    public void DisplayAsTop()
    {


    }
    public void DisplayAsBottom()
    {

    }

    public SpriteText TitleLabel
    {
        get
        {
            return m_titleLabel;
        }
    }
    public SpriteText ArtistLabel
    {
        get
        {
            return m_artistLabel;
        }
    }
    public ClippableMeshView AlbumThumbail
    {
        get
        {
            return m_albumThumbnail;
        }
    }

    public UIButton Button
    {
        get
        {
            return m_button;
        }
    }


    /// <summary>
    /// Reset always goes through Init, which only does work the first time.
    /// </summary>
    public override void Reset()
    {
        Init();
    }
	
	private void Init()
	{
		// The m_init guard means GetComponent runs once per view instance.
		if(!m_init){
        m_button = gameObject.GetComponent<UIButton>();
			m_init = true;
		}
	
	}
}
