/// <summary>
/// Codes for Translator.GetRandomMissionEndMsg.
/// </summary>
public static class MESG_TYPES{

	public const int playerShotDown = 7; // "#WasShotDown"
}
