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

	// EZ GUI's camera of scene 2, that turns a touch's screen position into a ray
	Camera m_uiCamera;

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
		// a closet item's bundle is a blank placeholder naming the item type it holds
		AssetBundle.Build = delegate(byte[] bytes) {
			GameObject item = new GameObject("bundle item");
			item.SetActive(false);
			item.AddComponent<TTMonoAvatarItemAsset>().m_itemType = System.Text.Encoding.UTF8.GetString(bytes);
			return item;
		};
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
				int nth;
				AutoSpriteControlBase control = FindControl(words.Length > 1 ? words[1] : "", words.Length > 2 && int.TryParse(words[2], out nth) ? nth : 1);
				if (control == null) return TouchGesture(words.Length > 1 ? words[1] : "", false);
				// a touch comes in as a press, then a tap when it is released on the control
				POINTER_INFO ptr = new POINTER_INFO();
				ptr.evt = POINTER_INFO.INPUT_EVENT.PRESS;
				Safely(() => control.OnInput(ref ptr));
				ptr.evt = POINTER_INFO.INPUT_EVENT.TAP;
				Safely(() => control.OnInput(ref ptr));
				PlayerLoop.Run(1f, FRAME);
				break;
			case "swipe":
				return TouchGesture(words.Length > 1 ? words[1] : "", true);
			case "type":
				AutoSpriteControlBase field = FindControl(words.Length > 1 ? words[1] : "", 1);
				if (!(field is UITextField)) return "no text field '" + (words.Length > 1 ? words[1] : "") + "' on screen\n" + Describe();
				field.Text = words.Length > 2 ? words[2] : "";
				PlayerLoop.Run(FRAME, FRAME);
				break;
			case "slide":
				// a drag of the slider's thumb to that value
				AutoSpriteControlBase slider = FindControl(words.Length > 1 ? words[1] : "", 1);
				float value;
				if (!(slider is UISlider) || words.Length < 3 || !float.TryParse(words[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value)) return "no slider '" + (words.Length > 1 ? words[1] : "") + "' on screen, or no value\n" + Describe();
				Safely(() => ((UISlider)slider).Value = value);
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
				return "commands: tap NAME [N], swipe NAME, type NAME TEXT, slide NAME VALUE, wait SECONDS, push TEXT, quit";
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
			playerInfo.m_silverStarsPresenter = Child(playerInfo.gameObject, EditorWiring.Declare("SilverStars", typeof(MySilverStarsPresenter), typeof(MySilverStarsViewPlacement), typeof(DLWhatAreSilverStarsAlertPresenter))).GetComponent<MySilverStarsPresenter>();
			GameObject menus = EditorWiring.Declare("ScreenMenuManager", typeof(ScreenMenuManager));
			Child(menus, EditorWiring.Declare("MainMenu", typeof(UIPanel), typeof(DLMainMenuPresenter), typeof(DLMainMenuView)));
			Child(menus, EditorWiring.Declare("Options", typeof(UIPanel), typeof(DLOptionsPresenter), typeof(DLOptionsView)));
			Child(menus, SongSelectionPanel());
			GameObject goldNoteStore = Child(menus, EditorWiring.Declare("GoldNoteStore", typeof(UIPanel), typeof(DLGoldNoteStorePresenter), typeof(GoldNoteStoreView)));
			GoldNoteStorePackListView packList = List<GoldNoteStorePackListView, GoldNoteStorePackListPresenter>(goldNoteStore, "PackList");
			goldNoteStore.GetComponent<DLGoldNoteStorePresenter>().m_packListPresenter = packList.GetComponent<GoldNoteStorePackListPresenter>();
			packList.m_cellFactory = Factory<GoldNotePackCellFactory, GoldNotePackCellView>(packList, Cell<GoldNotePackCellView, GoldNotePackCellPresenter>(Prefabs(goldNoteStore), "PackCell"));
			Child(menus, EditorWiring.Declare("ReferAFriend", typeof(UIPanel), typeof(ReferAFriendPresenter), typeof(ReferAFriendView)));
			Child(menus, StorePanel());
			Child(menus, PackDetailsPanel());
			DeclareOptionsScreens(menus);
			Child(menus, ClosetPanel());
			Child(menus, CustomizationPanel());
			DeclareResultsAndHighScores(menus);
			// the screens show and hide the nav bar's home and back buttons
			foreach (SongMgmtScreenViewBase view in menus.GetComponentsInChildren<SongMgmtScreenViewBase>(true))
			{
				view.m_homeButton = home;
				view.m_backButton = back;
			}
		}
		else if (index == 2)
		{
			GamePlayScene();
		}
		EditorWiring.EndScene();
		Debug.Log("[host] scene " + index + " loaded");
	}

	/// <summary>
	/// Scene 2, game play: the scene presenter with the avatar, the game-play presenter with its view, its
	/// move boards' factory and their sprites, the song's audio player, the pause menu and its alerts, Kick It
	/// Up, the score tally, the camera and the parking lot's lights and people.
	/// </summary>
	void GamePlayScene()
	{
		EditorWiring.Declare("PlacePresenterRegistry", typeof(MBPlacePresenterRegistry));
		EditorWiring.Declare("FeedbackColors", typeof(DLFeedbackColorsConfig), typeof(DLFeedbackColorsConfigServiceRegistration));
		EditorWiring.Declare("SceneServices", typeof(DLGamePlaySceneServiceLoader));
		m_uiCamera = EditorWiring.Declare("UICamera", typeof(Camera)).GetComponent<Camera>();
		EditorWiring.Declare("Avatar", typeof(CyneVikPresenterComponent), typeof(CyneVikMonoPresenter));
		EditorWiring.Declare("ModalAlerts", typeof(ModalAlertPresenter), typeof(ModalAlertView));
		EditorWiring.Declare("GamePlayScene", typeof(DLGamePlayScenePresenter), typeof(DLGamePlaySceneView));
		EditorWiring.Declare("AudioPlayer", typeof(DLAudioSourceAudioPlayerModel), typeof(AudioSource));
		EditorWiring.Declare("Lights", typeof(DLLightsPresenter), typeof(DLLightsView));
		GameObject camera = EditorWiring.Declare("Camera", typeof(DLCameraController), typeof(Camera), typeof(GlowEffect));
		DLCameraPositionData[] positions = new DLCameraPositionData[10];
		for (int i = 0; i < positions.Length; i++)
			positions[i] = Child(camera, EditorWiring.Declare("CameraPos" + i, typeof(DLCameraPositionData))).GetComponent<DLCameraPositionData>();
		camera.GetComponent<DLCameraController>().m_cameraPositions = positions;
		DLParkingLotEnvController env = EditorWiring.Declare("ParkingLot", typeof(DLParkingLotEnvController)).GetComponent<DLParkingLotEnvController>();
		env.m_standingNpcs = new[] { Npc(env, "Standing1"), Npc(env, "Standing2"), Npc(env, "Standing3") };
		env.m_sittingNpcs = new[] { Npc(env, "Sitting1"), Npc(env, "Sitting2") };
		EditorWiring.Declare("KickItUp", typeof(DLKickItUpPresenter), typeof(DLKickItUpView), typeof(AudioSource));
		EditorWiring.Declare("KickItUpButton", typeof(DLKickItUpButtonPresenter), typeof(DLKickItUpButtonView));
		GameObject gamePlay = EditorWiring.Declare("GamePlay", typeof(DLDataDrivenMoveViewFactory), typeof(DLGamePlayPresenter), typeof(DLGamePlayView), typeof(SpritePool));
		gamePlay.GetComponent<SpritePool>().m_prefabs = new[] { SpritePrefab() };
		gamePlay.GetComponent<DLDataDrivenMoveViewFactory>().m_moveBoardPrefab = MoveBoardPrefab();
		EditorWiring.Declare("PauseMenu", typeof(DLPauseMenuPresenter), typeof(DLPauseMenuView));
		EditorWiring.Declare("ScoreTally", typeof(DLScoreTallyPresenter), typeof(DLScoreTallyView));
		LLButtonPlacement pauseButton = Child(gamePlay, EditorWiring.Declare("PauseButton", typeof(LLButtonPlacement))).GetComponent<LLButtonPlacement>();
		gamePlay.GetComponent<DLGamePlayView>().m_pauseButton = pauseButton;
		DLMoveFeedbackTextFactory texts = EditorWiring.Declare("MoveFeedbackTexts", typeof(DLMoveFeedbackTextFactory)).GetComponent<DLMoveFeedbackTextFactory>();
		GameObject text = new GameObject("MoveFeedbackText");
		text.SetActive(false);
		text.AddComponent<DLMoveFeedbackText>().m_text = text.AddComponent<SpriteText>();
		texts.m_prefabs = new[] { text.GetComponent<DLMoveFeedbackText>() };
		// the are-you-still-there alert disables the game's pause button while it is open
		EditorWiring.Declare("AreYouStillThere", typeof(DLAreYouStillThereAlert)).GetComponent<DLAreYouStillThereAlert>().m_pauseButton = pauseButton;
	}

	static Animation Npc(DLParkingLotEnvController env, string name)
	{
		return Child(env.gameObject, EditorWiring.Declare(name, typeof(Animation))).GetComponent<Animation>();
	}

	// the move board: its presenter, grid, input area, and the texts of the move's name and countdown
	static DLDataDrivenMoveView MoveBoardPrefab()
	{
		GameObject board = new GameObject("MoveBoard");
		board.SetActive(false);
		DLDataDrivenMoveView view = board.AddComponent<DLDataDrivenMoveView>();
		board.AddComponent<DLDataDrivenMovePresenter>();
		view.m_danceBoardGrid = board.AddComponent<DLDanceBoardGrid>();
		view.m_gestureInputArea = Part<DLEZGestureInputAreaPlacement>(board, "GestureInputArea");
		view.m_moveLabel = Part<DLBeatText>(board, "MoveLabel");
		view.m_countdownLabel = Part<DLBeatText>(board, "CountdownLabel");
		view.m_moveLabel.m_staticText = view.m_moveLabel.gameObject.AddComponent<SpriteText>();
		view.m_countdownLabel.m_staticText = view.m_countdownLabel.gameObject.AddComponent<SpriteText>();
		return view;
	}

	// a child of a prefab carrying that component, linked by hand
	static T Part<T>(GameObject prefab, string name) where T : Component
	{
		GameObject part = new GameObject(name);
		T res = part.AddComponent<T>();
		part.transform.parent = prefab.transform;
		return res;
	}

	// the blank sprite of the taps, the swipes' arrows and the rings: a unit quad
	static PoolableSprite SpritePrefab()
	{
		GameObject sprite = new GameObject("Sprite");
		sprite.SetActive(false);
		sprite.AddComponent<MeshFilter>();
		PoolableSprite res = sprite.AddComponent<PoolableSprite>();
		res.SetSize(1f, 1f);
		return res;
	}

	/// <summary>
	/// A touch on a gesture of a move board (a tap, or a drag along a swipe's arrows), through the board's
	/// input area as EZ GUI hands it a pointer: a press, a drag to each arrow a frame apart, a release.
	/// </summary>
	string TouchGesture(string name, bool swipe)
	{
		DLGestureView gesture = FindGesture(name);
		if (gesture == null || swipe != gesture is DLSwipeGestureView) return "no " + (swipe ? "swipe" : "button or tap") + " '" + name + "' on screen\n" + Describe();
		List<Vector3> path = new List<Vector3>();
		if (swipe)
		{
			foreach (PoolableSprite arrow in ((DLSwipeGestureView)gesture).Arrows) path.Add(arrow.transform.position);
			if (((DLSwipeGestureModel)gesture.GesturePresenter.GestureModel).IsInReverse) path.Reverse();
		}
		else path.Add(gesture.transform.position);
		IUIObject area = (IUIObject)((DLMoveView)gesture.transform.parent.GetComponent(typeof(DLMoveView))).GestureInputArea;
		Pointer(area, POINTER_INFO.INPUT_EVENT.PRESS, path[0]);
		for (int i = 1; i < path.Count; i++)
		{
			PlayerLoop.RunFrame(FRAME);
			Pointer(area, POINTER_INFO.INPUT_EVENT.DRAG, path[i]);
		}
		Pointer(area, POINTER_INFO.INPUT_EVENT.RELEASE, path[path.Count - 1]);
		PlayerLoop.RunFrame(FRAME);
		return Describe();
	}

	void Pointer(IUIObject area, POINTER_INFO.INPUT_EVENT evt, Vector3 at)
	{
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.evt = evt;
		ptr.camera = m_uiCamera;
		ptr.devicePos = m_uiCamera.WorldToScreenPoint(at);
		ptr.ray = new Ray(at + Vector3.back * 10f, Vector3.forward);
		ptr.rayDepth = 100f;
		Safely(() => area.OnInput(ref ptr));
	}

	// the shown gesture of that name, an active move's first
	DLGestureView FindGesture(string name)
	{
		DLGestureView res = null;
		foreach (DLMovePresenter move in Shown<DLDataDrivenMovePresenter>())
			foreach (DLGestureView g in move.MoveView.Gestures)
				if (g.transform.name == name && (res == null || move.ScreenPos == DLMovePresenterScreenPosition.ACTIVE)) res = g;
		return res;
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
		GameObject prefabs = Prefabs(panel);
		SongSelectionCellView songView = Cell<SongSelectionCellView, SongSelectionCellPresenter>(prefabs, "SongCell");
		SongThumbnailPresenter thumbnail = Thumbnail(songView.gameObject);
		songView.m_albumThumbnail = thumbnail.GetComponent<ClippableMeshView>();
		songView.GetComponent<SongSelectionCellPresenter>().m_thumbnailPresenter = thumbnail;
		songView.m_downloadControls = DownloadControls(songView.gameObject);
		list.m_cellFactory = Factory<SongSelectionCellFactory, SongSelectionCellView>(list, songView);
		list.m_visitSongStoreCellPrefab = Child(prefabs, EditorWiring.Declare("VisitSongStoreCell", typeof(UIListButton))).GetComponent<UIListButton>();
		list.m_fullCellAdCellFactory = Child(list.gameObject, EditorWiring.Declare("AdCellFactory", typeof(TWFullCellAdCellFactory))).GetComponent<TWFullCellAdCellFactory>();
		list.m_fullCellAdCellFactory.m_prefab = Cell<TWFullCellAdCellView, TWFullCellAdCellPresenter>(prefabs, "AdCell");
		return panel;
	}

	/// <summary>
	/// The song store: New Songs (filter buttons, the pack list and its cell prefab, the genre list, the
	/// purchase popups) and My Songs (the library list, its cells with download controls, its alerts).
	/// </summary>
	static GameObject StorePanel()
	{
		GameObject panel = EditorWiring.Declare("Store", typeof(UIPanel), typeof(DLSongStorePresenter), typeof(DLSongStoreView));
		DLSongStoreView view = panel.GetComponent<DLSongStoreView>();
		GameObject prefabs = Prefabs(panel);

		GameObject packs = Child(panel, EditorWiring.Declare("NewSongs", typeof(DLSongPackStorePresenter), typeof(DLSongPackStoreView)));
		view.m_storePaidView = packs.GetComponent<DLSongPackStoreView>();
		packs.GetComponent<DLSongPackStorePresenter>().m_purchaseSongPackDialogSequencePresenter = PurchaseSequence(packs);
		DLSongStoreListView packList = List<DLSongStoreListView, DLSongStoreListPresenter>(packs, "PackList");
		DLSongStoreCellView packCell = Cell<DLSongStoreCellView, DLSongStoreCellPresenter>(prefabs, "PackCell");
		packCell.GetComponent<DLSongStoreCellPresenter>().m_songThumbnailPresenter = Thumbnail(packCell.gameObject);
		packCell.m_thumbnailImage = packCell.GetComponent<DLSongStoreCellPresenter>().m_songThumbnailPresenter.GetComponent<ClippableMeshView>();
		packList.m_cellFactory = Factory<DLSongStoreCellFactory, DLSongStoreCellView>(packList, packCell);
		view.m_storePaidView.m_listView = packList;
		SongStoreGenreListView genreList = List<SongStoreGenreListView, SongStoreGenreListPresenter>(packs, "GenreList");
		genreList.m_cellFactory = Factory<SongStoreGenreCellFactory, SongStoreGenreCellView>(genreList,
			Cell<SongStoreGenreCellView, SongStoreGenreCellPresenter>(prefabs, "GenreCell"));
		view.m_storePaidView.m_genreListView = genreList;

		GameObject library = Child(panel, EditorWiring.Declare("MySongs", typeof(DLLibraryStorePresenter), typeof(DLLibraryStoreView)));
		view.m_libraryView = library.GetComponent<DLLibraryStoreView>();
		StoreLibraryListView songList = List<StoreLibraryListView, StoreLibraryListPresenter>(library, "SongList");
		LibrarySongCellView songCell = Cell<LibrarySongCellView, LibrarySongCellPresenter>(prefabs, "SongCell");
		songCell.GetComponent<LibrarySongCellPresenter>().m_songThumbnialPresenter = Thumbnail(songCell.gameObject);
		songCell.m_albumThumbnail = songCell.GetComponent<LibrarySongCellPresenter>().m_songThumbnialPresenter.GetComponent<ClippableMeshView>();
		songCell.m_downloadControlsView = DownloadControls(songCell.gameObject);
		songList.m_cellFactory = Factory<LibrarySongCellFactory, LibrarySongCellView>(songList, songCell);
		view.m_libraryView.m_listView = songList;
		return panel;
	}

	/// <summary>
	/// Pack details: the song list and its cell prefab (thumbnail, sample play controls), the IAP buy
	/// button and the purchase popups.
	/// </summary>
	static GameObject PackDetailsPanel()
	{
		GameObject panel = EditorWiring.Declare("PackDetails", typeof(UIPanel), typeof(DLPackDetailsPresenter), typeof(DLPackDetailsView));
		DLPackDetailsPresenter presenter = panel.GetComponent<DLPackDetailsPresenter>();
		presenter.m_purchaseSongPackDialogSequencePresenter = PurchaseSequence(panel);
		presenter.m_songPackIAPPresenter = Child(panel, EditorWiring.Declare("IAP", typeof(SongPackIAPPresenter), typeof(SongPackIAPView))).GetComponent<SongPackIAPPresenter>();
		DLPackDetailsListView list = List<DLPackDetailsListView, DLPackDetailsListPresenter>(panel, "SongList");
		DLPackDetailsCellView cell = Cell<DLPackDetailsCellView, DLPackDetailsCellPresenter>(Prefabs(panel), "SongCell");
		cell.m_albumThumbnail = Thumbnail(cell.gameObject).GetComponent<ClippableMeshView>();
		SamplePlayControlsView sample = Child(cell.gameObject, EditorWiring.Declare("SampleControls", typeof(SamplePlayControlsView), typeof(SamplePlayControlsPresenter))).GetComponent<SamplePlayControlsView>();
		sample.m_playButton = Button(sample.gameObject, "PlayButton");
		sample.m_pauseButton = Button(sample.gameObject, "PauseButton");
		cell.m_samplePlayControlsView = sample;
		list.m_cellFactory = Factory<DLPackDetailsCellFactory, DLPackDetailsCellView>(list, cell);
		panel.GetComponent<DLPackDetailsView>().m_listView = list;
		return panel;
	}

	/// <summary>
	/// The avatar closet ("Gear"): the item type tabs, the list of item columns (a column prefab of item
	/// cells, whose wear button, thumbnail and price sit on the cell's background, hidden with it while
	/// the cell is empty), the item worn for the tab's type with the purchase popups its presenter finds
	/// under it, and the no-internet alert.
	/// </summary>
	static GameObject ClosetPanel()
	{
		GameObject panel = EditorWiring.Declare("AvatarCloset", typeof(UIPanel), typeof(DLAvatarClosetPresenter), typeof(DLAvatarClosetView));
		DLAvatarClosetView view = panel.GetComponent<DLAvatarClosetView>();
		string[] tabs = { "TopsTab", "PantsTab", "ShoesTab", "HatsTab" };
		view.m_itemTypeTabs = new LLRadioButtonPlacement[tabs.Length];
		for (int i = 0; i < tabs.Length; i++)
		{
			HostRadioButtonPlacement tab = Child(panel, EditorWiring.Declare(tabs[i], typeof(HostRadioButtonPlacement))).GetComponent<HostRadioButtonPlacement>();
			tab.m_radioGroup = 1;
			view.m_itemTypeTabs[i] = tab;
		}
		panel.GetComponent<DLAvatarClosetPresenter>().m_loadFailedNoInternetAlertPresenter = Popup<GenericNoInternetAlertPresenter>(panel);
		GameObject closet = Child(panel, EditorWiring.Declare("Closet", typeof(CyneVikMonoClosetView)));
		view.m_closetView = closet.GetComponent<CyneVikMonoClosetView>();

		DLAvatarClosetColListView list = List<DLAvatarClosetColListView, CyneVikClosetListPresenter>(closet, "ItemList");
		GameObject col = Child(Prefabs(panel), EditorWiring.Declare("ItemColumn", typeof(ContainerClippingUIListButton), typeof(DLAvatarClosetColView)));
		DLAvatarClosetColView colView = col.GetComponent<DLAvatarClosetColView>();
		colView.m_itemCells = new DLAvatarClosetItemCellView[3];
		for (int i = 0; i < colView.m_itemCells.Length; i++)
		{
			DLAvatarClosetItemCellView cell = Child(col, EditorWiring.Declare("ItemCell", typeof(DLAvatarClosetItemCellView), typeof(DLAvatarClosetItemCellPresenter))).GetComponent<DLAvatarClosetItemCellView>();
			cell.m_background = Child(cell.gameObject, EditorWiring.Declare("ItemBkg", typeof(PackedSprite))).GetComponent<PackedSprite>();
			cell.m_wearButton = Button(cell.m_background.gameObject, "WearButton");
			cell.m_thumbnailView = Child(cell.m_background.gameObject, EditorWiring.Declare("Thumbnail", typeof(ClippableMeshView))).GetComponent<ClippableMeshView>();
			colView.m_itemCells[i] = cell;
		}
		list.m_colViewFactory = Child(list.gameObject, EditorWiring.Declare("ColumnFactory", typeof(DLAvatarClosetColViewFactory))).GetComponent<DLAvatarClosetColViewFactory>();
		list.m_colViewFactory.m_prefabs = new DLAvatarClosetColView[] { colView };

		GameObject selected = Child(closet, EditorWiring.Declare("SelectedItem", typeof(CyneVikEZClosetSelectedItemView), typeof(CyneVikMonoClosetSelectedItemPresenter)));
		CyneVikEZClosetSelectedItemView selectedView = selected.GetComponent<CyneVikEZClosetSelectedItemView>();
		selectedView.m_displayName = Child(selected, EditorWiring.Declare("ItemName", typeof(LLLabelPlacement))).GetComponent<LLLabelPlacement>();
		selectedView.m_buyButton = Child(selected, EditorWiring.Declare("BuyButton", typeof(LLButtonPlacement))).GetComponent<LLButtonPlacement>();
		selectedView.m_removeButton = Child(selected, EditorWiring.Declare("RemoveButton", typeof(LLButtonPlacement))).GetComponent<LLButtonPlacement>();
		// each view is declared before its presenter, whose Awake hides it once both are up
		CyneVikEZModalClosetPurchaseConfirmationView confirmation = Popup<CyneVikEZModalClosetPurchaseConfirmationView>(selected);
		Popup<CyneVikModalClosetPurchaseConfirmationPresenter>(selected).m_viewPrefab = confirmation;
		Popup<CyneVikClosetPurchaseCompletePresenter>(selected);
		DLAvatarClosetPurchaseFailedInsufCoinsView insufCoins = Popup<DLAvatarClosetPurchaseFailedInsufCoinsView>(selected);
		Popup<DLAvatarClosetPurchaseFailedInsufCoinsPresenter>(selected).m_viewPrefab = insufCoins;
		CyneVikEZClosetPurchaseFailedInsufCredView insufCred = Popup<CyneVikEZClosetPurchaseFailedInsufCredView>(selected);
		Popup<CyneVikClosetPurchaseFailedInsufCredPresenter>(selected).m_viewPrefab = insufCred;
		return panel;
	}

	/// <summary>
	/// Options → Avatar: its five options, each a label and a toggle button with a state for each of
	/// the choices DLServiceLoader.RegisterAvatarModel sets up.
	/// </summary>
	static GameObject CustomizationPanel()
	{
		GameObject panel = EditorWiring.Declare("AvatarCustomization", typeof(UIPanel), typeof(DLCyneVikCustomizationPresenter), typeof(DLCyneVikCustomizationView),
			typeof(CyneVikMonoCustPresenter), typeof(CyneVikMonoCustView));
		CyneVikMonoCustPresenter presenter = panel.GetComponent<CyneVikMonoCustPresenter>();
		presenter.m_bodyOptionsPresenter = AvatarOption<CyneVikCustBodyOptionsPresenter>(panel, "Body", 2);
		presenter.m_skinOptionsPresenter = AvatarOption<CyneVikCustSkinOptionsPresenter>(panel, "Skin", 5);
		presenter.m_headOptionsPresenter = AvatarOption<CyneVikCustHeadOptionsPresenter>(panel, "Head", 3);
		presenter.m_hairOptionsPresenter = AvatarOption<CyneVikCustHairOptionsPresenter>(panel, "Hair", 3);
		presenter.m_hairColorOptionsPresenter = AvatarOption<CyneVikCustHairColorOptionsPresenter>(panel, "HairColor", 4);
		return panel;
	}

	static T AvatarOption<T>(GameObject panel, string name, int numChoices) where T : Component
	{
		GameObject option = Child(panel, EditorWiring.Declare(name + "Option", typeof(T), typeof(CyneVikCustEZToggleOptionsView)));
		CyneVikCustEZToggleOptionsView view = option.GetComponent<CyneVikCustEZToggleOptionsView>();
		view.m_label = Child(option, EditorWiring.Declare(name + "Label", typeof(LLLabelPlacement))).GetComponent<LLLabelPlacement>();
		HostStateToggleButtonPlacement toggle = Child(option, EditorWiring.Declare(name + "Toggle", typeof(HostStateToggleButtonPlacement))).GetComponent<HostStateToggleButtonPlacement>();
		toggle.m_stateCount = numChoices;
		view.m_toggleButton = toggle;
		return option.GetComponent<T>();
	}

	/// <summary>The purchase sequence with its popups, the balance alert with its pack and balance labels.</summary>
	static PurchaseSongPackDialogSequencePresenter PurchaseSequence(GameObject parent)
	{
		PurchaseSongPackDialogSequencePresenter seq = Child(parent, EditorWiring.Declare("PurchaseSequence", typeof(PurchaseSongPackDialogSequencePresenter), typeof(PurchaseSongPackDialogSequenceView))).GetComponent<PurchaseSongPackDialogSequencePresenter>();
		seq.m_purchaseConfirmationPopupPresenter = Popup<PurchaseConfirmationPopupPresenter>(seq.gameObject);
		seq.m_verifyingPurchasePopupPresenter = Popup<VerifyingPurchasePopupPresenter>(seq.gameObject);
		seq.m_purchaseErrorPopupPresenter = Popup<PurchaseErrorPopupPresenter>(seq.gameObject);
		seq.m_downloadUrlsPopupPresenter = Popup<DownloadUrlsPopupPresenter>(seq.gameObject);
		seq.m_purchaseCompletePopupPresenter = Popup<PurchaseCompletePopupPresenter>(seq.gameObject);
		seq.m_purchaseFailedNoInternetAlertPresenter = Popup<PurchaseFailedNoInternetAlertPresenter>(seq.gameObject);
		// the view is declared first: its presenter's Awake hides it once both are up
		GameObject balanceView = EditorWiring.Declare("View", typeof(DLPurchaseBalanceAlertView));
		DLPurchaseBalanceAlertPresenter balance = Popup<DLPurchaseBalanceAlertPresenter>(seq.gameObject);
		balance.m_viewPrefab = Child(balance.gameObject, balanceView).GetComponent<DLPurchaseBalanceAlertView>();
		seq.m_purchaseBalanceAlertPresenter = balance;
		return seq;
	}

	static T Popup<T>(GameObject parent) where T : Component
	{
		return Child(parent, EditorWiring.Declare(typeof(T).Name, typeof(T))).GetComponent<T>();
	}

	/// <summary>The panel's prefabs sit under an inactive object: wired as the editor does, out of the scene.</summary>
	static GameObject Prefabs(GameObject panel)
	{
		GameObject prefabs = Child(panel, new GameObject("Prefabs"));
		prefabs.SetActive(false);
		return prefabs;
	}

	static L List<L, P>(GameObject parent, string name) where L : ListView
	{
		return Child(parent, EditorWiring.Declare(name, typeof(L), typeof(P))).GetComponent<L>();
	}

	/// <summary>A cell prefab: list button, background, content and presenter on one object.</summary>
	static V Cell<V, P>(GameObject prefabs, string name) where V : Component
	{
		return Child(prefabs, EditorWiring.Declare(name, typeof(ContainerClippingUIListButton), typeof(CellViewBkg), typeof(V), typeof(P))).GetComponent<V>();
	}

	static F Factory<F, V>(ListView list, V prefab) where F : GenericCellViewFactory<V> where V : Component
	{
		F factory = Child(list.gameObject, EditorWiring.Declare("CellFactory", typeof(F))).GetComponent<F>();
		factory.m_prefab = prefab;
		return factory;
	}

	static DownloadControlsView DownloadControls(GameObject cell)
	{
		DownloadControlsView download = Child(cell, EditorWiring.Declare("DownloadControls", typeof(DownloadControlsView), typeof(DownloadControlsPresenter))).GetComponent<DownloadControlsView>();
		download.m_downloadButton = Button(download.gameObject, "DownloadButton");
		download.m_deleteButton = Button(download.gameObject, "DeleteButton");
		return download;
	}

	/// <summary>A cell's own button: the editor's link, where wiring would find the cell's list button.</summary>
	static UIButton Button(GameObject parent, string name)
	{
		return Child(parent, EditorWiring.Declare(name, typeof(UIButton))).GetComponent<UIButton>();
	}

	static SongThumbnailPresenter Thumbnail(GameObject cell)
	{
		return Child(cell, EditorWiring.Declare("AlbumThumbnail", typeof(ClippableMeshView), typeof(SongThumbnailPresenter))).GetComponent<SongThumbnailPresenter>();
	}

	/// <summary>
	/// The song results, handle selection and high score screens (song list, charts, leader board with
	/// its region tabs, score cells, header and footer cells).
	/// </summary>
	static void DeclareResultsAndHighScores(GameObject menus)
	{
		GameObject results = Child(menus, EditorWiring.Declare("SongResults", typeof(UIPanel), typeof(DLSongResultsPresenter), typeof(DLSongResultsView), typeof(SongStarsPresenter)));
		DLSongResultsPresenter resultsPresenter = results.GetComponent<DLSongResultsPresenter>();
		DLSongResultsView resultsView = results.GetComponent<DLSongResultsView>();
		resultsPresenter.m_songThumbnailPresenter = Thumbnail(results);
		resultsView.m_albumThumbnail = resultsPresenter.m_songThumbnailPresenter.GetComponent<ClippableMeshView>();
		resultsView.m_stars = Children<GoldStarViewPlacement>(results, "Star1", "Star2", "Star3", "Star4", "Star5");
		RegionRankButtonPresenter[] ranks = Children<RegionRankButtonPresenter>(results, "RankGlobal", "RankCountry", "RankRegionOrCity", "RankCity");
		foreach (RegionRankButtonPresenter rank in ranks) rank.gameObject.AddComponent<RegionRankButtonPlacement>();
		resultsPresenter.m_rankGlobalButtonPresenter = ranks[0];
		resultsPresenter.m_rankCountryButtonPresenter = ranks[1];
		resultsPresenter.m_rankUSStateOrNonUSCityButtonPresenter = ranks[2];
		resultsPresenter.m_rankUSCityButtonPresenter = ranks[3];

		GameObject handles = Child(menus, EditorWiring.Declare("HandleSelection", typeof(UIPanel), typeof(HandleSelectionPresenter), typeof(HandleSelectionView)));
		handles.GetComponent<HandleSelectionView>().m_suggestedHandleButtons = Children<LLButtonPlacement>(handles, "SuggestedHandle1", "SuggestedHandle2", "SuggestedHandle3");

		GameObject songs = Child(menus, EditorWiring.Declare("LeaderBoardSongSelection", typeof(UIPanel), typeof(LeaderBoardSongSelectionPresenter), typeof(LeaderBoardSongSelectionView)));
		LeaderBoardSongSelectionListView songList = List<LeaderBoardSongSelectionListView, LeaderBoardSongSelectionListPresenter>(songs, "SongList");
		songs.GetComponent<LeaderBoardSongSelectionView>().m_listView = songList;
		LeaderBoardSongSelectionCellView songCell = Cell<LeaderBoardSongSelectionCellView, LeaderBoardSongSelectionCellPresenter>(Prefabs(songs), "SongCell");
		songCell.GetComponent<LeaderBoardSongSelectionCellPresenter>().m_thumbnailPresenter = Thumbnail(songCell.gameObject);
		songCell.m_albumThumbnail = songCell.GetComponent<LeaderBoardSongSelectionCellPresenter>().m_thumbnailPresenter.GetComponent<ClippableMeshView>();
		songList.m_cellFactory = Factory<LeaderBoardSongSelectionCellFactory, LeaderBoardSongSelectionCellView>(songList, songCell);

		GameObject charts = Child(menus, EditorWiring.Declare("ViewCharts", typeof(UIPanel), typeof(ViewChartsPresenter), typeof(DifficultySelectionView)));
		LLClippableMeshViewPlacement chartsThumbnail = Child(charts, EditorWiring.Declare("AlbumThumbnail", typeof(LLClippableMeshViewPlacement))).GetComponent<LLClippableMeshViewPlacement>();
		chartsThumbnail.ManagedObject.gameObject.AddComponent<SongThumbnailPresenter>();
		charts.GetComponent<DifficultySelectionView>().m_albumThumbnail = chartsThumbnail;
		// the one difficulty Dance Legends plays
		ViewChartsDifficultyLevelPresenter[] levels = Children<ViewChartsDifficultyLevelPresenter>(charts, "Level1");
		levels[0].gameObject.AddComponent<DifficultyLevelPlacement>();
		charts.GetComponent<ViewChartsPresenter>().m_difficultyLevels = levels;

		GameObject board = Child(menus, EditorWiring.Declare("LeaderBoard", typeof(UIPanel), typeof(LeaderBoardPresenter), typeof(LeaderBoardView)));
		LeaderBoardPresenter boardPresenter = board.GetComponent<LeaderBoardPresenter>();
		LeaderBoardListView scoreList = List<LeaderBoardListView, LeaderBoardListPresenter>(board, "ScoreList");
		boardPresenter.m_listPresenter = scoreList.GetComponent<LeaderBoardListPresenter>();
		GameObject prefabs = Prefabs(board);
		scoreList.m_cellFactory = Factory<LeaderBoardScoreCellFactory, LeaderBoardScoreCellView>(scoreList, Cell<LeaderBoardScoreCellView, LeaderBoardScoreCellPresenter>(prefabs, "ScoreCell"));
		GameObject header = Child(prefabs, EditorWiring.Declare("HeaderCell", typeof(ContainerClippingUIListButton), typeof(LeaderBoardHeaderCellView), typeof(LeaderBoardHeaderCellPresenter)));
		scoreList.m_headerCellPrefab = header.GetComponent<LeaderBoardHeaderCellView>();
		scoreList.m_headerCellPrefab.m_topButton = Button(header, "TopButton");
		scoreList.m_headerCellPrefab.m_moreButton = Button(header, "MoreAboveButton");
		GameObject footer = Child(prefabs, EditorWiring.Declare("FooterCell", typeof(ContainerClippingUIListButton), typeof(LeaderBoardFooterCellView), typeof(LeaderBoardFooterCellPresenter)));
		scoreList.m_footerCellPrefab = footer.GetComponent<LeaderBoardFooterCellView>();
		scoreList.m_footerCellPrefab.m_moreButton = Button(footer, "MoreBelowButton");
		GameObject tabs = Child(board, EditorWiring.Declare("RegionTabs", typeof(RegionTabBarPresenter), typeof(RegionTabBarView)));
		boardPresenter.m_regionTabBarPresenter = tabs.GetComponent<RegionTabBarPresenter>();
		HostRadioButtonPlacement[] regionTabs = Children<HostRadioButtonPlacement>(tabs, "GlobalTab", "CountryTab", "RegionTab", "CityTab");
		foreach (HostRadioButtonPlacement tab in regionTabs) tab.m_radioGroup = ScreenMenuManager.PANEL_LEADER_BOARD;
		tabs.GetComponent<RegionTabBarView>().m_regionTabs = regionTabs;
	}

	static T[] Children<T>(GameObject parent, params string[] names) where T : Component
	{
		T[] res = new T[names.Length];
		for (int i = 0; i < names.Length; i++) res[i] = Child(parent, EditorWiring.Declare(names[i], typeof(T))).GetComponent<T>();
		return res;
	}

	/// <summary>
	/// The screens the options lead to: location and recent locations, transfer account (export,
	/// import), About, its credits and free music player.
	/// </summary>
	static void DeclareOptionsScreens(GameObject menus)
	{
		GameObject location = Child(menus, EditorWiring.Declare("Location", typeof(UIPanel), typeof(LocationPresenter), typeof(LocationView)));
		LocationView locationView = location.GetComponent<LocationView>();
		locationView.m_currentLocationView = Child(location, EditorWiring.Declare("CurrentLocation", typeof(CurrentLocationPresenter), typeof(CurrentLocationView))).GetComponent<CurrentLocationView>();
		locationView.m_gpsFindLocationButtonView = Child(location, EditorWiring.Declare("GPS", typeof(GPSFindLocationButtonPresenter), typeof(GPSFindLocationButtonView))).GetComponent<GPSFindLocationButtonView>();
		locationView.m_guessLocationButtonView = Child(location, EditorWiring.Declare("Guess", typeof(GuessLocationButtonPresenter), typeof(GuessLocationButtonView))).GetComponent<GuessLocationButtonView>();
		// one failed alert for the screen and both its buttons
		FindLocationFailedAlertPresenter failed = Child(location, EditorWiring.Declare("FindLocationFailedAlert", typeof(FindLocationFailedAlertPresenter))).GetComponent<FindLocationFailedAlertPresenter>();
		location.GetComponent<LocationPresenter>().m_findLocationFailedAlertPresenter = failed;
		locationView.m_gpsFindLocationButtonView.GetComponent<GPSFindLocationButtonPresenter>().m_findLocationFailedAlertPresenter = failed;
		locationView.m_guessLocationButtonView.GetComponent<GuessLocationButtonPresenter>().m_findLocationFailedAlertPresenter = failed;

		GameObject recents = Child(menus, EditorWiring.Declare("RecentLocations", typeof(UIPanel), typeof(RecentLocationsPresenter), typeof(RecentLocationsView)));
		RecentLocationsListView recentsList = List<RecentLocationsListView, RecentLocationsListPresenter>(recents, "List");
		recents.GetComponent<RecentLocationsPresenter>().m_listPresenter = recentsList.GetComponent<RecentLocationsListPresenter>();
		recentsList.m_cellFactory = Factory<RecentLocationCellFactory, RecentLocationCellView>(recentsList, Cell<RecentLocationCellView, RecentLocationCellPresenter>(Prefabs(recents), "RecentLocationCell"));

		Child(menus, EditorWiring.Declare("TransAccount", typeof(UIPanel), typeof(DLTransAccountPresenter), typeof(TransAccountView)));
		Child(menus, EditorWiring.Declare("TransAccountImport", typeof(UIPanel), typeof(DLTransAccountImportPresenter), typeof(TransAccountImportView)));

		GameObject about = Child(menus, EditorWiring.Declare("About", typeof(UIPanel), typeof(AboutPresenter), typeof(AboutView)));
		Child(menus, EditorWiring.Declare("FreeMusicPlayer", typeof(UIPanel), typeof(FreeMusicPlayerPresenter), typeof(FreeMusicPlayerView)));
		GameObject gameCredits = Child(menus, EditorWiring.Declare("GameCredits", typeof(UIPanel), typeof(GameCreditsPresenter), typeof(GameCreditsView)));
		// the credits label rolls with its scroll animation
		GameObject creditsLabel = Child(gameCredits, EditorWiring.Declare("CreditsLabel", typeof(LLLabelPlacement), typeof(ScrollTextAnimation)));
		gameCredits.GetComponent<GameCreditsView>().m_creditsLabel = creditsLabel.GetComponent<LLLabelPlacement>();
		gameCredits.GetComponent<GameCreditsView>().m_scrollTextAnimation = creditsLabel.GetComponent<ScrollTextAnimation>();

		GameObject songCredits = Child(menus, EditorWiring.Declare("SongCreditsSelection", typeof(UIPanel), typeof(SongCreditsSelectionPresenter), typeof(SongCreditsSelectionView)));
		SongCreditsSelectionListView songsList = List<SongCreditsSelectionListView, SongCreditsSelectionListPresenter>(songCredits, "List");
		songCredits.GetComponent<SongCreditsSelectionView>().m_listView = songsList;
		SongCreditsSelectionCellView songCell = Cell<SongCreditsSelectionCellView, SongCreditsSelectionCellPresenter>(Prefabs(songCredits), "SongCreditsCell");
		SongThumbnailPresenter thumbnail = Thumbnail(songCell.gameObject);
		songCell.m_albumThumbnail = thumbnail.GetComponent<ClippableMeshView>();
		songCell.GetComponent<SongCreditsSelectionCellPresenter>().m_thumbnailPresenter = thumbnail;
		songsList.m_cellFactory = Factory<SongCreditsSelectionCellFactory, SongCreditsSelectionCellView>(songsList, songCell);
		Child(menus, EditorWiring.Declare("SongCredits", typeof(UIPanel), typeof(SongCreditsPresenter), typeof(SongCreditsView)));
	}

	static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>The nth (from 1) visible control of that name, in the order the screen lists them.</summary>
	AutoSpriteControlBase FindControl(string name, int nth)
	{
		foreach (AutoSpriteControlBase c in Shown<AutoSpriteControlBase>())
			if (c.name == name && --nth == 0) return c;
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
		int stars = Shown<GoldStarView>().Count;
		if (stars > 0) sb.Append("  [stars] ").Append(stars).Append('\n');
		foreach (AutoSpriteControlBase control in Shown<AutoSpriteControlBase>())
		{
			if (control is UIProgressBar) sb.Append("  [meter ").Append(control.name).Append("] ").Append(Mathf.RoundToInt(((UIProgressBar)control).Value * 100f)).Append("%\n");
			else if (control is UISlider) sb.Append("  [slider ").Append(control.name).Append("] ").Append(((UISlider)control).Value.ToString(System.Globalization.CultureInfo.InvariantCulture)).Append('\n');
			else sb.Append("  [").Append(control is UITextField ? "field" : "button").Append(' ').Append(control.name).Append("] ").Append(control.Text).Append('\n');
		}
		// the feedback rings of the active move's gesture results, by the result their colour shows
		foreach (DLMoveFeedbackRingPresenter rings in Shown<DLMoveFeedbackRingPresenter>())
			if (rings.Model != null && rings.Model.Rings.Count > 0)
				sb.Append("  [rings] ").Append(string.Join(", ", rings.Model.Rings.ConvertAll(r => r.ResultType.ToString()))).Append('\n');
		// the move boards: the active and on-deck move, and their gestures
		foreach (DLMovePresenter move in Shown<DLDataDrivenMovePresenter>())
		{
			bool active = move.ScreenPos == DLMovePresenterScreenPosition.ACTIVE;
			sb.Append("  [move ").Append(active ? "active" : "on deck").Append("] ").Append(move.MoveModel.MoveName);
			if (move.MoveModel.CountdownCount > 0) sb.Append(" in ").Append(move.MoveModel.CountdownCount);
			sb.Append('\n');
			foreach (DLGestureView g in move.MoveView.Gestures)
			{
				DLGestureModel model = g.GesturePresenter.GestureModel;
				DLTimeWindow.State state = model is DLTapGestureModel ? ((DLTapGestureModel)model).TapState : ((DLSwipeGestureModel)model).CurState;
				sb.Append("    [").Append(model.GestureType == DLGestureType.SWIPE ? "swipe " : "tap ").Append(g.transform.name).Append("] ")
					.Append(state == DLTimeWindow.State.DURING && model.IsAcceptingInput ? "open" : "closed").Append('\n');
			}
		}
		return sb.ToString();
	}
}
