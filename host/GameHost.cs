using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Does Unity's part for Dance Legends: says what each scene holds (scene files can't be had), runs
/// the frames, turns input lines into taps and text, and prints what is visible: the place, the
/// panel shown, its texts and buttons, and the open popups.
/// </summary>
public class GameHost
{
	const float FRAME = 1f / 30f;

	public GameHost(string serverUrl, string runFolder)
	{
		TWRequestBuilder.ServiceUrl = serverUrl;
		if (runFolder != null) Application.RunFolder = runFolder;
		Resources.Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		EditorWiring.Enabled = true;
		Application.SceneLoader = LoadScene;
		RegisterPrefabs();
	}

	/// <summary>
	/// The prefabs the game loads from Resources, as blank placeholders: the avatar's built-in outfit
	/// items (a bottom, top and footwear for each body); and the closet items' blank bundles.
	/// </summary>
	public static void RegisterPrefabs()
	{
		string[] itemTypes = { "bottom", "top", "footwear", "bottom", "top", "footwear" };
		for (int i = 0; i < itemTypes.Length; i++)
		{
			GameObject prefab = new GameObject("item" + (i + 1));
			prefab.SetActive(false);
			prefab.AddComponent<TTMonoAvatarItemAsset>().m_itemType = itemTypes[i];
			Resources.Register("Avatars/Items/" + (i + 1), prefab);
		}
		AvatarScreens.RegisterItemBundles();
	}

	/// <summary>Loads scene 0, as Unity does at launch, and runs until the first screen is up.</summary>
	public void Start()
	{
		PlayerLoop.Stop();
		LoadScene(0);
		PlayerLoop.Run(3f, FRAME);
	}

