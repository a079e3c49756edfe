/// <summary>
/// Newspaper states set from outside the roster's mission list. The last mission, whatever its
/// outcome, shows the final newspaper (state 6, "#News07").
/// </summary>
public static class NewsPState{

	public const int LastMishorrible = 6;
}
