/*
 * Menu button that opens the all-time Google Play Games leaderboard chosen by type, SCORE or
 * SPEED. If the player is not signed in and no sign-in is running, it starts sign-in instead. It
 * sets the analytics event fields, including a separate event name for each type, before calling
 * base.OnTouch.
 */
using UnityEngine;

public class GameServiceLeaderboards : MenuButtonSWRVE
{
	public LeaderboardsType type = LeaderboardsType.SCORE;
	
	public enum LeaderboardsType
	{
		SPEED,
		SCORE
	}
	
	public override void OnTouch ()
	{
		UIEventSufix = SWRVE_EventsManager.UiInterfaceSufix.Clicked;
		pure_payload = PayloadsAssembler.From_Params(PayloadsType.CURRENT_LEVEL);

		Debug.Log ("Show Leaderboard");
		
		// The leaderboard id for each type is looked up in PluginsConfiguration.gpgLeaderboards by
		// the enum value.
		if (type == LeaderboardsType.SCORE)
		{
			SWRVE_NamedEvent = "leaderboards.score";
			
			if (PlayGameServices.isSignedIn())
	            PlayGameServices.showLeaderboard( PluginsConfiguration.gpgLeaderboards[LeaderboardsType.SCORE], GPGLeaderboardTimeScope.AllTime);
			else if (!GameServiceMgr.instance.authenticating)
				GameServiceMgr.instance.Authenticate();
		}
		else if (type == LeaderboardsType.SPEED)
		{
			SWRVE_NamedEvent = "leaderboards.speed";
			
			if (PlayGameServices.isSignedIn())
	            PlayGameServices.showLeaderboard( PluginsConfiguration.gpgLeaderboards[LeaderboardsType.SPEED], GPGLeaderboardTimeScope.AllTime);
			else if (!GameServiceMgr.instance.authenticating)
				GameServiceMgr.instance.Authenticate();
		}
		base.OnTouch ();
	}
}
