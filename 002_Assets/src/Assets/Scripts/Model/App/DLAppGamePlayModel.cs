public interface DLAppGamePlayModel : SongStarsModel, LoadableModel {
	
	DLSongGamePlayData GamePlayData{ get; }
	
}
