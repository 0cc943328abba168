/*
 * Tests the later steps (levels 5 to 8): polish from colour thumbnails, the dryer, patterns and
 * edge art, stickers and gems, and finally a glove, a ring and the final frame with its ad.
 * Painted plays the polish step first, so the later scenes can be checked to carry the chosen
 * colours. Locks are set in PlayerPrefsX by hand before a dialog opens, to see its lock icons.
 * GameManager flags are checked to be cleared by next and back.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LaterStepsTests
{
	static Color ColourOf(string name) { return Play.Get<tk2dSprite>(name).color; }
	static string SpriteOf(string name) { return Play.Get<tk2dSprite>(name).spriteName; }

	/// <summary>The colours of thumbnails 4 to 8, which Painted gives nails 1 to 5.</summary>
	static readonly Color[] painted = { new Color(249f / 255f, 164f / 255f, 34f / 255f), new Color(0, 255, 255), new Color(215f / 255f, 223f / 255f, 35f / 255f), new Color(250f / 255f, 196f / 255f, 191f / 255f), new Color(0, 0, 128f / 255f) };

	/// <summary>Through step 4, as the game comes to the later steps: nail i takes colour i + 3.</summary>
	static Play Painted(params string[] then)
	{
		Play play = new Play("load 5");
		// Each round opens the polish dialog, picks thumbnail i + 3 and taps nail i, because
		// picking a thumbnail closes the dialog.
		for (int i = 1; i <= 5; i++) play.Run("tap nailPolishBtn", "tap NailPolishThumb_" + (i + 3), "tap Nail" + i);
		// Returns the same Play, so callers can chain commands and dispose of it with using.
		return play.Run(then);
	}

	[Fact]
	public void AThumbnailsColourPaintsTheNailsThenNextShows()
	{
		using Play play = new Play("load 5");
		// Set after the load and before the dialog opens, so the dialog shows the lock icon for
		// this value.
		PlayerPrefsX.SetBool(AppConstants.NAILPOLISHES_LOCKED, true);
		play.Run("tap nailPolishBtn");
		Assert.True(Shown("NailPolishDialog") && Shown("closeBtn") && Shown("lock3"));
		// All twelve thumbnails are shown and tappable while the nails are disabled.
		Assert.All(Enumerable.Range(1, 12), i => Assert.True(Shown("NailPolishThumb_" + i) && Active("NailPolishThumb_" + i)));
		Assert.All(Enumerable.Range(1, 5), i => Assert.False(Active("Nail" + i)));
		// Closing without a choice leaves Nail1 white; the tap on it changes nothing.
		play.Run("tap closeBtn", "tap Nail1");
		Assert.False(Shown("NailPolishDialog") || Shown("lock3") || Shown("NailPolishThumb_1"));
		Assert.Equal(new Color(1, 1, 1), ColourOf("Nail1"));
		play.Run("tap nailPolishBtn", "tap NailPolishThumb_4");
		Assert.False(Shown("NailPolishDialog"));
		Assert.True(Active("Nail3"));
		play.Run("tap Nail3");
		Assert.Equal(painted[0], ColourOf("Nail3"));
		// GameManager.rgbValue keeps each chosen colour by 0-based nail index, so nail 3 is index
		// 2.
		Assert.Equal(164f / 255f, GameManager.Instance.rgbValue[2].g);
		Assert.False(Shown("nextBtn"));
		// Once all five nails are painted, next appears with exactly one ButtonEffect.
		play.Run("tap Nail1", "tap Nail2", "tap Nail4", "tap Nail5", "wait 0.1");
		AssertNextShownOnce();
		Assert.True(Play.Get<ParticleSystem>("Particle System").isPlaying);
		play.Run("tap nextBtn");
		// Next clears the polished flags of nails 1 and 5, and back further down clears the flag
		// of nail 2.
		Assert.False(GameManager.Instance.isNail1Polished || GameManager.Instance.isNail5Polished);
		Assert.EndsWith("level 6 Screen5 loaded\n", play.Output);
		play.Run("load 5", "tap Nail2", "tap backBtn");
		Assert.False(GameManager.Instance.isNail2Polished);
		Assert.EndsWith("level 4 Screen3 loaded\n", play.Output);
	}

	[Fact]
	public void TheDryerRunsForItsClipThenShowsNext()
	{
		using Play play = Painted("load 6");
		// Painted ends by loading level 6, whose single nail keeps the colour of nail 1.
		Assert.Equal(painted[0], ColourOf("nail"));
		play.Run("tap dryerBtn");
		Assert.False(Active("dryerBtn"));
		Assert.True(Play.Get<tk2dSpriteAnimator>("timer").Playing && Shown("light"));
		Assert.True(Play.Get<AudioSource>("dryer").isPlaying && Play.Get<ParticleSystem>("dryerSmoke").isPlaying);
		Assert.False(Shown("nextBtn"));
		// The timer clip lasts one second in the tk2d stub, so a one-second wait runs the dryer to
		// its end.
		play.Run("wait 1");
		Assert.Equal("on-btn", SpriteOf("dryerBtn"));
		Assert.True(Active("dryerBtn"));
		Assert.False(Shown("light") || Play.Get<AudioSource>("dryer").isPlaying || Play.Get<ParticleSystem>("dryerSmoke").isPlaying);
		Assert.True(Play.Get<ParticleSystem>("Particle System").isPlaying && Play.Get<AudioSource>("completion_sound").isPlaying);
		AssertNextShownOnce();
		// The dialog still shows 3.9 seconds after the dryer tap and is gone by 4.1.
		play.Run("wait 2.9");
		Assert.True(Shown("dialog"));
		play.Run("wait 0.2");
		Assert.False(Shown("dialog"));
		play.Run("tap nextBtn", "load 6", "tap backBtn");
		Assert.Contains("level 7 Screen6 loaded\n", play.Output);
		Assert.EndsWith("level 5 Screen4 loaded\n", play.Output);
	}

	[Fact]
	public void APatternAndAnEdgeArtDecorateTheFiveNailsThenNextShows()
	{
		using Play play = Painted("load 7");
		Assert.All(Enumerable.Range(1, 5), i => Assert.Equal(painted[i - 1], ColourOf("nail" + i)));
		PlayerPrefsX.SetBool(AppConstants.TEXTURESANDEDGEARTS_LOCKED, true);
		play.Run("tap patternBtn");
		// The dialog box slides in to x 0 when opened, and back to -6.95 when closed or when an
		// item is chosen.
		Assert.Equal(0, GameObject.Find("DialogBox").transform.position.x);
		// Item sprites preview a design on nail 2. Choosing item 4 gives nail i the sprite
		// pattern4_nail i.
		Assert.Equal("pattern12_nail2", SpriteOf("Item12"));
		Assert.True(Shown("lock2"));
		play.Run("tap closeBtn");
		Assert.Equal(-6.95f, GameObject.Find("DialogBox").transform.position.x);
		Assert.False(Shown("lock2"));
		play.Run("tap patternBtn", "tap Item4");
		Assert.Equal(-6.95f, GameObject.Find("DialogBox").transform.position.x);
		Assert.All(Enumerable.Range(1, 5), i => Assert.True(Shown("pattern" + i) && SpriteOf("pattern" + i) == "pattern4_nail" + i));
		Assert.True(Play.Get<AudioSource>("Positive").isPlaying && Play.Get<ParticleSystem>("Particle System").isPlaying);
		Assert.False(Shown("nextBtn"));
		play.Run("tap edgeArtBtn");
		Assert.Equal("edge7_nail2", SpriteOf("Item7"));
		play.Run("tap Item7");
		Assert.Equal("edge7_nail5", SpriteOf("EdgeArt5"));
		AssertNextShownOnce();
		play.Run("tap nextBtn");
		Assert.False(GameManager.Instance.isPatternApplied || GameManager.Instance.isEdgeArtApplied);
		Assert.EndsWith("level 8 Screen7 loaded\n", play.Output);
		play.Run("load 7", "tap patternBtn", "tap Item1", "tap backBtn");
		Assert.False(GameManager.Instance.isPatternApplied);
		Assert.EndsWith("level 6 Screen5 loaded\n", play.Output);
	}

	[Fact]
	public void StickersGemsThenAGloveAndARingFinishTheDecoration()
	{
		using Play play = Painted("load 7", "tap patternBtn", "tap Item4", "tap edgeArtBtn", "tap Item7", "tap nextBtn", "wait 0.1");
		// The colours from Painted carry through to level 8 along with the chosen pattern and edge
		// art.
		Assert.All(Enumerable.Range(1, 5), i => Assert.Equal(painted[i - 1], ColourOf("nail" + i)));
		Assert.Equal("pattern4_nail2", SpriteOf("pattern2"));
		Assert.Equal("edge7_nail3", SpriteOf("EdgeArt3"));
		// Tapping item 3 twice adds two stickers to GameManager.stickers. After blink is dragged
		// to (1, 1), the first sticker is at x 1 and the second still at x 0.
		play.Run("tap stickerBtn", "tap Item3", "tap Item3", "press blink", "move 1 1", "release");
		GameObject[] stickers = GameManager.Instance.stickers.Cast<GameObject>().ToArray();
		Assert.Equal(2, stickers.Length);
		Assert.Equal(1, stickers[0].transform.position.x, 3);
		Assert.Equal(0, stickers[1].transform.position.x);
		// The newer sticker is drawn at sorting order 9 and can be moved by dragging.
		Assert.Equal(9, stickers[1].GetComponent<Renderer>().sortingOrder);
		Assert.NotNull(stickers[1].GetComponent<DragOnlyMove>());
		Assert.False(Shown("nextBtn"));
		play.Run("tap diamontiesBtn", "tap Item2");
		// A gem goes into the same list as the stickers, as its last entry.
		Assert.Equal("diamonty2", GameManager.Instance.stickers.Cast<GameObject>().Last().GetComponent<tk2dSprite>().spriteName);
		AssertNextShownOnce();
		Assert.True(Play.Get<ParticleSystem>("Particle System").isPlaying);
		// Set before next, so the glove and ring stage opens with its lock icon shown.
		PlayerPrefsX.SetBool(AppConstants.GLOVESANDRINGS_LOCKED, true);
		// 1.5 seconds lets the buttons slide: the glove button in to -2.15 and the sticker button
		// out to 6.69.
		play.Run("tap nextBtn", "wait 1.5");
		Assert.Equal("UseRingsAndGloves", SpriteOf("dialogStickers"));
		Assert.Equal(-2.15f, GameObject.Find("gloveBtn").transform.position.x, 3);
		Assert.Equal(6.69f, GameObject.Find("stickerBtn").transform.position.x, 3);
		Assert.True(Shown("lock1"));
		Assert.False(Shown("nextBtn"));
		play.Run("tap gloveBtn", "tap Item5", "tap ringBtn", "tap Item6");
		Assert.Equal("glove_5", SpriteOf("glove"));
		Assert.Equal("ring_6", SpriteOf("ring"));
		Assert.True(Shown("glove") && Shown("ring"));
		AssertNextShownOnce();
		Assert.True(Play.Get<ParticleSystem>("Particle System").isPlaying);
		PlayerPrefsX.SetBool(AppConstants.REMOVEADS_LOCKED, true);
		// With REMOVEADS_LOCKED set, the ad is asked for between 1.9 and 2 seconds after next,
		// together with the frame and the home and capture buttons.
		play.Run("tap nextBtn", "wait 1.9");
		Assert.DoesNotContain("AD Shown", play.Output);
		play.Run("wait 0.1");
		Assert.True(Shown("frame") && Play.Get<Animator>("frame").enabled);
		Assert.False(Shown("stickerBtn") || Shown("gloveBtn") || Active("gloveBtn") || Active("nextBtn") || Active("backBtn"));
		Assert.Equal(2.323f, GameObject.Find("homeBtn").transform.position.x, 3);
		Assert.Equal(0.531f, GameObject.Find("captureBtn").transform.position.x, 3);
		Assert.Contains("AD Shown\nConsoliAds: ad asked for place 7\n", play.Output);
		// Home leads to the menu and replay to level 2. Back prints its message and then loads
		// level 7.
		play.Run("tap homeBtn", "load 8", "tap replayBtn", "load 8", "tap backBtn");
		Assert.EndsWith("level 1 MainMenu loaded\nlevel 8 Screen7 loaded\nlevel 2 Screen1 loaded\nlevel 8 Screen7 loaded\nback button pressed\nlevel 7 Screen6 loaded\n", play.Output);
	}
}
