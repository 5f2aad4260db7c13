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
	/// items (a bottom, top and footwear for each body).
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
				return "commands: tap NAME, swipe NAME, type NAME TEXT, wait SECONDS, push TEXT, quit";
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
			GameObject packList = Child(goldNoteStore, EditorWiring.Declare("PackList", typeof(GoldNoteStorePackListPresenter), typeof(GoldNoteStorePackListView)));
			goldNoteStore.GetComponent<DLGoldNoteStorePresenter>().m_packListPresenter = packList.GetComponent<GoldNoteStorePackListPresenter>();
			GoldNotePackCellFactory packCells = Child(packList, EditorWiring.Declare("PackCells", typeof(GoldNotePackCellFactory))).GetComponent<GoldNotePackCellFactory>();
			packList.GetComponent<GoldNoteStorePackListView>().m_cellFactory = packCells;
			packCells.m_prefab = GoldNotePackCellPrefab();
			Child(menus, EditorWiring.Declare("ReferAFriend", typeof(UIPanel), typeof(ReferAFriendPresenter), typeof(ReferAFriendView)));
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
		GameObject gamePlay = EditorWiring.Declare("GamePlay", typeof(DLGamePlayPresenter), typeof(DLGamePlayView), typeof(DLDataDrivenMoveViewFactory), typeof(SpritePool));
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

	/// <summary>The gold note store's pack cell, a prefab (inactive): the list button, its labels in a child.</summary>
	static GoldNotePackCellView GoldNotePackCellPrefab()
	{
		GameObject cell = new GameObject("PackCell", typeof(ContainerClippingUIListButton), typeof(CellViewBkg), typeof(GoldNotePackCellView), typeof(GoldNotePackCellPresenter));
		cell.SetActive(false);
		GameObject content = Child(cell, new GameObject("Content"));
		GoldNotePackCellView view = cell.GetComponent<GoldNotePackCellView>();
		view.m_goldNotesQtyLabel = Child(content, new GameObject("m_goldNotesQtyLabel", typeof(SpriteText))).GetComponent<SpriteText>();
		view.m_messageLabel = Child(content, new GameObject("m_messageLabel", typeof(SpriteText))).GetComponent<SpriteText>();
		view.m_priceLabel = Child(content, new GameObject("m_priceLabel", typeof(SpriteText))).GetComponent<SpriteText>();
		return view;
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
		{
			if (control is UIProgressBar) sb.Append("  [meter ").Append(control.name).Append("] ").Append(Mathf.RoundToInt(((UIProgressBar)control).Value * 100f)).Append("%\n");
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
