/*
 * Tests the store (level 9) and the PlayerPrefsX locks it clears. The first run sets every lock
 * once, and the menu and locked items open the store while its back button returns. Purchases
 * unlock only once SoomlaStore.SetPaying(true) makes them paid, since Play starts every test
 * unpaid, and ad requests stop once ads are bought.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class StoreTests
{
	/// <summary>The locks in the order of the goods that clear them.</summary>
	static readonly string[] locks = { AppConstants.GLOVESANDRINGS_LOCKED, AppConstants.NAILPOLISHES_LOCKED, AppConstants.STICKERS_LOCKED, AppConstants.TEXTURESANDEDGEARTS_LOCKED, AppConstants.REMOVEADS_LOCKED };
	/// <summary>
	/// Same order as locks, plus buyAllBtn for every pack, so the first five indexes line up across
	/// both arrays.
	/// </summary>
	static readonly string[] buyButtons = { "buyGlovesAndRingsBtn", "buyNailColorsBtn", "buyStickersBtn", "buyTexturesAndEdgeArtsBtn", "buyRemoveAdsBtn", "buyAllBtn" };

	static bool[] Locked() { return locks.Select(name => PlayerPrefsX.GetBool(name)).ToArray(); }

	/// <summary>A fresh install, through the first scene to the store.</summary>
	static Play InStore() { return new Play("load 0", "wait 3", "tap storeBtn", "wait 0.1"); }

	[Fact]
	public void TheFirstRunLocksEveryPackOnce()
	{
		using Play play = new Play("load 0");
		// A fresh install at load 0 sets all five locks and writes IS_FIRST_TIME. Passing the
		// default true to GetBool shows that the key was stored as false rather than left missing.
		Assert.All(Locked(), Assert.True);
		Assert.False(PlayerPrefsX.GetBool(AppConstants.IS_FIRST_TIME, true));
		// Clearing one lock and loading again shows that the first-run setup is not repeated.
		PlayerPrefsX.SetBool(AppConstants.STICKERS_LOCKED, false);
		play.Run("load 0");
		Assert.False(PlayerPrefsX.GetBool(AppConstants.STICKERS_LOCKED));
	}

	[Fact]
	public void TheMenuAndLockedItemsOpenTheStoreAndItsBackButtonReturns()
	{
		using Play play = new Play("load 0", "load 1", "tap storeBtn", "wait 0.1", "tap backBtn", "tap removeAdsBtn", "wait 0.1", "tap backBtn");
		Assert.Equal(2, play.Output.Split('\n').Count(line => line == "level 9 Store loaded"));
		Assert.EndsWith("level 1 MainMenu loaded\n", play.Output);
		foreach ((string open, int level) in new[] { ("tap patternBtn", 7), ("tap stickerBtn", 8) })
		{
			// Item 10 is locked at this stage. Tapping it loads the store and keeps the level to
			// return to in sceneNum.
			play.Run("load " + level, open, "tap Item10");
			Assert.Equal(level, GameManager.Instance.sceneNum);
			play.Run("wait 0.1", "tap backBtn");
			// Level 7 prints Screen6 and level 8 prints Screen7, so screen numbers run one behind
			// levels.
			Assert.EndsWith("level " + level + " Screen" + (level - 1) + " loaded\n", play.Output);
			Assert.True(GameManager.Instance.isReturningFromStore);
		}
	}

	[Fact]
	public void UnpaidPurchasesUnlockNothing()
	{
		using Play play = InStore();
		foreach (string button in buyButtons) play.Run("tap " + button);
		// Six buy buttons give six unpaid messages, and every lock stays set.
		Assert.Equal(6, play.Output.Split('\n').Count(line => line.EndsWith("was not paid; nothing bought")));
		Assert.All(Locked(), Assert.True);
		// Thumbnail 11 is still locked, so it leads to the store. Printed holds only this Run's
		// output, so the earlier store load is not counted.
		play.Run("load 5", "tap nailPolishBtn", "tap NailPolishThumb_11");
		Assert.Equal(5, GameManager.Instance.sceneNum);
		Assert.EndsWith("level 9 Store loaded\n", play.Printed);
	}

	[Fact]
	public void EachPackPurchaseClearsItsOwnLock()
	{
		using Play play = InStore();
		SoomlaStore.SetPaying(true);
		for (int good = 0; good < 5; good++)
		{
			play.Run("tap " + buyButtons[good]);
			// After buying good k, locks 0 to k are cleared and the later ones stay set. For good
			// 1 the expected list is false, false, true, true, true.
			Assert.Equal(Enumerable.Range(0, 5).Select(i => i > good), Locked());
		}
	}

	[Fact]
	public void TheAllPacksPurchaseUnlocksEveryItem()
	{
		using Play play = InStore();
		SoomlaStore.SetPaying(true);
		play.Run("tap buyAllBtn");
		Assert.All(Locked(), Assert.False);
		play.Run("load 5", "tap nailPolishBtn", "tap NailPolishThumb_11", "tap Nail1");
		// Thumbnail 11 now paints the nail: its red is 179 over 255.
		Assert.Equal(179f / 255f, Play.Get<tk2dSprite>("Nail1").color.r);
		play.Run("load 7", "tap patternBtn", "tap Item10");
		Assert.Equal("pattern10_nail3", Play.Get<tk2dSprite>("pattern3").spriteName);
		play.Run("load 8", "tap stickerBtn", "tap Item10");
		Assert.Equal("sticker10", Play.Get<tk2dSprite>("blink").spriteName);
		// Only the first store load appears, so none of the unlocked items redirect to the store.
		Assert.Single(play.Output.Split('\n'), line => line == "level 9 Store loaded");
	}

	[Fact]
	public void EveryScreenAsksForItsAdUntilAdsAreBought()
	{
		using Play play = new Play("load 0", "wait 3");
		// Screen7 (level 8) asks for place 7 only after its final stage (LaterStepsTests).
		play.Run(Enumerable.Range(2, 8).Select(level => "load " + level).ToArray());
		// Levels 2 to 9 load in order and ask for places 0 to 6, then 8, one place per level
		// except level 8.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 8 }.Select(place => "ConsoliAds: ad asked for place " + place), play.Output.Split('\n').Where(line => line.Contains("ad asked")));
		SoomlaStore.SetPaying(true);
		play.Run("tap buyRemoveAdsBtn");
		play.Run(Enumerable.Range(1, 9).Select(level => "load " + level).ToArray());
		// After buying remove ads, loading levels 1 to 9 prints no ad request at all.
		Assert.DoesNotContain("ad asked", play.Printed);
	}
}
