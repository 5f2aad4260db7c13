/*
 * Maps each place in the app to one of three scene indices: menu-type places share the song
 * management scene, gameplay has its own, and anything else gets no scene. On service start-up it
 * also reports an app-open event once the base services have started.
 */
using UnityEngine;

/// <summary>
/// buckets/scenes
/// 0 - start up
/// 1 - menu (song mgmt, login, etc)
/// 2 - game play
/// 
/// </summary>
public class DLMainAppPresenter : MainAppPresenter
{
    private const int SCENE_INIT = 0;
    private const int SCENE_SONG_MGMT = 1;
    private const int SCENE_GAME_PLAY = 2;

    protected override void GoStartServices()
    {
        base.GoStartServices();
        ServiceLocator.Get.GetService<MopubService>().ReportAppOpened("YOUR_APP_ID");
    }

    public override void Go()
    {
        base.Go();
    }

    protected override int SceneForPlace(Place place)
    {
        if (place is MainMenuScreen)
        {
            return SCENE_SONG_MGMT;
        }
        if (place is GamePlayScreen)
        {
            return SCENE_GAME_PLAY;
        }
        if (place is SongSelectionScreen)
        {
            return SCENE_SONG_MGMT;
        }
        if (place is SongResultsScreen)
        {
            return SCENE_SONG_MGMT;
        }
        if (place is OptionsScreen)
        {
            return SCENE_SONG_MGMT;
        }
        // Any place not listed above yields no scene.
        return MainAppPresenter.NO_SCENE;
    }
}
