/// <summary>
/// Fixes the generic registration base to the SongSamplePlayerModel service and adds no code of its
/// own.
/// </summary>
public class DLMenuMusicModelServiceRegistration : GenericMBServiceRegistration<SongSamplePlayerModel>
{
}
