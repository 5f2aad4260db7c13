/// <summary>
/// Gameplay and stars model that also exposes the song's parsed DLSongGamePlayData.
/// </summary>
public interface DLAppGamePlayModel : GamePlayModel, SongStarsModel {
	
	DLSongGamePlayData GamePlayData{ get; }
	
}
