/*
 * Keeps cross-scene game state in a lazily created singleton and wraps PlayerPrefs integers as
 * booleans. GameManager is a plain class, not a MonoBehaviour, so its fields outlive scene loads:
 * one screen sets flags and selections on GameManager.Instance and a later scene reads them, as
 * Screen7 reads the nail colours and the chosen edge art and pattern. PlayerPrefsX stores a bool
 * as 1 or 0.
 */
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;

public class GameManager
{
	public int selectedCharacter;
	public bool isShampooUsed;
	public bool isFoamRemoved;
	public bool isLeftScrubShown;
	public bool isRightScrubShown;
	public bool touchDown;
	public float rValue=1f;
	public float gValue=1f;
	public float bValue=1f;
	public bool isNail1Polished;
	public bool isNail2Polished;
	public bool isNail3Polished;
	public bool isNail4Polished;
	public bool isNail5Polished;
	public bool isEdgeArtApplied;
	public bool isPatternApplied;
	public int selectedEdgeArt;
	public int selectedPattern;
	/// <summary>
	/// Five slots, one per nail; Screen7 reads slot i-1 for nail i. Nothing here fills them, so
	/// whichever scene sets the colours must do so before Screen7 starts.
	/// </summary>
	public RGBValue[] rgbValue=new RGBValue[5];

	/// <summary>
	/// Screen7 sets this to sticker, diamonty, glove or ring when a category button is pressed.
	/// </summary>
	public string selectedItem=string.Empty;
	/// <summary>
	/// Stays null until Screen7 replaces it with a new empty list on each Start.
	/// </summary>
	public ArrayList stickers;
	public bool isStickerUsed;
	public bool isDiamontyUsed;
	public bool isGlovesUsed;
	public bool isRingUsed;
	/// <summary>
	/// Scene index that the store's back button reloads when isMainMenu is false.
	/// </summary>
	public int sceneNum;
	public bool isFirstThreetoolsUSed;
	public bool isPampered;
	public bool isSootherPlaced;
	public bool isToySelected;
	public bool isAirFreshnerUsed;
	public bool isStethoUsed;
	public bool isBPTool;
	public bool isToolPicked;
	public bool isPyodeneUsed;
	public bool isPSPlayed;
	public bool isBloodTaken;
	public bool isInjectionPlaced;
	public bool isBloodTesting;
	public bool isUltrasoundDone;
	public bool isClipped;
	public bool isBellyCut;
	public bool isRashesCleaned;
	public int goToScene;
	public int selectedDress;
	public int selectedBow;
	public int selectedTeether;
	public bool isTempChecked;
	public bool isDropperUsed;
	public bool isNoseCleaned;
	public bool isTissueSelected;
	public bool isRednessRemoved;
	public bool isBlanketUnlocked;
	public bool isComingFromMinigame;
	public bool isMonkeyToySeleceted;
	public bool isBeerToySelected;
	public bool isHenToySelected;
	public bool isDrumToySelected;
	public bool isRattleToySelected;
	public bool isParashootToySelected;
	public bool isCopterToySelected;
	public bool isTeetherSelected;
	public bool isFeederDrunk;
	public bool isReturningFromStore;
	/// <summary>
	/// When true, the store's back button loads scene 1 and clears this flag; otherwise it sets
	/// isReturningFromStore and reloads sceneNum.
	/// </summary>
	public bool isMainMenu;
	public int selectedToolBeforeGoingToStore;

	public GameObject selDress;

	public bool FirstTimeInitialization = false;

	
	/// <summary>
	/// Created on the first read of Instance and then kept for the rest of the process; the private
	/// constructor leaves Instance as the only way to get one.
	/// </summary>
	static GameManager instance = null;
	
	private GameManager ()
	{
	}
	
	public static GameManager Instance{
		get{
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}
		
	}

	public AndroidJavaClass adTest;
	public AndroidJavaObject _adTestObj;
	public AndroidJavaObject obj;
	public AndroidJavaObject admobADObj;

	/// <summary>
	/// Reaches an Android Java class through Unity's JNI bridge, taking one object from a static
	/// method and one from a static field. AndroidJavaClass needs the Android player's Java
	/// runtime, so this belongs on Android builds.
	/// </summary>
	public void loadADObj()
	{
		
		adTest = new AndroidJavaClass("com.zalvozo.steak.maker.AdsClass");
		_adTestObj = adTest.CallStatic<AndroidJavaObject>("instance");
		obj = adTest.GetStatic<AndroidJavaObject>("_instance");
		
	}



	public GameObject BtnHome,facebookshar,boxcollider,BtnEat,BtnRestart;

	public ParticleSystem dryer;

	public bool fruitecomplete = false;

	public GameObject lefteyeobj,rightobj,Sounddryer,IndicationHand;
	private GameObject Forward;

	public bool righteye = true;
	public bool lefteye = true;
	public bool isgril = true;

	public List<GameObject> CornFirst;

	public static void unlocksethoscope()
	{
	}

	public static void unlockmask()
	{
	}
	public static void unlockcloth()
	{
	}
	public GameObject stehoscope,mask,cloth;
	public static void unlockhat()
	{
	}

	public List<GameObject> vegetableList;

	public bool b_IsDialogClicked=false;
	public bool restoreButtonClicked=false;
}


public class PlayerPrefsX
{
	/// <summary>
	/// Stores true as 1 and false as 0 under the given key.
	/// </summary>
	public static void SetBool(string name, bool booleanValue){
		PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
	}
	
	/// <summary>
	/// Only a stored 1 reads as true; a missing key gives PlayerPrefs' default 0 and so false, and
	/// any other integer, such as 2, is false as well.
	/// </summary>
	public static bool GetBool(string name){
		return PlayerPrefs.GetInt(name) == 1 ? true : false;
	}
	
	/// <summary>
	/// Falls back to defaultValue only when the key is absent; a present key is read as in the
	/// one-argument overload, so a stored 0 with default true returns false.
	/// </summary>
	public static bool GetBool(string name, bool defaultValue){
	if(PlayerPrefs.HasKey(name))
		{
		    return GetBool(name);
		}
		return defaultValue;
	}
}
