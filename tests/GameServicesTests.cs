/*
 * Checks the Play Games buttons and GameServiceMgr through the printed calls: showing achievements
 * and leaderboards with their Swrve click events, unlocking earned achievements, and signing in
 * automatically or on touch, where a failed automatic sign-in turns later ones off.
 */
using Xunit;

public class GameServicesTests
{
	[Fact]
	public void AchievementsButtonShowsAchievementsAndSendsTheClick()
	{
		Start game = new Start();
		// The click event's payload carries the current level set just before.
		Assert.Equal("Show Achievments\nPlayGameServices show achievements\nSwrve event ui.achievements.clicked current_level=2\n", game.Run("LevelsManager currentEndlessLevelId 2", "GameServiceAchievments OnTouch"));
	}

	[Fact]
	public void EarnedAchievementsAreUnlockedOnceOnMenuCamera11()
	{
		Start game = new Start();
		// Flags set to 1 mark achievements earned, but nothing unlocks while the menu camera id is
		// not 11.
		Assert.Equal("", game.Run("PlayerPrefs SetInt YOUR_ACHIEVEMENT_0_ID 1", "PlayerPrefs SetInt YOUR_ACHIEVEMENT_21_ID 1", "frame"));
		// Two frames on camera 11 still unlock each earned achievement once, in list order.
		Assert.Equal("PlayGameServices unlock YOUR_ACHIEVEMENT_0_ID\nPlayGameServices unlock YOUR_ACHIEVEMENT_21_ID\n", game.Run("MainMenuCameraManager current_MenuCamera_id 11", "frame", "frame"));
	}

	[Fact]
	public void LeaderboardsButtonShowsTheBoardOfItsType()
	{
		Start game = new Start();
		// The default type is SCORE; SPEED takes its id from PluginsConfiguration and its name
		// into the event.
		Assert.Equal("Show Leaderboard\nPlayGameServices show leaderboard YOUR_SCORE_LEADERBOARD_ID AllTime\nSwrve event ui.leaderboards.score.clicked current_level=0\n", game.Run("GameServiceLeaderboards OnTouch"));
		Assert.Equal("Show Leaderboard\nPlayGameServices show leaderboard YOUR_SPEED_LEADERBOARD_ID AllTime\nSwrve event ui.leaderboards.speed.clicked current_level=0\n", game.Run("GameServiceLeaderboards type SPEED", "GameServiceLeaderboards OnTouch"));
	}

	[Fact]
	public void SignsInByItselfAtStart()
	{
		Start game = new Start();
		Assert.Contains("PlayGameServices authenticate\nPlayGameServices welcome back toast Top 10\n", game.output);
		Assert.Equal(true, game.Get("GameServiceMgr", "loggedIn"));
		Assert.Equal(false, game.Get("GameServiceMgr", "authenticating"));
	}

	[Fact]
	public void SignedOutTouchesSignInUnlessOneIsRunning()
	{
		// Every sign-in attempt in this run fails, so the player stays signed out.
		Start game = new Start(null, "PlayGameServices signInError offline");
		Assert.Equal("Show Achievments\nPlayGameServices authenticate\nPlayGameServices welcome back toast Top 10\nSwrve event ui.achievements.clicked current_level=0\n", game.Run("GameServiceAchievments OnTouch"));
		Assert.Contains("PlayGameServices authenticate", game.Run("GameServiceLeaderboards OnTouch"));
		// While authenticating is true, touches start no new sign-in.
		Assert.DoesNotContain("authenticate", game.Run("GameServiceMgr authenticating true", "GameServiceAchievments OnTouch", "GameServiceLeaderboards OnTouch"));
	}

	[Fact]
	public void FailedSignInTurnsAutomaticSignInOffUntilThePlayersOwnSucceeds()
	{
		Start failed = new Start(null, "PlayGameServices signInError offline");
		Assert.Equal(false, failed.Get("GameServiceMgr", "loggedIn"));
		Assert.Equal(false, failed.Get("GameServiceMgr", "authenticating"));

		// The failure is kept in the data folder, so this restart skips automatic sign-in until
		// the player's own Authenticate succeeds.
		Start restart = new Start(failed.data);
		Assert.DoesNotContain("authenticate", restart.output);
		restart.Run("GameServiceMgr Authenticate");
		Assert.Equal(true, restart.Get("GameServiceMgr", "loggedIn"));

		// After that success, the next start signs in automatically again.
		Assert.Contains("PlayGameServices authenticate", new Start(failed.data).output);
	}
}
