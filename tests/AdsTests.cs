/*
 * Checks the ad script through the printed ad calls: the interstitial loads at start with the test
 * device, shows, is replaced by a second unit on a new request and is destroyed at quit, and the
 * bottom banner loads at start.
 */
using Xunit;

public class AdsTests
{
	[Fact]
	public void InterstitialIsLoadedAtStartShownReloadedAndDestroyedAtQuit()
	{
		Start game = new Start();
		Assert.Contains("InterstitialAd YOUR_INTERSTITIAL_AD_UNIT_ID loaded, test devices: YOUR_TEST_DEVICE_ID", game.output);
		Assert.NotNull(game.Get("AdsScript", "Instance"));
		Assert.Contains("InterstitialAd YOUR_INTERSTITIAL_AD_UNIT_ID shown", game.Run("AdsScript showinterstitial"));
		Assert.Contains("InterstitialAd YOUR_SECOND_INTERSTITIAL_AD_UNIT_ID loaded", game.Run("AdsScript RequestInterstetials"));
		Assert.Contains("InterstitialAd YOUR_SECOND_INTERSTITIAL_AD_UNIT_ID destroyed", game.Quit());
	}

	[Fact]
	public void BannerCreatedAtStartIsShown()
	{
		Start game = new Start();
		Assert.Contains("BannerView YOUR_BANNER_AD_UNIT_ID (Banner, Bottom) loaded", game.output);
		// Equal, so showing the banner prints this one line.
		Assert.Equal("BannerView YOUR_BANNER_AD_UNIT_ID (Banner, Bottom) shown\n", game.Run("AdsScript ShowBanner"));
	}
}
