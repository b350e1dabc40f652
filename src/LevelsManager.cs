/// <summary>
/// Holds the current endless level id, which payloads send as current_level.
/// </summary>
public static class LevelsManager
{
	public static int currentEndlessLevelId;
}
