/*
 * Panel manager for the menu screens. It holds the index of every screen panel and initializes
 * once by calling ScanChildren and seeding its breadcrumbs from the place history. It brings
 * panels in either animated or immediately. On start it can loop an intro clip from Resources
 * through an AudioSource on the same GameObject. It remembers the current ad banner's size and
 * position, so a repeated request only reshows the banner instead of recreating it. On destroy it
 * stops the music, unloads unused assets and removes the banner.
 */
using System.Collections;
using UnityEngine;

public class ScreenMenuManager : UIPanelManager
{
    /// <summary>
    /// Panel indexes passed to BringInPanel. Presenters return them from ScreenPanelIndex; for
    /// example, the song credits presenter uses 16.
    /// </summary>
    public const int PANEL_INTRO = 0;
    public const int PANEL_MAIN_MENU = 1;
    public const int PANEL_SONG_SELECTION = 2;
    public const int PANEL_OPTIONS = 3;
    public const int PANEL_LEADER_BOARD_SONG_SELECTION = 4;
    public const int PANEL_STORE = 5;
    public const int PANEL_TUTORIAL = 6;
    public const int PANEL_PACK_DETAILS = 7;
    public const int PANEL_GOLD_NOTE_STORE = 8;
    public const int PANEL_EARN_FREE_GOLD_NOTES = 9;
    public const int PANEL_DIFFICULTY_SELECTION = 10;
    public const int PANEL_VIEW_CHARTS = 11;
    public const int PANEL_LEADER_BOARD = 12;
    public const int PANEL_ABOUT = 13;
    public const int PANEL_FREE_MUSIC_PLAYER = 14;
    public const int PANEL_SONG_CREDITS_SELECTION = 15;
    public const int PANEL_SONG_CREDITS = 16;
    public const int PANEL_LOCATION = 17;
    public const int PANEL_RECENT_LOCATIONS = 18;
    public const int PANEL_GAME_CREDITS = 19;
    public const int PANEL_SONG_RESULTS = 20;
    public const int PANEL_HANDLE_SELECTION = 21;
    public const int PANEL_TRANSFER_ACCOUNT = 22;
    public const int PANEL_TRANSFER_ACCOUNT_IMPORT = 23;
    public const int PANEL_ITEM_STORE = 24;
    public const int PANEL_CAREER = 25;
    public const int PANEL_MULTIPLAYER_CHALLENGES = 26;
	public const int PANEL_REFER_FRIEND = 27;
    public const int PANEL_VENUE_SELECTION = 28;
    public const int PANEL_FIRSTRUN_GENDER = 29;
    public const int PANEL_FIRSTRUN_PLAYNOW = 30;
    public const int PANEL_FIRSTRUN_SONGSELECTION = 31;
    public const int PANEL_AVATAR_CUSTOMIZATION = 32;

    public string m_introMusicResourceName;

    public MBPlacePresenterRegistry m_presenterRegistry;

    /// <summary>
    /// Set by Init so the scan and breadcrumb copy run once, whether Start or BringInPanel calls it
    /// first.
    /// </summary>
    private bool m_init;

    private AudioSource m_PlayingMusic;

    /// <summary>
    /// Size and position of the banner last created here. Null means none is recorded, and
    /// DestroyMobupBanner resets both so the next show creates a fresh banner.
    /// </summary>
    private MopubBannerSize? m_curBannerSize;
    private MopubBannerPos? m_curBannerPos;

    public void Init()
    {
        if (!m_init)
        {
            ScanChildren();
            CopyHistoryToBreadcrumbs();
            m_init = true;
        }
    }

    /// <summary>
    /// Hides the base Start.
    /// </summary>
    private new void Start()
    {
        Init();

        // Music is only loaded when a resource name is set.
        if (m_introMusicResourceName != null)
        {
            StartCoroutine(LoadAndPlayAudioClip());
        }
    }

    private void OnDestroy()
    {
        // Stopping the music and unloading assets happen only if a clip was started. Banner
        // removal runs in every case.
        if (m_PlayingMusic != null)
        {
            m_PlayingMusic.Stop();
            m_PlayingMusic = null;
            Resources.UnloadUnusedAssets();
        }
        base.OnDestroy();
        ServiceLocator.Get.GetService<MopubService>().RemoveBanner();
    }

    public void DestroyMobupBanner()
    {
        m_curBannerSize = null;
        m_curBannerPos = null;
        ServiceLocator.Get.GetService<MopubService>().RemoveBanner();
    }

    public void ShowMoPubBanner(MopubBannerSize size, MopubBannerPos pos)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::ShowMoPubBanner size=" + size + ", pos=" + pos);
        MoPubBannerSlideInTransition inTransition = pos == MopubBannerPos.CENTER_TOP ? MoPubBannerSlideInTransition.FromTop : MoPubBannerSlideInTransition.FromBottom;
        // Example: the first call with CENTER_TOP finds nulls, removes any banner and creates one
        // sliding in from the top. A second identical call only calls ShowBanner(true). A call
        // with a different size or position recreates the banner.
        if (m_curBannerSize == null || m_curBannerSize != size ||
            m_curBannerPos == null || m_curBannerPos != pos)
        {
            ServiceLocator.Get.GetService<MopubService>().RemoveBanner();
            ServiceLocator.Get.GetService<MopubService>().CreateBanner(size, pos, inTransition, 0.4f);
            m_curBannerSize = size;
            m_curBannerPos = pos;
        }
        else
        {
            ServiceLocator.Get.GetService<MopubService>().ShowBanner(true);
        }
    }

    private IEnumerator LoadAndPlayAudioClip()
    {
        if (m_PlayingMusic == null)
        {
            // Waits until the end of the frame before looking up the AudioSource. Without that
            // component nothing plays.
            yield return new WaitForEndOfFrame();
            m_PlayingMusic = null;
            m_PlayingMusic = gameObject.GetComponent<AudioSource>();

            if (m_PlayingMusic != null)
            {
                // Resources.Load gives null when no asset has that name, and the as cast gives
                // null for a non-clip asset. Either way the source is told to play with no clip.
                AudioClip clip = Resources.Load(m_introMusicResourceName) as AudioClip;

                m_PlayingMusic.clip = clip;
                m_PlayingMusic.loop = true;
                m_PlayingMusic.Play();
            }
        }
    }

    private void CopyHistoryToBreadcrumbs()
    {
        PlaceHistoryModel historyModel = ServiceLocator.Get.GetService<PlaceHistoryModel>();
        // Breadcrumbs follow history order. Places with no registered ScreenPanelPresenter, or
        // whose presenter has no panel, are skipped.
        foreach (Place place in historyModel.History)
        {
            ScreenPanelPresenter presenter = m_presenterRegistry.GetPresenterForPlace<ScreenPanelPresenter>(place);
            if (presenter != null)
            {
                UIPanel panel = presenter.UIPanel;
                if (panel != null)
                {
                    breadcrumbs.Add(panel);
                }
            }
        }
    }

    public void BringInPanel(int panel, bool immediate)
    {
        // Init runs first so a call that arrives before Start still finds the panels and
        // breadcrumbs ready.
        Init();
        if (immediate)
        {
            BringInImmediate(panel);
        }
        else
        {
            BringIn(panel);
        }
    }
}
