using UnityEngine;

public class DeviceVolumeModel : VolumeModel
{
    private const string PREF_VOLUME = "volume";

    public float Volume
    {
        get { return PlayerPrefs.GetFloat(PREF_VOLUME, 1f); }
    }

    public void AdjustVolumeToSaved(AudioSource s)
    {
        s.volume = Volume;
    }

    public void AdjustVolumeAndSave(AudioSource s, float v)
    {
        s.volume = v;
        PlayerPrefs.SetFloat(PREF_VOLUME, v);
    }
}
