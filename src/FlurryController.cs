/*
 * Sends Flurry analytics events through static methods that any game code can call. Awake of the
 * first instance counts the launch in PlayerPrefs, decides once whether this is the player's first
 * game, and starts the Android session. Only then does it set isFlurryReady, and until that flag
 * is set every logging method returns without sending. Each event builds a string dictionary of
 * parameters drawn from game settings, the Facebook and level managers, and the persisted session
 * count. Quitting the application sends a game_quit event that carries the static lastAction.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlurryController : SingletonBehaviour<FlurryController>
{
	public static string lastAction = string.Empty;
	public string gameVersion
	{
		get
		{
			return PluginsConfiguration.applicationVersion;
		}
	}
	
    //This bool is to keep track if the object has been already created.
    static bool objectCreated;
	
	/// <summary>
	/// Set only after the session has started, so events logged before Awake are dropped, not
	/// queued.
	/// </summary>
	public static bool isFlurryReady;
	
	[HideInInspector]
	public bool firstGame;
	
	/// <summary>
	/// True only while the firstGameChecked key is still 0 and no games have been played. The
	/// setter is inverted: assigning false writes 1, so the check cannot pass again on later
	/// launches.
	/// </summary>
	static bool firstGameEver
	{
		get
		{
			return (PlayerPrefs.GetInt("firstGameChecked", 0) == 0 && GameSettings.totalGames == 0);
		}
		set
		{
			PlayerPrefs.SetInt("firstGameChecked", value ? 0 : 1 );
		}
	}
	
	/// <summary>
	/// Persisted launch counter, incremented once per process by the first Awake and reported with
	/// the IAP and quit events.
	/// </summary>
	static int gameSessions
	{
		get
		{
			return PlayerPrefs.GetInt("gameSessions" , 0);
		}
		set
		{
			PlayerPrefs.SetInt("gameSessions",value);
		}
		
	}
	
	/// <summary>
	/// A second instance returns early without counting a launch or restarting the session, but
	/// unlike the Facebook controller it is not destroyed. firstGame stays true for the whole first
	/// launch, because firstGameEver is cleared only after the instance field has been set.
	/// </summary>
	void Awake()
	{
		//Singleton: only the first instance starts the session
		if(!objectCreated)
			objectCreated = true;
		else
			return;
		
		//count how many times game was opened
		gameSessions++;
		
		//establish if is first game ever
		if (firstGameEver)
		{
			firstGame = true;
			firstGameEver = false;
		}
		else
			firstGame = false;

		FlurryAndroid.onStartSession(PluginsConfiguration.flurryAppIDAndroid, false, true);
		isFlurryReady = true;
	}
	
	/// <summary>
	/// Logged as a timed event (last argument true) and closed by IAPScreenShownEnd, which ends an
	/// event with the same name.
	/// </summary>
	public static void IAPScreenShown(int timesShown, string productId, string price, string currency)
	{
		if (!isFlurryReady)
			return;
		
		string eventName = "iap_screen_shown";
		Dictionary<string, string> Params = new Dictionary<string, string>();
		Params.Add("iap_screen_shown_count", timesShown.ToString());
		// Uses the loaded scene index, whereas LevelBegins and LevelEnds use
		// LevelsManager.currentEndlessLevelId.
		Params.Add("level_number", Application.loadedLevel.ToString());
		// Runtime is sent as whole minutes:seconds.
		Params.Add("app_runtime", ((int)(Time.realtimeSinceStartup / 60)).ToString("00") + ":" + ((int)(Time.realtimeSinceStartup % 60)).ToString("00"));
		Params.Add("app_version", instance.gameVersion);
		Params.Add("cash", GameSettings.Cash.ToString());
		Params.Add("product_id", productId);
		Params.Add("price", price.ToString());
		Params.Add("currency", currency);
	
		FlurryAndroid.logEvent( eventName, Params, true);
	}
	
	public static void IAPScreenShownEnd()
	{
		if (isFlurryReady)
			FlurryAndroid.endTimedEvent("iap_screen_shown");
	}
	
	/// <summary>
	/// Unlike the shown event, this event and the confirm and cancel events are not timed. They
	/// also report the Facebook session, the launch count and lives.
	/// </summary>
	public static void IAPScreenInitiated(int timesShown, string productId, string price, string currency)
	{
		if (!isFlurryReady)
			return;
		
		string eventName = "iap_initiated";
		Dictionary<string, string> Params = new Dictionary<string, string>();
		Params.Add("iap_screen_shown_count", timesShown.ToString());
		// For example, 125.7 seconds gives 2 and 5, formatted as "02:05". Past 99 minutes the
		// minutes field simply grows, so 6000 seconds gives "100:00".
		Params.Add("app_runtime", ((int)(Time.realtimeSinceStartup / 60)).ToString("00") + ":" + ((int)(Time.realtimeSinceStartup % 60)).ToString("00"));
		Params.Add("app_version", instance.gameVersion);
		Params.Add("fb_is_logged", FacebookController.instance.loggedIn.ToString());
		Params.Add("game_sessions", gameSessions.ToString());
		Params.Add("lives", GameSettings.health.ToString());
		Params.Add("cash", GameSettings.Cash.ToString());
		Params.Add("product_id", productId);
		Params.Add("price", price.ToString());
		Params.Add("currency", currency);

	
		FlurryAndroid.logEvent( eventName, Params, false);
	}
	
	public static void IAPConfirmed(int timesShown, string productId, float price, string currency)
	{
		if (!isFlurryReady)
			return;
		
		string eventName = "iap_confirmed";
		Dictionary<string, string> Params = new Dictionary<string, string>();
		Params.Add("iap_screen_shown_count", timesShown.ToString());
		Params.Add("app_runtime", ((int)(Time.realtimeSinceStartup / 60)).ToString("00") + ":" + ((int)(Time.realtimeSinceStartup % 60)).ToString("00"));
		Params.Add("app_version", instance.gameVersion);
		Params.Add("fb_is_logged", FacebookController.instance.loggedIn.ToString());
		Params.Add("game_sessions", gameSessions.ToString());
		Params.Add("lives", GameSettings.health.ToString());
		Params.Add("cash", GameSettings.Cash.ToString());
		Params.Add("product_id", productId);
		Params.Add("price", price.ToString());
		Params.Add("currency", currency);
		
		FlurryAndroid.logEvent( eventName, Params, false);
	}
	
	public static void IAPCancelled(int timesShown, string productId, float price, string currency)
	{
		if (!isFlurryReady)
			return;
		
		string eventName = "iap_cancelled";
		Dictionary<string, string> Params = new Dictionary<string, string>();
		Params.Add("iap_screen_shown_count", timesShown.ToString());
		Params.Add("app_runtime", ((int)(Time.realtimeSinceStartup / 60)).ToString("00") + ":" + ((int)(Time.realtimeSinceStartup % 60)).ToString("00"));
		Params.Add("app_version", instance.gameVersion);
		Params.Add("fb_is_logged", FacebookController.instance.loggedIn.ToString());
		Params.Add("game_sessions", gameSessions.ToString());
		Params.Add("lives", GameSettings.health.ToString());
		Params.Add("cash", GameSettings.Cash.ToString());
		Params.Add("product_id", productId);
		Params.Add("price", price.ToString());
		Params.Add("currency", currency);

		FlurryAndroid.logEvent( eventName, Params, false);
	}
	
	/// <summary>
	/// new_user and returning_user are always opposite values of firstGame, which is set by Awake.
	/// </summary>
	public static void LevelBegins(bool fromRestart)
	{
		if (!isFlurryReady)
			return;
		
		string eventName = "level_begins";
		Dictionary<string, string> Params = new Dictionary<string, string>();
		Params.Add("level_number", LevelsManager.currentEndlessLevelId.ToString());
		Params.Add("level_restarted", fromRestart.ToString());
		Params.Add("new_user", instance.firstGame.ToString());
		Params.Add("returning_user", (!instance.firstGame).ToString());
		
		FlurryAndroid.logEvent( eventName, Params, false);
	}
	
	public static void LevelEnds(float duration, float durationFirstTime, float score, float coinsEarned)
	{
		if (!isFlurryReady)
			return;
		
		string eventName = "level_ends";
		Dictionary<string, string> Params = new Dictionary<string, string>();
		Params.Add("level_number", LevelsManager.currentEndlessLevelId.ToString());
		// Same whole minutes:seconds format as app_runtime.
		Params.Add("duration", ((int)(duration / 60)).ToString("00") + ":" + ((int)(duration % 60)).ToString("00"));
		// Unlike duration, this is total seconds rounded to a whole number with at least two
		// digits: 7.6 becomes "08" and 125.2 becomes "125".
		Params.Add("duration_first_time", durationFirstTime.ToString("00"));
		Params.Add("score", score.ToString());
		Params.Add("coins_earned", coinsEarned.ToString());
		
		FlurryAndroid.logEvent( eventName, Params, false);
	}
	
	public static void LevelReplayed(int replays)
	{
		if (!isFlurryReady)
			return;
		
		string eventName = "level_replayed";
		Dictionary<string, string> Params = new Dictionary<string, string>();
		// Scene index again, not the endless level id used by LevelBegins and LevelEnds.
		Params.Add("level_number", Application.loadedLevel.ToString());
		Params.Add("replays", replays.ToString());
		Params.Add("new_user", instance.firstGame.ToString());
		Params.Add("returning_user", (!instance.firstGame).ToString());
		
		FlurryAndroid.logEvent( eventName, Params, false);
	}
	
	/// <summary>
	/// lastAction is public static state written by other code, and if nothing has written it the
	/// event carries an empty string.
	/// </summary>
	public static void OnExitEvent()
	{
		if (!isFlurryReady)
			return;
		
		string eventName = "game_quit";
		Dictionary<string, string> Params = new Dictionary<string, string>();
		Params.Add("game_sessions", gameSessions.ToString());
		Params.Add("last_action", lastAction);
		
		FlurryAndroid.logEvent( eventName, Params, false);
	}
	
	public static void AdCreativeServed()
	{
		if (isFlurryReady)
			FlurryAndroid.logEvent( "ad_creative_served" );
	}

	/// <summary>
	/// Sends game_quit when Unity shuts the application down, and nothing is sent if the session
	/// never became ready.
	/// </summary>
	void OnApplicationQuit()
    {
		OnExitEvent();
    }

	
	
}
