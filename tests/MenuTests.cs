/*
 * Tests the main menu (level 1): the title's pulse, the play button, the exit dialog that Escape
 * opens, the rating dialog that slides in on some visits with its rate, feedback and later
 * buttons, and the more-games link. Links are checked by the OpenURL lines the player prints.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	static readonly string[] menuButtons = { "playBtn", "storeBtn", "removeAdsBtn", "moreFun" };
	/// <summary>
	/// The exit dialog's parts, which show together; while they show, the menu buttons are
	/// disabled.
	/// </summary>
	static readonly string[] exitDialog = { "exitDialog", "black", "yesBtn", "noBtn" };

	/// <summary>One visit to the menu: whether the rating dialog slid in.</summary>
	static bool RatingShown(Play play)
	{
		// Each call loads the menu again, so each call counts as one visit. After a two-second
		// wait, a dialog at y 0 counts as shown.
		play.Run("load 1", "wait 2");
		return GameObject.Find("RatingDialog").transform.position.y == 0;
	}

	static void AssertExitDialogClosed()
	{
		Assert.All(exitDialog, name => Assert.False(Play.Get<Renderer>(name).enabled));
		Assert.All(menuButtons, name => Assert.True(Play.Get<tk2dButton>(name).enabled));
	}

	[Fact]
	public void PlayLoadsTheFirstStepWhileTheTitlePulses()
	{
		using Play play = new Play("load 1", "wait 1.1");
		Transform title = GameObject.Find("title").transform;
		Assert.Equal(-0.72f, title.position.x, 3);
		// At 2 seconds the title is enlarged above 1.04, at 3 seconds it is back under 1.01, and
		// at 4 seconds it is enlarged again: a pulse with a two-second period.
		foreach ((string wait, bool grown) in new[] { ("wait 0.9", true), ("wait 1", false), ("wait 1", true) })
		{
			play.Run(wait);
			Assert.Equal(grown, title.localScale.x > 1.04f);
			Assert.Equal(!grown, title.localScale.x < 1.01f);
		}
		play.Run("tap playBtn");
		Assert.Contains("level 2 Screen1 loaded", play.Output);
	}

	[Fact]
	public void EscapeOpensTheExitDialogOnceAndNoClosesIt()
	{
		using Play play = new Play("load 1", "key Escape", "key Escape");
		Assert.All(exitDialog, name => Assert.True(Play.Get<Renderer>(name).enabled));
		Assert.True(Play.Get<AudioSource>("POP UP - 01").isPlaying);
		Assert.All(menuButtons, name => Assert.False(Play.Get<tk2dButton>(name).enabled));
		// Escape pressed twice prints a single update line, so the second press, with the dialog
		// already open, adds nothing.
		Assert.Single(play.Output.Split('\n'), line => line == "It is in update");
		play.Run("tap noBtn");
		AssertExitDialogClosed();
		Assert.DoesNotContain("Application.Quit", play.Output);
	}

	[Fact]
	public void YesClosesTheExitDialogAndQuits()
	{
		using Play play = new Play("load 1", "key Escape", "tap yesBtn");
		AssertExitDialogClosed();
		Assert.Contains("Application.Quit", play.Output);
	}

	[Fact]
	public void TheRatingPromptComesOnTheFirstVisitAndEverySixth()
	{
		using Play play = new Play();
		// Seven visits on one install show the prompt on visits 1 and 7, with five visits between
		// them.
		bool[] shown = Enumerable.Range(1, 7).Select(visit => RatingShown(play)).ToArray();
		Assert.Equal(new[] { true, false, false, false, false, false, true }, shown);
	}

	[Fact]
	public void RateOpensTheStorePageAndEndsThePrompt()
	{
		using Play play = new Play();
		Assert.True(RatingShown(play));
		play.Run("tap Rate", "wait 0.6");
		// After rating, the dialog moves off to x -8, and the stored flag keeps it away over the
		// next six visits.
		Assert.Equal(-8f, GameObject.Find("RatingDialog").transform.position.x);
		Assert.True(PlayerPrefsX.GetBool("RatingDialogs"));
		Assert.True(PlayerPrefs.HasKey("RatingDate"));
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", play.Output);
		Assert.All(Enumerable.Range(2, 6), visit => Assert.False(RatingShown(play)));
	}

	[Fact]
	public void FeedbackMailsWithAnEscapedSubjectAndLaterRemovesTheDialog()
	{
		using Play play = new Play("load 1", "wait 2", "tap feedbackBtn", "wait 0.6");
		// Single also requires that exactly one mailto link was opened.
		string mail = play.Output.Split('\n').Single(line => line.StartsWith("OpenURL: mailto:")).Substring("OpenURL: ".Length);
		Assert.StartsWith("mailto:feedback@nailapp.example?subject=Feeback%3A%20", mail);
		Assert.EndsWith("%20%7C%20v1.1.4%20%7C%20Android&body=", mail);
		// The subject is percent-encoded: spaces must appear as %20, never as + or a bare space.
		Assert.DoesNotContain("+", mail);
		Assert.DoesNotContain(" ", mail);
		Assert.Equal(-8f, GameObject.Find("RatingDialog").transform.position.x);
		play.Run("tap laterBtn");
		// Later removes the dialog and its Rate button from the scene, so Engine.Find finds
		// neither.
		Assert.Null(Engine.Find("RatingDialog"));
		Assert.Null(Engine.Find("Rate"));
	}

	[Fact]
	public void MoreGamesOpensTheAdNetworksPage()
	{
		using Play play = new Play("load 1", "tap moreFun");
		Assert.Contains("OpenURL: " + ConsoliAds.Instance.MoreFunURL(), play.Output);
	}
}
