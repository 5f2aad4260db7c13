/*
 * Stores per-level high scores and stars in a properties file under keys such as 'l_2.hs' and
 * 'l_2.st', reading missing values as 0. Level unlocking and total stars are both derived from the
 * stored stars.
 */
using System;
using System.IO;
using UnityEngine;

public class FSSongScores : PropertiesFile {

	public FSSongScores(FileInfo f) {
		File = f;
	}
	
	/// <summary>
	/// Sums the stars of levels 0 to 4; SetStarsForLevel keeps each at most 5, so the total is at
	/// most 25 for values set that way.
	/// </summary>
	public Int32 TotalStars {
		get {
			Int32 s = 0;
			for (int i = 0; i < 5; i++) {
				s += GetStarsForLevel(i);
			}
			return s;
		}
	}

	public DifficultyLevelModel GetDifficultyLevel(Int32 level) {
		return new DifficultyLevelModel(level, IsLevelUnlocked(level), GetHighScoreForLevel(level), GetStarsForLevel(level));
	}

	public Int32 GetHighScoreForLevel(int level) {
		return GetInt(HighScorePropName(level), 0);
	}

	public Int32 GetStarsForLevel(int level) {
		return GetInt(StarsPropName(level), 0);
	}

	public void SetHighScoreForLevel(Int32 level, Int32 score) {
		SetInt(HighScorePropName(level), score);
	}

	public void SetStarsForLevel(Int32 level, Int32 stars) {
		// Example: 7 stars is stored as 5 and -1 as 0.
		SetInt(StarsPropName(level), Mathf.Clamp(stars, 0, 5));
	}

	private String StarsPropName(Int32 level) {
		return LevelPropName(level, "st");
	}

	private String HighScorePropName(Int32 level) {
		return LevelPropName(level, "hs");
	}

	private String LevelPropName(Int32 level, String pname) {
		return "l_" + level + "." + pname;		
	}

	/// <summary>
	/// Levels 0 and 1 are always open; level 2 needs at least 3 stars on level 1, level 3 needs 3
	/// on level 2, and so on.
	/// </summary>
	private Boolean IsLevelUnlocked(Int32 level) {
		if (level <= 1) {
			return true;
		} else {
			// Checks that previous level has at least 3 stars 
			return GetStarsForLevel(level - 1) >= 3;
		}
	}

}
