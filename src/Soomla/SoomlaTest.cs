/*
 * Supplies the store with goods built from a list of product ids, and on purchase clears lock
 * preferences by each good's position in that list.
 */
using System;
using UnityEngine;
using Soomla.Store;
namespace Soomla{
public class SoomlaTest : IStoreAssets{
   
	public static VirtualGood[] goods;

	//Constructor
	public SoomlaTest (string[] purchases)
	{
		// goods is static so itemPurchased can find a bought good's index. Ids containing
		// remove_ads become lifetime goods and all others single-use, each priced 0.99.
		goods = new VirtualGood[purchases.Length];
		for(int i=0;i<purchases.Length;i++)
		{
			if(purchases[i].Contains("remove_ads"))
			{
			goods [i] = new LifetimeVG ("No Ads", 
				"Test purchase of MANAGED item.",
				purchases[i],
				new PurchaseWithMarket(new MarketItem(purchases[i], MarketItem.Consumable.CONSUMABLE, .99)));
			}
			else
			{
			goods [i] = new SingleUseVG ("Subscribed Ads", 
				"Test purchase of MANAGED item.",
				purchases[i],
				new PurchaseWithMarket(new MarketItem(purchases[i], MarketItem.Consumable.CONSUMABLE, 0.99)));
			}
			Debug.Log("purchaseID:" + purchases[i]);
		}
		Debug.Log("Constructor Ends ..!");
		Debug.Log("Soomla Test Num of Purchase items in Goods Array- "+goods.Length);
	}

	/// <summary>
	/// Version 0 and empty currency, pack and category arrays: this store offers goods only.
	/// </summary>
	public int GetVersion(){
		return 0;
	}
		
	public VirtualCurrency[] GetCurrencies(){
        return new VirtualCurrency[0];
    }

    public VirtualCurrencyPack[] GetCurrencyPacks(){
        return new VirtualCurrencyPack[0];
    }
	

    public VirtualCategory[] GetCategories(){
        return new VirtualCategory[0];
    }

    public VirtualGood[] GetGoods(){
		Debug.Log("Get Goods call !");
        return goods;
    }

	/// <summary>
	/// The lock that each of the first five goods clears, in the order of the goods; the sixth
	/// good clears all five.
	/// </summary>
	static string[] locks = { AppConstants.GLOVESANDRINGS_LOCKED, AppConstants.NAILPOLISHES_LOCKED, AppConstants.STICKERS_LOCKED, AppConstants.TEXTURESANDEDGEARTS_LOCKED, AppConstants.REMOVEADS_LOCKED };

	public static void itemPurchased(VirtualGood good)
	{
		int index = Array.IndexOf(goods, good);
		for(int i=0;i<locks.Length;i++)
		{
			// Index 5 equals locks.Length, so a good in that slot clears all five locks. A good
			// not in goods gives -1 and clears none.
			if(index == i || index == locks.Length)
			{
				PlayerPrefsX.SetBool(locks[i], false);
			}
		}
	}

	}
}
