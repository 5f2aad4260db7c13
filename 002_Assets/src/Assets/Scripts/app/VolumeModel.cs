public interface VolumeModel : Model
{
    void AdjustVolumeToSaved(UnityEngine.AudioSource s);
    void AdjustVolumeAndSave(UnityEngine.AudioSource s, float v);
    float Volume
    {
        get;
    }
}
