using System;
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Returns the correct number of stars for a given song, level, and score
/// </summary>
public class LibrarySongStarsManager
{
	/// <summary>
	/// Fractions of the maximum points needed for each star
	/// </summary>
	private static float[] STAR_THRESHOLD_PCTS_OF_LOW_MAX = new float[] { 0.08f, 0.18f, 0.3f, 0.66f, 1 };

    private List<Word> m_words;
    private List<Beat> m_beats;
    private Dictionary<int, int[]> m_starThresholdsByLevel = new Dictionary<int,int[]>();

    public LibrarySongStarsManager(List<Word> words, List<Beat> beats) {
        m_words = words;
        m_beats = beats;
    }

    public int GetStarsForDifficultyAndScore(int level, int score)
    {
        int[] thresholds = GetStarThresholdsForDifficulty(level);

        for (int i = 0; i < thresholds.Length; i++)
        {
            // Returns the number of thresholds reached. For example, with thresholds {22, 50, 84,
            // 184, 280}, a score of 60 gives 2 and a score of 280 or more gives 5.
            if(score < thresholds[i]) { return i; }
        }

        return 5;
    }

    private int[] GetStarThresholdsForDifficulty(int level)
    {
        var thresholds = new int[5];
        // TryGetValue sets thresholds to null when the level is not cached, so each level is
        // calculated only once.
        m_starThresholdsByLevel.TryGetValue(level, out thresholds);
        if (thresholds == null)
        {
            thresholds = CalcStarThresholdsForDifficulty(level);
            m_starThresholdsByLevel[level] = thresholds;
        }

        return thresholds;
    }

    /// <summary>
    /// Calculates the star thresholds for a level from the maximum points
    /// that the song's words and beats can give at that level.
	/// </summary>
    private int[] CalcStarThresholdsForDifficulty(int level)
    {
		int[] starThreshAry = new int[5];
        int wordCount = m_words.Count;
        // Level 0 scores with a multiplier of 1.
        int levelMultiplier = level + 1;

        int lowDifficultyMaxPoints = 0;
        int comboMultiplier = 1;

        for (int i = 0; i < wordCount; i++)
        {
            // The combo rises every 10 words and stays at 4 from the 31st word on.
            if (i < 10) {
                comboMultiplier = 1;
            } else if (i < 20) {
                comboMultiplier = 2;
            } else if (i < 30) {
                comboMultiplier = 3;
            } else {
                comboMultiplier = 4;
            }
            lowDifficultyMaxPoints += comboMultiplier * levelMultiplier * 20;

            int duration = m_words[i].duration;
            // Words longer than 800 ms add 20 points per second held. For example, 1500 ms at
            // combo 1 and level 0 adds 30.
            if (duration > 800) {
                lowDifficultyMaxPoints += (int)(20 * comboMultiplier * levelMultiplier * (duration / 1000f));
            }
        }

        // Each beat adds 90% of 15 points times the level multiplier, truncated once for all beats
        // together.
        lowDifficultyMaxPoints += (int)(15 * levelMultiplier * 0.9f * m_beats.Count);

        for (var star = 0; star < 5; star++) {
            // For example, level 0 with 12 short words and no beats gives a max of 10*20 + 2*40 =
            // 280, so the thresholds are 22, 50, 84, 184 and 280.
            starThreshAry[star] = (int)(STAR_THRESHOLD_PCTS_OF_LOW_MAX[star] * lowDifficultyMaxPoints);
        }

        return starThreshAry;
    }
}
