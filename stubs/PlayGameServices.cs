// Stand-in for the Play Game Services plugin: no sign-in service here. Each call is printed;
// authenticate() signs the player in at once, or fails with the setting signInError while it is set.
using System;

public enum GPGToastPlacement
{
	Top,
	Bottom
}

public enum GPGLeaderboardTimeScope
{
	AllTime
}

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;
	/// <summary>
	/// Never raised in this stub, so isSignedIn stays true once set, while the real plugin raises
	/// it when the player signs out.
	/// </summary>
	public static event Action userSignedOutEvent;

	internal static void Authenticated(string error)
	{
		if (error == null)
			authenticationSucceededEvent?.Invoke("player");
		else
			authenticationFailedEvent?.Invoke(error);
	}
}

public static class PlayGameServices
{
	public static string signInError;
	static bool signedIn;

	public static void init(string clientId, bool requestAppStateScope, bool requestCloudSaveScope, bool pauseWhileShowingViews)
	{
		Console.WriteLine("PlayGameServices init " + clientId);
	}

	public static bool isSignedIn()
	{
		return signedIn;
	}

	public static void authenticate()
	{
		Console.WriteLine("PlayGameServices authenticate");
		signedIn = signInError == null;
		GPGManager.Authenticated(signInError);
	}

	public static void setWelcomeBackToastSettings(GPGToastPlacement placement, int offset)
	{
		Console.WriteLine("PlayGameServices welcome back toast " + placement + " " + offset);
	}

	public static void showAchievements()
	{
		Console.WriteLine("PlayGameServices show achievements");
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		Console.WriteLine("PlayGameServices unlock " + achievementId);
	}

	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
	{
		Console.WriteLine("PlayGameServices show leaderboard " + leaderboardId + " " + timeScope);
	}
}
