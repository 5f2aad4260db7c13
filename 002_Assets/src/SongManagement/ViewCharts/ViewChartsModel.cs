/*
 * Service model holding the song and difficulty level whose charts are being viewed.
 */
using UnityEngine;

public class ViewChartsModel : MonoBehaviour, Model
{
    public SongModel Song { get; set; }

    public DifficultyLevelModel DifficultyLevel { get; set; }
}
