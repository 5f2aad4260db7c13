/// <summary>
/// Volume model that applies the saved volume to an AudioSource, or sets a new volume and saves it.
/// </summary>
public interface VolumeModel : TicToc.Model
{
    void AdjustVolumeToSaved(UnityEngine.AudioSource s);
    void AdjustVolumeAndSave(UnityEngine.AudioSource s, float v);
    float Volume
    {
        get;
    }
}
