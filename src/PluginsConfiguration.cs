/*
 * Static plugin settings: the app version and Flurry app id used by analytics, and the Play Games
 * id for each leaderboard type.
 */
using System.Collections.Generic;

public static class PluginsConfiguration
{
	public static string applicationVersion = "1.0";
	public static string flurryAppIDAndroid = "YOUR_FLURRY_APP_ID";

	public static Dictionary<GameServiceLeaderboards.LeaderboardsType, string> gpgLeaderboards = new Dictionary<GameServiceLeaderboards.LeaderboardsType, string>
	{
		{ GameServiceLeaderboards.LeaderboardsType.SPEED, "YOUR_SPEED_LEADERBOARD_ID" },
		{ GameServiceLeaderboards.LeaderboardsType.SCORE, "YOUR_SCORE_LEADERBOARD_ID" }
	};
}
