/// <summary>
/// Song results model: the score, song, gameplay and location models, ranks per region,
/// personal-best and needs-handle flags, and RetrySong.
/// </summary>
public interface SongResultsModel
    : LoadableModel, CoLoadableModel, TicToc.Model
{
    bool PlayerNeedsHandle { get; }
    RegionRankModel RankForRegion(string regionType);
    SongModel Song { get; }
    GamePlayModel GamePlayModel { get; }
    ScoreModel Score { get; }
    CurrentLocationModel CurrentLocationModel { get; }
    bool isNewPersonalBest { get; }
    void RetrySong();
}
