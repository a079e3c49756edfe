/// <summary>
/// Adjusts the selected player's four skill values, indices 0 to 3 in CharRec, after a mission.
/// Each mission type applies the same base step first: +4 to every skill on success and -2 to every
/// skill on failure. Strafing then adds bonuses scaled by secondary completion and remaining
/// health, and bombing adds bonuses scaled by success and the number of secondary targets.
/// </summary>
[System.Serializable]
public class SkillAjust : UnityEngine.MonoBehaviour {
	static public void CompletedDogfight(bool Success)
	{
		const bool IsSuccess = true;
		if ((Success == IsSuccess))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 0, 4);
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 1, 4);
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 2, 4);
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 3, 4);
		}
		else
		{
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 0, 2);
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 1, 2);
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 2, 2);
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 3, 2);
		}
	}
	static public void CompletedStrafing(bool Success, int SecondryPercent, int HealthPercent)
	{
		const bool IsSuccess = true;
		if ((Success == IsSuccess))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 0, 4);
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 1, 4);
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 2, 4);
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 3, 4);
		}
		else
		{
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 0, 2);
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 1, 2);
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 2, 2);
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 3, 2);
		}
		// Secondary completion always adds something to skill 3: 2 under 25%, 4 under 50%, 8 under
		// 75%, and 12 otherwise. For example, 60% adds 8.
		if ((SecondryPercent < 25))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 3, 2);
		}
		else if ((SecondryPercent < 50))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 3, 4);
		}
		else if ((SecondryPercent < 75))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 3, 8);
		}
		else
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 3, 12);
		}
		// Health feeds skill 2. Zero or less and under 25 both give 2, so a health of 0 earns the
		// same as a badly damaged plane.
		if ((HealthPercent <= 0))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 2, 2);
		}
		else if ((HealthPercent < 25))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 2, 2);
		}
		else if ((HealthPercent < 50))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 2, 3);
		}
		else if ((HealthPercent < 75))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 2, 8);
		}
		else
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 2, 12);
		}
	}
	static public void CompletedBombing(bool Success, int SecondryTargets)
	{
		const bool IsSuccess = true;
		UnityEngine.MonoBehaviour.print((((("completed Bombing- Success=" + Success) + " - Sec=") + SecondryTargets)));
		if ((Success == IsSuccess))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 0, 4);
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 1, 4);
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 2, 4);
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 3, 4);
		}
		else
		{
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 0, 2);
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 1, 2);
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 2, 2);
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 3, 2);
		}
		// Bombing puts extra weight on skill 1: a success totals +12 there (4 + 8) and a failure
		// -7 (2 + 5).
		if ((Success == IsSuccess))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 1, 8);
		}
		else
		{
			CharRec.RemoveSkillPoint(GlobalVars.PlayerSellected, 1, 5);
		}
		// The secondary target count feeds skill 0. Zero or a negative count adds nothing, and 4
		// or more adds 12.
		if ((SecondryTargets == 1))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 0, 2);
		}
		if ((SecondryTargets == 2))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 0, 4);
		}
		if ((SecondryTargets == 3))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 0, 8);
		}
		if ((SecondryTargets >= 4))
		{
			CharRec.AddSkillPoint(GlobalVars.PlayerSellected, 0, 12);
		}
	}
}
