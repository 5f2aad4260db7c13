/// <summary>
/// Configured from song gameplay data; gets move views by id and deletes them.
/// </summary>
public interface DLMoveViewFactory {
    void ConfigureWith(DLSongGamePlayData songData);

    DLMovePresenter DeleteMove(DLMovePresenter p);

    DLMoveView GetMove(string moveId);
    void DeleteMovePool();
}
