using UnityEngine;

public class SamplePlayControlsPresenter : MBGenericViewComponentPresenter<SongModel, SamplePlayControlsView>
{
	public override void Bind()
	{
		ServiceLocator.Get.GetService<SongSamplePlayerModel>().PlayStateUpdated += OnPlayStateUpdated;
		View.PlayButton.SetValueChangedDelegate(OnPlayButtonClicked);
		View.PauseButton.SetValueChangedDelegate(OnPauseButtonClicked);
	}

	public override void Go()
	{
		DisplayPlayState();
	}

	public override void Unbind()
	{
		ServiceLocator.Get.GetService<SongSamplePlayerModel>().PlayStateUpdated -= OnPlayStateUpdated;
		View.PlayButton.SetValueChangedDelegate(null);
		View.PauseButton.SetValueChangedDelegate(null);
	}

	private void OnPlayButtonClicked(IUIObject obj)
	{
		ServiceLocator.Get.GetService<SongSamplePlayerModel>().PlaySongSample(Model);
	}

	private void OnPauseButtonClicked(IUIObject obj)
	{
		ServiceLocator.Get.GetService<SongSamplePlayerModel>().PauseSongSample();
	}

	private void OnPlayStateUpdated(object sender, SongSamplePlayStateUpdatedEventArgs args)
	{
		DisplayPlayState();
	}

	// the pause button shows while this cell's song loads or plays
	private void DisplayPlayState()
	{
		SongSamplePlayerModel player = ServiceLocator.Get.GetService<SongSamplePlayerModel>();
		bool playing = player.Song != null && player.Song.Id == Model.Id &&
			(player.PlayState == SongSamplePlayState.LOADING || player.PlayState == SongSamplePlayState.PLAYING);
		View.PlayButton.Hide(playing);
		View.PauseButton.Hide(!playing);
	}
}
