using System;

/// <summary>
/// Difficulty levels, numbered as SaveLoadData.currentSaveData.Difficulty stores them: 0 easy,
/// 1 medium, 2 hard.
/// </summary>
[Serializable]
public enum GameDifficulty{

	EASY,
	MEDIUM,
	HARD
}
