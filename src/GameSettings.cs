/// <summary>
/// Static game-wide values: speed unit choice and labels, speed record, games played, cash and
/// health.
/// </summary>
public static class GameSettings
{
	public static bool IsKM = true;
	public static string KMstring = "km/h";
	public static string MILstring = "mph";
	public static float speedRecord;
	public static int totalGames;
	public static int Cash;
	public static int health = 3;
}
