/*
 * Drives FacebookController and checks the printed trace: each request sits between the processing
 * start and finish callbacks, then ends in a completion callback with its success, and posted
 * texts follow the speed unit. Setting Facebook.requestError turns answers into failures, and
 * FacebookManager's methods give the device's login results.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class FacebookTests
{
	/// <summary>
	/// Listens for these callbacks; their names appear in Run's output, the completion ones
	/// followed by their bool result.
	/// </summary>
	static Start Listening()
	{
		Start game = new Start();
		game.Listen("OnProcessingStart", "OnProcessingFinish", "OnShareNewScoreCompleted", "OnShareNewRecordCompleted", "OnShareApplicationCompleted", "OnLikeApplicationFanpageCompleted", "OnLikeAKFanpageCompleted");
		return game;
	}

	[Fact]
	public void ShareScorePostsTheRecordInKmWithTheLink()
	{
		Start game = Listening();
		// A speedRecord of 40 is posted as 100 km/h, with a fixed link and link name.
		Assert.Equal("OnProcessingStart\n"
			+ "Facebook post \"Try to beat my record!!!\\n\\nTry to beat me! km/h\\nMy record is: 100 km/h\" link https://www.facebook.com/FastOutlaw (Fast Outlaw)\n"
			+ "OnProcessingFinish\nOnShareNewScoreCompleted True\n", game.Run("GameSettings speedRecord 40", "FacebookController ShareNewScore"));
	}

	[Fact]
	public void ShareNewRecordPostsItsOwnTextInMiles()
	{
		Start game = Listening();
		string printed = game.Run("GameSettings IsKM false", "GameSettings speedRecord 40", "FacebookController ShareNewRecordScore");
		// With IsKM false the same record of 40 shows as 63 mph, and the new-record line has no
		// unit before the line break.
		Assert.Contains("Try to beat my new record!!!\\n\\nTry to beat my new record! \\nMy record is: 63 mph\"", printed);
		Assert.EndsWith("OnProcessingFinish\nOnShareNewRecordCompleted True\n", printed);
	}

	[Fact]
	public void InviteOpensTheAppRequestDialog()
	{
		Start game = Listening();
		// No requestError is set, so the dialog answers through shareDialogSucceededEvent and the
		// invite completes with True.
		Assert.Equal("OnProcessingStart\nFacebookCombo dialog apprequests app_id=YOUR_FACEBOOK_APP_ID, message=Play with me!\nOnProcessingFinish\nOnShareApplicationCompleted True\n", game.Run("FacebookController ShareApplication"));
	}

	[Fact]
	public void LikesPostToEachPagesLikesEdge()
	{
		Start game = Listening();
		string printed = game.Run("FacebookController LikeApplication", "FacebookController LikeJalvaNix");
		// Each like is a POST to the page's graph path plus /likes, followed by its own completion
		// callback.
		Assert.Contains("Facebook POST 409002042541579_505530802888702/likes\nOnProcessingFinish\nOnLikeApplicationFanpageCompleted True\n", printed);
		Assert.Contains("Facebook POST 89525279570_10152020493309571/likes\nOnProcessingFinish\nOnLikeAKFanpageCompleted True\n", printed);
	}

	[Fact]
	public void ShareScreenshotPostsTheSavedImage()
	{
		Start game = Listening();
		// The share reads someScreenshot.png from the data folder; three bytes give a post of 3
		// bytes, with no completion callback after finishing.
		File.WriteAllBytes(Path.Combine(game.data, "someScreenshot.png"), new byte[3]);
		Assert.Equal("OnProcessingStart\nFacebook image of 3 bytes \"This is my car in Fast Outlaw game. www.facebook.com/FastOutlaw\"\nOnProcessingFinish\n", game.Run("FacebookController CompleteShareImage"));
	}

	[Fact]
	public void OnlyTheFirstControllerInitialisesAndLogsPluginResultsWhenDebugging()
	{
		Start game = new Start();
		Assert.Single(Regex.Matches(game.output, "FacebookCombo init"));
		// A second controller added after startup prints no second init, and the scene still
		// counts one.
		Assert.Equal("", game.Add("FacebookController"));
		Assert.Equal(1, game.Count("FacebookController"));
		Assert.Equal(false, game.Get("FacebookController", "loggedIn"));
		game.Run("FacebookCombo sessionValid true");
		Assert.Equal(true, game.Get("FacebookController", "loggedIn"));
		// With no error word, Convert gives null, so this login succeeds, yet nothing prints while
		// showDebug is off.
		Assert.Equal("", game.Run("FacebookManager loginAnswered"));
		Assert.Equal("Facebook Plugin: Login Succeeded\nFacebook Plugin: Login Failed\nFacebook Plugin: ReAuthentication Succeeded\nFacebook Plugin: ReAuthentication Failed\n",
			game.Run("FacebookController showDebug true", "FacebookManager loginAnswered", "FacebookManager loginAnswered denied", "FacebookManager reauthorizationAnswered", "FacebookManager reauthorizationAnswered expired"));
	}

	[Fact]
	public void AnErrorEndsProcessingWithFailure()
	{
		Start game = Listening();
		// Every later request and dialog is answered with this error, and processing is cleared
		// again.
		game.Run("Facebook requestError denied");
		Assert.EndsWith("OnProcessingFinish\nOnShareNewScoreCompleted False\n", game.Run("FacebookController ShareNewScore"));
		Assert.EndsWith("OnProcessingFinish\nOnShareApplicationCompleted False\n", game.Run("FacebookController ShareApplication"));
		Assert.Equal(false, game.Get("FacebookController", "processing"));
	}

	[Fact]
	public void NoScreenshotResetsProcessingAndPostsNothing()
	{
		Start game = Listening();
		// Without the screenshot file, processing starts and finishes with nothing posted.
		Assert.Equal("OnProcessingStart\nOnProcessingFinish\n", game.Run("FacebookController CompleteShareImage"));
	}

	[Fact]
	public void ScoreInMilesAndRecordInKm()
	{
		Start game = new Start();
		// Both lines take the unit that IsKM holds when each share runs.
		Assert.Contains("Try to beat me!  mph\\nMy record is: 63 mph\"", game.Run("GameSettings speedRecord 40", "GameSettings IsKM false", "FacebookController ShareNewScore"));
		Assert.Contains("Try to beat my new record! \\nMy record is: 100 km/h\"", game.Run("GameSettings IsKM true", "FacebookController ShareNewRecordScore"));
	}
}
