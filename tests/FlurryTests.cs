/*
 * Checks FlurryController through the printed Flurry calls: the session and first-game flag across
 * restarts, purchase-screen, level and ad events with their parameters, and the quit event.
 */
using Xunit;

public class FlurryTests
{
	[Fact]
	public void FirstInstanceCountsTheSessionAndMarksTheFirstGameOnce()
	{
		Start first = new Start();
		Assert.Contains("Flurry session YOUR_FLURRY_APP_ID\n", first.output);
		Assert.Equal(true, first.Get("FlurryController", "firstGame"));
		// An added second controller prints nothing, so the session starts only once.
		Assert.Equal("", first.Add("FlurryController"));
		Assert.Contains("game_sessions=1,", first.Quit());

		// Restarting on the first run's data folder reads its saved PlayerPrefs, so firstGame is
		// false and the session count is 2.
		Start restart = new Start(first.data);
		Assert.Equal(false, restart.Get("FlurryController", "firstGame"));
		Assert.Contains("game_sessions=2,", restart.Quit());
	}

	[Fact]
	public void PurchaseScreenEventsCarryTheirParameters()
	{
		Start game = new Start();
		// app_runtime is matched as two digit pairs, since it depends on real time; level_number
		// and cash are 0 as nothing set them.
		Assert.Matches(@"^Flurry timed event iap_screen_shown iap_screen_shown_count=2, level_number=0, app_runtime=\d\d:\d\d, app_version=1.0, cash=0, product_id=coins, price=0.99, currency=USD\n$", game.Run("FlurryController IAPScreenShown 2 coins 0.99 USD"));
		Assert.Equal("Flurry end timed event iap_screen_shown\n", game.Run("FlurryController IAPScreenShownEnd"));
		// Shared by the initiated, confirmed and cancelled events, which add login, sessions and
		// lives and drop level_number.
		string parameters = @" iap_screen_shown_count=2, app_runtime=\d\d:\d\d, app_version=1.0, fb_is_logged=False, game_sessions=1, lives=3, cash=0, product_id=coins, price=0.99, currency=USD\n$";
		Assert.Matches("^Flurry event iap_initiated" + parameters, game.Run("FlurryController IAPScreenInitiated 2 coins 0.99 USD"));
		Assert.Matches("^Flurry event iap_confirmed" + parameters, game.Run("FlurryController IAPConfirmed 2 coins 0.99 USD"));
		Assert.Matches("^Flurry event iap_cancelled" + parameters, game.Run("FlurryController IAPCancelled 2 coins 0.99 USD"));
	}

	[Fact]
	public void LevelEventsCarryLevelDurationAndUserKind()
	{
		Start game = new Start();
		Assert.Equal("Flurry event level_begins level_number=4, level_restarted=False, new_user=True, returning_user=False\n", game.Run("LevelsManager currentEndlessLevelId 4", "FlurryController LevelBegins false"));
		// 90 seconds print as duration=01:30, while the first-time duration stays 30.
		Assert.Equal("Flurry event level_ends level_number=4, duration=01:30, duration_first_time=30, score=1200, coins_earned=15\n", game.Run("FlurryController LevelEnds 90 30 1200 15"));
		Assert.Equal("Flurry event level_replayed level_number=0, replays=2, new_user=True, returning_user=False\n", game.Run("FlurryController LevelReplayed 2"));
	}

	[Fact]
	public void QuitAndAdEventsAreLoggedOnlyOnceTheSessionStarted()
	{
		// Events sent through Start's extra lines leave no Flurry event in the startup output.
		Start game = new Start(null, "FlurryController AdCreativeServed", "FlurryController LevelBegins false");
		Assert.DoesNotContain("Flurry event", game.output);
		Assert.Equal("Flurry event ad_creative_served\n", game.Run("FlurryController AdCreativeServed"));
		game.Run("FlurryController lastAction shop");
		// The quit event carries the lastAction field set just before.
		Assert.Contains("Flurry event game_quit game_sessions=1, last_action=shop\n", game.Quit());
	}
}
