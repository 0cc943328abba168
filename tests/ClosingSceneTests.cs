/*
 * Tests the closing scene (level 10) through Play. It checks the timed entrance of the plane, then
 * the welcome text, then the buttons. It also checks the replay dialog with its yes and no
 * answers, and where home and yes lead, using the scene loads printed to Play.Output.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ClosingSceneTests
{
	/// <summary>
	/// These four buttons are disabled while the replay dialog is open and are enabled again by no.
	/// </summary>
	static readonly string[] mainButtons = { "Btn_camera", "Btn_facebook", "Btn_Home", "Btn_replay" };


	[Fact]
	public void ThePlaneFliesAcrossThenTheWelcomeTextThenTheButtons()
	{
		using Play play = new Play();
		// Set before loading so the scene takes the mother sprite from it; character 2 gives
		// Mother1.
		GameManager.Instance.selectedCharacter = 2;
		play.Run("load 10");
		Assert.Equal("Mother1", Play.Get<tk2dSprite>("mommy").spriteName);
		Assert.False(Shown("replayDialog") || Shown("yesBtn") || Shown("noBtn") || Shown("blackSheet") || Shown("welcomeText"));
		Assert.False(Active("yesBtn") || Active("noBtn"));
		// Until 2.4 seconds the plane is still short of x 3 and the text is hidden. By 2.5 seconds
		// the plane has reached about 3.073 and is hidden, and the welcome text shows.
		play.Run("wait 2.4");
		Assert.True(GameObject.Find("plane").transform.position.x < 3);
		Assert.False(Shown("welcomeText"));
		play.Run("wait 0.1");
		Assert.Equal(3.073f, GameObject.Find("plane").transform.position.x, 3);
		Assert.False(Shown("plane"));
		Assert.True(Shown("welcomeText"));
		play.Run("wait 1");
		Assert.Equal(2.213f, GameObject.Find("welcomeText").transform.position.y, 3);
		Assert.Equal(-1.23f, GameObject.Find("buttons").transform.position.y, 3);
		Assert.True(PlayerPrefsX.GetBool("isRatingFirstTime"));
	}

	[Fact]
	public void ReplayAsksFirstAndNoStays()
	{
		using Play play = new Play("load 10", "tap Btn_replay");
		Assert.All(mainButtons, name => Assert.False(Active(name)));
		Assert.True(Shown("replayDialog") && Shown("yesBtn") && Active("noBtn"));
		// Btn_Home is tapped while the dialog is open, to show that it is disabled. The output
		// must still end with the replay press, with no home press or menu load after it.
		play.Run("tap Btn_Home", "tap noBtn");
		Assert.All(mainButtons, name => Assert.True(Active(name)));
		Assert.False(Shown("replayDialog") || Shown("noBtn") || Active("yesBtn"));
		Assert.EndsWith("replayBtnPressed\n", play.Output);
	}

	[Fact]
	public void YesReplaysHomeGoesToTheMenuAndTheCameraSounds()
	{
		using Play play = new Play("load 10", "tap Btn_camera");
		Assert.True(Play.Get<AudioSource>("newBtnSound").isPlaying);
		play.Run("tap Btn_replay", "tap yesBtn", "load 10", "tap Btn_Home");
		Assert.EndsWith("level 2 Screen1 loaded\nlevel 10 FinalScene loaded\nin finaaaaaaal scene\nhomeBtnPressed\nlevel 1 MainMenu loaded\n", play.Output);
	}
}
