// Stand-in for the SOOMLA store, a billing service: no market is reached and nothing is paid.
// BuyItem answers unpaid; only a test's own call to SoomlaStore.SetPaying(true) makes it report
// the good as bought.
using System;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
		VirtualGood[] GetGoods();
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public class MarketItem
	{
		public enum Consumable { CONSUMABLE }
		public MarketItem(string productId, Consumable consumable, double price) { }
	}

	public class PurchaseWithMarket
	{
		public PurchaseWithMarket(MarketItem marketItem) { }
	}

	public class VirtualGood
	{
		public string ItemId;
		public VirtualGood(string itemId) { ItemId = itemId; }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(itemId) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) : base(itemId) { }
	}

	public static class SoomlaStore
	{
		static VirtualGood[] goods = new VirtualGood[0];
		static bool paying;

		/// <summary>Raised with the good when a purchase is paid.</summary>
		public static event Action<VirtualGood> OnItemPurchased;

		/// <summary>Reads the assets' goods, once.</summary>
		public static void Initialize(IStoreAssets assets) { goods = assets.GetGoods(); }

		/// <summary>For tests only: nothing in the game or the player calls it.</summary>
		public static void SetPaying(bool value) { paying = value; }

		internal static void Buy(string itemId)
		{
			VirtualGood good = Array.Find(goods, g => g.ItemId == itemId);
			if (!paying || good == null)
			{
				Console.WriteLine("Store: " + itemId + " was not paid; nothing bought");
				return;
			}
			Console.WriteLine("Store: " + itemId + " bought");
			if (OnItemPurchased != null) OnItemPurchased(good);
		}
	}

	public static class StoreInventory
	{
		public static void BuyItem(string itemId) { SoomlaStore.Buy(itemId); }
	}
}
