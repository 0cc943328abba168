/*
 * Store-screen handlers: each buy button requests a purchase of one SoomlaTest.goods entry, by
 * fixed index 0 to 5, through StoreInventory.BuyItem, and backButton leaves the store using flags
 * on GameManager. The order of SoomlaTest.goods must match these indices.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;

public class SSTouchScript : MonoBehaviour 
{
	GameObject bgSoundObject;
	float speed = 10f;
	bool isDragble = true;
	
	void Start () 
	{
		Debug.Log ("Store Touch script ..!");
	}
	public void Buy_GlovesAndRings_ButtonClick() 
	{
		StoreInventory.BuyItem(SoomlaTest.goods[0].ItemId);
	}

	public void Buy_NailColors_ButtonClick() 
	{
		StoreInventory.BuyItem(SoomlaTest.goods[1].ItemId);
	}

	public void Buy_Stickers_ButtonClick() 
	{
		StoreInventory.BuyItem(SoomlaTest.goods[2].ItemId);
	}

	public void Buy_TexturesAndEdgeArts_ButtonClick() 
	{
		StoreInventory.BuyItem(SoomlaTest.goods[3].ItemId);
	}
	public void Buy_RemoveAds_ButtonClick() 
	{
		StoreInventory.BuyItem(SoomlaTest.goods[4].ItemId);
	}
	public void Buy_All_ButtonClick() 
	{
		StoreInventory.BuyItem(SoomlaTest.goods[5].ItemId);
	}
	/// <summary>
	/// Whoever opens the store must first set either isMainMenu or sceneNum, since these decide
	/// which scene this loads.
	/// </summary>
	public void backButton()
	{	
		Debug.Log ("Back button called ..! ");
		if(GameManager.Instance.isMainMenu) {
			GameManager.Instance.isMainMenu = false;
			Application.LoadLevel (1);
		}
		else {
			GameManager.Instance.isReturningFromStore = true;
			Application.LoadLevel (GameManager.Instance.sceneNum);
		}
	}	
}
