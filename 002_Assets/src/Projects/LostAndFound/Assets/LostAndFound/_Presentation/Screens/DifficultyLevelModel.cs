/*
 * Holds one song difficulty's state for the difficulty screen: its level index, stored unlock
 * flag, high score and star count. Display names come from the level index through a localized
 * switch. The unlock check also reads a shared song library setting, so the model's answer depends
 * on a service as well as on its own fields.
 */
using System;
using UnityEngine;

public class DifficultyLevelModel : Model
{
    #region Members

    private int    m_difficultyLevel;
    private int    m_highScore;
    /// <summary>
    /// This is only the stored flag; read the state through Unlocked, which can also report true
    /// from a global override.
    /// </summary>
    private bool   m_unlocked;
    private int    m_stars;
    #endregion

    public DifficultyLevelModel()
    {
    }

    public DifficultyLevelModel(int difficultyLevel, bool unlocked, int highScore, int stars)
    {
        this.m_difficultyLevel = difficultyLevel;
        this.m_unlocked = unlocked;
        this.m_highScore = highScore;
        this.m_stars = stars;
    }

    #region Exposed members
    public int DifficultyLevel
    {
        get { return this.m_difficultyLevel; }
        set { this.m_difficultyLevel = value; }
    }

    public int Stars
    {
        get { return this.m_stars; }
        set { this.m_stars = value; }
    }

    public string LevelDisplayName
    {
        get { return DisplayNameForDifficulty(this.m_difficultyLevel); }
    }

    /// <summary>
    /// Uses the level minus one: level 2 resolves the GDEasy key, and level 0 passes -1, which
    /// takes the default branch.
    /// </summary>
    public string PrevLevelDisplayName
    {
        get { return DisplayNameForDifficulty(this.m_difficultyLevel-1); }
    }
    
    public int HighScore
    {
        get { return this.m_highScore; }
        set { this.m_highScore = value; }
    }
    
    public bool Unlocked
    {
        // Returns true whenever the song library's UnlockAllDifficultyLevels is set, even right
        // after false was assigned, because the setter writes only the stored flag.
        get { return m_unlocked || ServiceLocator.Get.GetService<SongLibraryModel>().UnlockAllDifficultyLevels; }
        set { this.m_unlocked = value; }
    }
    #endregion

    #region Utility members

    /// <summary>
    /// Values 0 to 4 map to localized keys; any other value, negative or above 4, yields "Level "
    /// plus the number, not localized.
    /// </summary>
    private static String DisplayNameForDifficulty(int difficulty)
    {
        switch (difficulty)
        {
            case 0: return LStr.Get("GDBegginer");
            case 1: return LStr.Get("GDEasy");
            case 2: return LStr.Get("GDMedium");
            case 3: return LStr.Get("GDHard");
            case 4: return LStr.Get("GDExpert");

            default: return "Level " + difficulty;
        }
    }
    #endregion

}