	public string Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		switch (words[0])
		{
			case "tap":
				AutoSpriteControlBase control = FindControl(words.Length > 1 ? words[1] : "");
				if (control == null) return "no button '" + (words.Length > 1 ? words[1] : "") + "' on screen\n" + Describe();
				POINTER_INFO ptr = new POINTER_INFO();
				ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
				Safely(() => control.OnInput(ref ptr));
				PlayerLoop.Run(1f, FRAME);
				break;
			case "type":
				AutoSpriteControlBase field = FindControl(words.Length > 1 ? words[1] : "");
				if (!(field is UITextField)) return "no text field '" + (words.Length > 1 ? words[1] : "") + "' on screen\n" + Describe();
				field.Text = words.Length > 2 ? words[2] : "";
				PlayerLoop.Run(FRAME, FRAME);
				break;
			case "push":
				// the device delivers a push notification's command, as the native plugin would
				Safely(() => ServiceLocator.Get.GetService<PushNotificationReceiverService>().PushNotificationEventReceived(line.Substring(4).Trim()));
				PlayerLoop.Run(1f, FRAME);
				break;
			case "wait":
				float seconds;
				PlayerLoop.Run(words.Length > 1 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds) ? seconds : 1f, FRAME);
				break;
			default:
				return "commands: tap NAME, type NAME TEXT, wait SECONDS, push TEXT, quit";
		}
		return Describe();
	}

	/// <summary>What each scene holds, as DLMainAppPresenter.SceneForPlace numbers them.</summary>
	void LoadScene(int index)
	{
		EditorWiring.BeginScene();
		if (index == 0)
		{
			GameObject app = EditorWiring.Declare("App", typeof(DLMainAppPresenter), typeof(DLServiceLoader));
			GameObject songLibrary = Child(app, EditorWiring.Declare("SongLibrary", typeof(FSSongLibraryModel), typeof(SongLibraryModelServiceRegistration)));
			// the song shipped with the game, set as the inspector would: its XML and its unencrypted audio
			PreloadedSongModel song = Child(songLibrary, EditorWiring.Declare("WarmUp", typeof(PreloadedSongModel))).GetComponent<PreloadedSongModel>();
			song.m_songXml = Resources.Load<TextAsset>("Songs/WarmUp");
			song.m_resourcePathAudio = "Songs/WarmUp";
			song.m_resourceAudioUnencrypted = true;
			songLibrary.GetComponent<FSSongLibraryModel>().m_preloadedSongs = new PreloadedSongModel[] { song };
			Child(app, EditorWiring.Declare("UIManager", typeof(UIManager), typeof(UIManagerServiceRegistration)));
		}
		else if (index == 1)
		{
			EditorWiring.Declare("PlacePresenterRegistry", typeof(MBPlacePresenterRegistry));
			EditorWiring.Declare("SongMgmtApp", typeof(DLSongMgmtAppPresenter), typeof(SongMgmtAppView), typeof(AudioSource));
			EditorWiring.Declare("MenuMusic", typeof(DLMenuMusicModel), typeof(AudioSource));
			EditorWiring.Declare("SkyBox", typeof(DLSkyBoxController));
			EditorWiring.Declare("Avatar", typeof(CyneVikPresenterComponent), typeof(CyneVikMonoPresenter));
			GameObject navBar = EditorWiring.Declare("NavBar", typeof(NavBarPresenter), typeof(NavBarView));
			LLButtonPlacement home = Child(navBar, EditorWiring.Declare("HomeButton", typeof(LLButtonPlacement))).GetComponent<LLButtonPlacement>();
			LLButtonPlacement back = Child(navBar, EditorWiring.Declare("BackButton", typeof(LLButtonPlacement))).GetComponent<LLButtonPlacement>();
			NavBarView navBarView = navBar.GetComponent<NavBarView>();
			navBarView.m_homeButton = home;
			navBarView.m_backButton = back;
			DLPlayerInfoPresenter playerInfo = EditorWiring.Declare("PlayerInfo", typeof(DLPlayerInfoPresenter), typeof(DLPlayerInfoView)).GetComponent<DLPlayerInfoPresenter>();
			playerInfo.m_myGoldNotesPresenter = Child(playerInfo.gameObject, EditorWiring.Declare("GoldNotes", typeof(MyGoldNotesPresenter), typeof(MyGoldNotesViewPlacement))).GetComponent<MyGoldNotesPresenter>();
			playerInfo.m_silverStarsPresenter = Child(playerInfo.gameObject, EditorWiring.Declare("SilverStars", typeof(MySilverStarsPresenter), typeof(MySilverStarsViewPlacement))).GetComponent<MySilverStarsPresenter>();
			GameObject menus = EditorWiring.Declare("ScreenMenuManager", typeof(ScreenMenuManager));
			Child(menus, EditorWiring.Declare("MainMenu", typeof(UIPanel), typeof(DLMainMenuPresenter), typeof(DLMainMenuView)));
			Child(menus, EditorWiring.Declare("Options", typeof(UIPanel), typeof(DLOptionsPresenter), typeof(DLOptionsView)));
			Child(menus, SongSelectionPanel());
			AvatarScreens.DeclareCloset(menus);
			AvatarScreens.DeclareCustomization(menus);
			// the screens show and hide the nav bar's home and back buttons
			foreach (SongMgmtScreenViewBase view in menus.GetComponentsInChildren<SongMgmtScreenViewBase>(true))
			{
				view.m_homeButton = home;
				view.m_backButton = back;
			}
		}
		EditorWiring.EndScene();
		Debug.Log("[host] scene " + index + " loaded");
	}

	// an exception in the game's handlers is logged and the game goes on, as in Unity
	static void Safely(Action action)
	{
		try
		{
			action();
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// The song selection screen: its list makes a cell for each song from the cell prefab (title, artist
	/// and length, album art, download controls), and the visit-store and ad cells from theirs.
	/// </summary>
	static GameObject SongSelectionPanel()
	{
		GameObject panel = EditorWiring.Declare("SongSelection", typeof(UIPanel), typeof(DLSongSelectionPresenter), typeof(DLSongSelectionView));
		panel.GetComponent<DLSongSelectionPresenter>().m_songNotFullyDownloadedAlertPresenter = Child(panel, EditorWiring.Declare("SongNotFullyDownloadedAlert", typeof(SongNotFullyDownloadedAlert))).GetComponent<SongNotFullyDownloadedAlert>();
		SongSelectionListView list = Child(panel, EditorWiring.Declare("SongList", typeof(SongSelectionListView), typeof(SongSelectionListPresenter))).GetComponent<SongSelectionListView>();
		panel.GetComponent<DLSongSelectionView>().m_listView = list;
		// adds each song after the ones before it, keeping the list's sort
		list.GetComponent<SongSelectionListPresenter>().m_visitStoreCellFirst = true;
		// the prefabs sit under an inactive object: wired as the editor does, out of the scene
		GameObject prefabs = Child(panel, new GameObject("Prefabs"));
		prefabs.SetActive(false);
		GameObject song = Child(prefabs, EditorWiring.Declare("SongCell", typeof(ContainerClippingUIListButton), typeof(CellViewBkg), typeof(SongSelectionCellView), typeof(SongSelectionCellPresenter)));
		SongSelectionCellView songView = song.GetComponent<SongSelectionCellView>();
		SongThumbnailPresenter thumbnail = Child(song, EditorWiring.Declare("AlbumThumbnail", typeof(ClippableMeshView), typeof(SongThumbnailPresenter))).GetComponent<SongThumbnailPresenter>();
		songView.m_albumThumbnail = thumbnail.GetComponent<ClippableMeshView>();
		song.GetComponent<SongSelectionCellPresenter>().m_thumbnailPresenter = thumbnail;
		DownloadControlsView download = Child(song, EditorWiring.Declare("DownloadControls", typeof(DownloadControlsView), typeof(DownloadControlsPresenter))).GetComponent<DownloadControlsView>();
		download.m_downloadButton = Child(download.gameObject, EditorWiring.Declare("DownloadButton", typeof(UIButton))).GetComponent<UIButton>();
		download.m_deleteButton = Child(download.gameObject, EditorWiring.Declare("DeleteButton", typeof(UIButton))).GetComponent<UIButton>();
		songView.m_downloadControls = download;
		list.m_cellFactory = Child(list.gameObject, EditorWiring.Declare("CellFactory", typeof(SongSelectionCellFactory))).GetComponent<SongSelectionCellFactory>();
		list.m_cellFactory.m_prefab = songView;
		list.m_visitSongStoreCellPrefab = Child(prefabs, EditorWiring.Declare("VisitSongStoreCell", typeof(UIListButton))).GetComponent<UIListButton>();
		list.m_fullCellAdCellFactory = Child(list.gameObject, EditorWiring.Declare("AdCellFactory", typeof(TWFullCellAdCellFactory))).GetComponent<TWFullCellAdCellFactory>();
		list.m_fullCellAdCellFactory.m_prefab = Child(prefabs, EditorWiring.Declare("AdCell", typeof(ContainerClippingUIListButton), typeof(CellViewBkg), typeof(TWFullCellAdCellView), typeof(TWFullCellAdCellPresenter))).GetComponent<TWFullCellAdCellView>();
		return panel;
	}

	static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}

	AutoSpriteControlBase FindControl(string name)
	{
		foreach (AutoSpriteControlBase c in Shown<AutoSpriteControlBase>())
			if (c.name == name) return c;
		return null;
	}

	/// <summary>The components of that type on screen: active, not hidden, and under the shown panel.</summary>
	List<T> Shown<T>() where T : Component
	{
		List<T> res = new List<T>();
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			if (t.parent == null) Collect(t, res);
		return res;
	}

	void Collect<T>(Transform t, List<T> res) where T : Component
	{
		if (!t.gameObject.activeInHierarchy) return;
		UIPanel panel = t.GetComponent<UIPanel>();
		UIPanelManager manager = t.parent != null ? t.parent.GetComponent<UIPanelManager>() : null;
		if (panel != null && manager != null && manager.CurrentPanel != panel) return;
		SpriteRoot sprite = t.GetComponent<SpriteRoot>();
		if (sprite != null && sprite.IsHidden()) return;
		SpriteText label = t.GetComponent<SpriteText>();
		if (label != null && label.IsHidden()) return;
		res.AddRange(t.GetComponents<T>());
		foreach (Transform child in t) Collect(child, res);
	}

	public string Describe()
	{
		StringBuilder sb = new StringBuilder();
		AppController app = ServiceLocator.Get.GetService<AppController>();
		sb.Append("[place] ").Append(app != null && app.CurrentPlace != null ? app.CurrentPlace.Name : "-").Append('\n');
		foreach (UIPanelManager manager in Shown<UIPanelManager>())
			if (manager.CurrentPanel != null) sb.Append("[panel] ").Append(manager.CurrentPanel.name).Append('\n');
		foreach (SpriteText label in Shown<SpriteText>())
			if (!string.IsNullOrEmpty(label.Text) && !(label.name == "Text" && label.transform.parent.GetComponent<AutoSpriteControlBase>() != null))
				sb.Append("  ").Append(label.name).Append(": ").Append(label.Text).Append('\n');
		foreach (AutoSpriteControlBase control in Shown<AutoSpriteControlBase>())
			sb.Append("  [").Append(control is UITextField ? "field" : "button").Append(' ').Append(control.name).Append("] ").Append(control.Text).Append('\n');
		return sb.ToString();
	}
}
