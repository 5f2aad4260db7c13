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
				try
				{
					control.OnInput(ref ptr);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
				PlayerLoop.Run(1f, FRAME);
				break;
			case "type":
				AutoSpriteControlBase field = FindControl(words.Length > 1 ? words[1] : "");
				if (!(field is UITextField)) return "no text field '" + (words.Length > 1 ? words[1] : "") + "' on screen\n" + Describe();
				field.Text = words.Length > 2 ? words[2] : "";
				PlayerLoop.Run(FRAME, FRAME);
				break;
			case "wait":
				float seconds;
				PlayerLoop.Run(words.Length > 1 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds) ? seconds : 1f, FRAME);
				break;
			default:
				return "commands: tap NAME, type NAME TEXT, wait SECONDS, quit";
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
			Child(app, EditorWiring.Declare("SongLibrary", typeof(FSSongLibraryModel), typeof(SongLibraryModelServiceRegistration)));
			Child(app, EditorWiring.Declare("UIManager", typeof(UIManager), typeof(UIManagerServiceRegistration)));
		}
		else if (index == 1)
		{
			EditorWiring.Declare("PlacePresenterRegistry", typeof(MBPlacePresenterRegistry));
			EditorWiring.Declare("SongMgmtApp", typeof(DLSongMgmtAppPresenter), typeof(SongMgmtAppView), typeof(AudioSource));
			EditorWiring.Declare("MenuMusic", typeof(DLMenuMusicModel), typeof(AudioSource));
			EditorWiring.Declare("SkyBox", typeof(DLSkyBoxController));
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
			if (!string.IsNullOrEmpty(label.Text) && label.transform.parent.GetComponent<AutoSpriteControlBase>() == null)
				sb.Append("  ").Append(label.name).Append(": ").Append(label.Text).Append('\n');
		foreach (AutoSpriteControlBase control in Shown<AutoSpriteControlBase>())
			sb.Append("  [").Append(control is UITextField ? "field" : "button").Append(' ').Append(control.name).Append("] ").Append(control.Text).Append('\n');
		return sb.ToString();
	}
}
