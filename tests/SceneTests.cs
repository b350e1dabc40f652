/*
 * Checks the cross-promotion button's store link and Swrve area, and that after a level load the
 * kept container and rebuilt menu each exist once and ads still show.
 */
using Xunit;

public class SceneTests
{
	[Fact]
	public void CrossPromotionOpensTheStorePageAndSendsTheArea()
	{
		Start game = new Start();
		Assert.Equal("OpenURL https://play.google.com/store/apps/developer?id=TalreRix\nSwrve event cross_promotion area=main_menu\n", game.Run("ChartButton OnTouch"));
	}

	[Fact]
	public void ContainerIsKeptOnceAcrossLoadsAndTheReloadedCopyDestroyed()
	{
		Start game = new Start();
		Assert.Equal("LoadLevel 1\n", game.Run("load 1"));
		Assert.Equal(1, game.Count("KeepContainerOnLoad"));
		Assert.Equal(1, game.Count("AdsScript"));
		Assert.Equal(1, game.Count("ChartButton"));
		Assert.Contains("shown", game.Run("AdsScript showinterstitial"));
	}
}
