/*
 * Tests the splash scene (level 0): its loading bar appears and plays after a second, and one
 * second later the main menu loads with no error printed.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashPlaysItsLoadingBarThenLoadsTheMenu()
	{
		using Play play = new Play("load 0");
		Assert.False(Play.Get<Renderer>("LoadingBar").enabled);
		play.Run("wait 1");
		Assert.True(Play.Get<Renderer>("LoadingBar").enabled);
		Assert.True(Play.Get<tk2dSpriteAnimator>("LoadingBar").Playing);
		Assert.DoesNotContain("MainMenu", play.Output);
		play.Run("wait 1");
		Assert.Contains("level 1 MainMenu loaded", play.Output);
		Assert.DoesNotContain("Error", play.Output);
	}
}
