// Job 22: achievements, through AchievementManager and the Steamworks component beside it.
using UnityEngine;
using Xunit;

/// <summary>
/// Covers AchievementManager with and without the Steamworks component on the same object.
/// </summary>
public class Job22AchievementTests : GameTest
{
	/// <summary>
	/// Puts the manager on an object named "Steam", with Steamworks beside it when asked, and gives
	/// it the achievement names.
	/// </summary>
	static AchievementManager Manager(bool withSteam, params string[] names)
	{
		GameObject go = new GameObject("Steam");
		if (withSteam) go.AddComponent<Steamworks>();
		AchievementManager manager = go.AddComponent<AchievementManager>();
		manager.achivementNames = names;
		return manager;
	}

	[Fact]
	public void GivenOnStartThenClearedFromTheCutsceneMenu()
	{
		// The first frame runs GiveAchievementOnStart. The cutscene shortcut's ClearAchivements
		// choice then clears the achievement again.
		AchievementManager manager = Manager(true, "FIRST_FLIGHT");
		Make<GiveAchievementOnStart>().achivementName = "FIRST_FLIGHT";
		Frames(1);
		Assert.True(manager.GetAchivementState("FIRST_FLIGHT"));

		CSshortcut clear = Make<CSshortcut>();
		clear.CutsceneLoading = CSshortcut.CutsceneLoadingItem.ClearAchivements;
		clear.OnAction();
		Assert.False(manager.GetAchivementState("FIRST_FLIGHT"));
		AssertNoScriptErrors();
	}

	[Fact]
	public void WithNoSteamworksEveryCallAnswersFalse()
	{
		// Without Steamworks, GiveAchivements still runs without script errors, and unlock, state
		// and clear each return false.
		AchievementManager manager = Manager(false, "A");
		Frames(1);
		manager.GiveAchivements();
		Assert.False(manager.UnlockAchivement("A"));
		Assert.False(manager.GetAchivementState("A"));
		Assert.False(manager.ClearAchivement("A"));
		AssertNoScriptErrors();
	}

	// CheckDifficultyAcivement gives on a lowest difficulty of at least 2; CheckRollbackUsedAcivement
	// when no rollback was used.
	[Theory]
	[InlineData(1, true, false, false)]
	[InlineData(2, false, true, true)]
	[InlineData(3, true, true, false)]
	public void GivenOnlyWhenItsConditionHolds(int lowestDifficulty, bool rollbackUsed, bool hard, bool noRollback)
	{
		// Trace of the cases: a lowest difficulty of 1 gives no HARD, while 2 and 3 give it.
		// NO_ROLLBACK is given only in the case where rollbackUsed is false.
		SaveLoadData.currentSaveData = new SaveAccount();
		SaveLoadData.currentSaveData.lowestDifficulty = lowestDifficulty;
		SaveLoadData.currentSaveData.rollbackUsed = rollbackUsed;
		AchievementManager manager = Manager(true);
		Make<CheckDifficultyAcivement>().achivementName = "HARD";
		Make<CheckRollbackUsedAcivement>().achivementName = "NO_ROLLBACK";
		Frames(1);
		Assert.Equal(hard, manager.GetAchivementState("HARD"));
		Assert.Equal(noRollback, manager.GetAchivementState("NO_ROLLBACK"));
		AssertNoScriptErrors();
	}
}
