/*
 * Checks start-up: the play button wakes within 1.6 seconds, and the level list prints a price for
 * level 4 but not level 3.
 */
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void StartsOnMainMenuAndPlayShowsLevelPrices()
	{
		Assert.Equal(GameManager.GameState.MainMenu, Top);
		Assert.False(Live<MainMenu>().playBtn.collider.enabled);
		Run("wait 1.6");
		Assert.True(Live<MainMenu>().playBtn.collider.enabled);
		Run("click MainMenu.PlayBtnCallBack", "wait 1.1", "show");
		Assert.Equal(GameManager.GameState.LevelSelection, Top);
		Assert.Contains("price_4: 400", output.ToString());
		Assert.DoesNotContain("price_3", output.ToString());
	}
}
