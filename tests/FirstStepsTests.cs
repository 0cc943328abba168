/*
 * Tests the first three steps (levels 2, 3 and 4) by driving taps, presses, drags and waits
 * through Play. Shampoo foams the water and a remover fades the foam; scrub strokes cover both
 * hands and another remover wipes them; a dust remover and a shiner work over the ten nails.
 * Sprite alpha, positions, playing sounds and particles, and the scene loads printed by next and
 * back are what the tests observe.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class FirstStepsTests
{
	/// <summary>
	/// Alpha of a sprite's colour, which the fading assertions compare against 0 and 1.
	/// </summary>
	static float Alpha(string name) { return Play.Get<tk2dSprite>(name).color.a; }
	static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	/// <summary>
	/// Compares to three decimal places, so tweened positions that end a hair off the target still
	/// match.
	/// </summary>
	static void AssertAt(string name, float x, float y)
	{
		Assert.Equal(x, At(name).x, 3);
		Assert.Equal(y, At(name).y, 3);
	}

	[Fact]
	public void ShampooFoamsTheWaterAndRemovingTheFoamShowsNext()
	{
		using Play play = new Play("load 2", "tap ShampooBtn", "wait 1");
		Assert.Equal(1.032f, At("ShampooBtn").x, 3);
		Assert.True(Shown("shampooInWater") && Play.Get<tk2dSpriteAnimator>("shampooInWater").Playing);
		Assert.True(Play.Get<AudioSource>("drop").isPlaying);
		// After 3.1 seconds in all, the foam has fully faded in and the finger hint shows.
		play.Run("wait 2.1");
		Assert.True(Alpha("Foam") >= 1);
		Assert.True(Shown("moveFingerdialog"));
		// Eleven seconds of holding the remover over the foam still leave some alpha; 1.3 more
		// seconds clear it.
		play.Run("press foamRemover", "move 0 0", "wait 11");
		Assert.True(Alpha("Foam") > 0);
		Assert.False(Shown("nextBtn"));
		play.Run("wait 0.3", "wait 1");
		Assert.True(Alpha("Foam") <= 0);
		AssertNextShownOnce();
		// After release, the remover slides back to its start at (3, -2) within a second.
		play.Run("release", "wait 1");
		AssertAt("foamRemover", 3, -2);
		play.Run("tap nextBtn", "load 2", "tap backBtn");
		Assert.Contains("level 3 Screen2 loaded\n", play.Output);
		Assert.EndsWith("level 1 MainMenu loaded\n", play.Output);
	}

	[Fact]
	public void DraggingTheFoamRemoverBeforeTheShampooOrBesideTheFoamFadesNothing()
	{
		using Play play = new Play("load 2", "press foamRemover", "move 0 0", "wait 1", "release");
		// The remover was dragged onto the foam before any shampoo, and below it is dragged after
		// the shampoo to (3, 2), away from the foam. Neither drag fades anything.
		Assert.Equal(0, Alpha("Foam"));
		Assert.False(GameManager.Instance.isShampooUsed);
		play.Run("tap ShampooBtn", "wait 3.2", "press foamRemover", "move 3 2", "wait 1");
		Assert.Equal(1, Alpha("Foam"), 3);
		Assert.True(GameManager.Instance.isShampooUsed);
	}

	[Fact]
	public void StrokesScrubBothHandsThenTheRemoverWipesThemAndShowsNext()
	{
		using Play play = new Play("load 3", "tap scrubBtn", "press scrubLeft", "move -1 -2");
		Assert.Equal(0, Alpha("leftHandScrub"));
		// Up and down strokes over the left hand; after them its scrub is fully shown and its tool
		// hidden.
		play.Run("move -1 -1 20", "move -1 -2 20");
		Assert.True(Alpha("leftHandScrub") >= 1);
		Assert.False(Shown("scrubLeft"));
		Assert.False(Shown("ScrubRemover"));
		play.Run("release", "press scrubRight", "move 3 0 40", "release", "wait 1");
		AssertAt("scrubRight", 3, -2);
		Assert.True(Shown("ScrubRemover"));
		Assert.Equal(-1.02f, At("ScrubRemover").x, 3);
		Assert.True(Play.Get<ParticleSystem>("Particle System").isPlaying);
		// The remover is brought to the left hand at x -2 and rubbed up and down, which wipes that
		// hand's scrub while the right hand's stays.
		play.Run("press ScrubRemover", "move -2 0 5", "move -2 0.4 20", "move -2 -0.4 20");
		Assert.True(Alpha("leftHandScrub") <= 0);
		Assert.True(Alpha("rightHandScrub") >= 1);
		Assert.True(Play.Get<AudioSource>("DUSTER").isPlaying);
		Assert.False(Shown("nextBtn"));
		play.Run("move 2 0 5", "move 2 0.4 20", "move 2 -0.4 20");
		Assert.True(Alpha("rightHandScrub") <= 0);
		AssertNextShownOnce();
		Assert.True(Play.Get<ParticleSystem>("completionPS").isPlaying);
		Assert.True(Play.Get<AudioSource>("completion_sound").isPlaying);
		play.Run("release");
		AssertAt("ScrubRemover", -1.02f, -2);
		// Set by hand to check that next clears this flag; further down, back is checked to clear
		// isRightScrubShown.
		GameManager.Instance.isLeftScrubShown = true;
		play.Run("tap nextBtn");
		Assert.False(GameManager.Instance.isLeftScrubShown);
		Assert.EndsWith("level 4 Screen3 loaded\n", play.Output);
		play.Run("load 3");
		GameManager.Instance.isRightScrubShown = true;
		play.Run("tap backBtn");
		Assert.False(GameManager.Instance.isRightScrubShown);
		Assert.EndsWith("level 2 Screen1 loaded\n", play.Output);
	}

	[Fact]
	public void TheDustRemoverShowsWhileHeldAndReturnsToItsButton()
	{
		using Play play = new Play("load 4", "wait 1", "press DustRemoverTool", "wait 0.1");
		Assert.True(Shown("DustRemoverTool"));
		Assert.False(Shown("DustRemoverBtnObject"));
		play.Run("move 0 0", "release", "wait 1.1");
		Assert.False(Shown("DustRemoverTool"));
		Assert.True(Shown("DustRemoverBtnObject"));
		// The tool itself returns to (2.08, -2.4) even though it is hidden.
		AssertAt("DustRemoverTool", 2.08f, -2.4f);
	}

	[Fact]
	public void CleaningTheTenNailsBringsTheShinerThatPolishesANail()
	{
		using Play play = new Play("load 4", "wait 1", "press DustRemoverTool");
		// Two rows, at y 1.5 and y -0.5, and five columns at x = -6.6 + 2.2 i, which gives -4.4,
		// -2.2, 0, 2.2 and 4.4, one move per nail.
		foreach (string y in new[] { "1.5", "-0.5" })
			foreach (int i in Enumerable.Range(1, 5)) play.Run("move " + (-6.6f + 2.2f * i).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + y + " 5");
		Assert.All(Enumerable.Range(1, 5), i => Assert.False(Shown("LeftHandNailDust" + i) || Shown("RightHandNailDust" + i)));
		// Lines are made distinct, so a nail reported many times counts once; ten means every nail
		// was hit.
		Assert.Equal(10, play.Output.Split('\n').Distinct().Count(line => line.StartsWith("Collided With")));
		// Once all nails are clean, the tool has no Drag component left, so Get returns null.
		Assert.Null(Play.Get<Drag>("DustRemoverTool"));
		Assert.Equal(0.7f, Alpha("DustRemoverBtnObject"));
		Assert.True(Play.Get<ParticleSystem>("Particle System").isPlaying);
		AssertNextShownOnce();
		play.Run("release", "wait 1");
		Assert.Equal(0.186f, At("shinerBtn").x, 3);
		// The shiner is rubbed over left nail 2 at (-2.2, 1.5). The polished sprite fades in as
		// the plain one fades out, and their alphas sum to 1.
		play.Run("press shinerTool", "move -2.2 1.5 10", "wait 1");
		Assert.True(Alpha("lefthandPolishedNail2") > 0.2f);
		Assert.Equal(1, Alpha("lefthandPolishedNail2") + Alpha("lefthandNail2"), 3);
		Assert.True(Play.Get<ParticleSystem>("NailShiningParticle").isPlaying);
		AssertAt("NailShiningParticle", -2.2f, 2);
		// Moving the shiner away stops the shine particles within 0.2 seconds.
		play.Run("move -2.2 -3 10", "wait 0.2");
		Assert.False(Play.Get<ParticleSystem>("NailShiningParticle").isPlaying);
		play.Run("tap nextBtn", "load 4", "tap backBtn");
		Assert.Contains("level 5 Screen4 loaded\n", play.Output);
		Assert.EndsWith("level 3 Screen2 loaded\n", play.Output);
	}
}
