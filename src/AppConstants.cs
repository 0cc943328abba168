/*
 * Holds string constants shared across scenes: PlayerPrefs keys read and written through
 * PlayerPrefsX for first-run and store-lock state, two event-name strings and a share message. The
 * class derives from MonoBehaviour but declares no behaviour, and every member is a compile-time
 * constant.
 */
using System.Timers;
using UnityEngine;

public class AppConstants:MonoBehaviour {
	
	public const string IS_FIRST_TIME="isFirstTime";
	public const string FACEBOOK_TEXT="With MY NEWBORN BABY BROTHER it’s time to welcome new baby member in the family. Pamper the pregnant mom, adore the cute little newborn brother with loads of mommy and baby care activities.\nhttps://play.google.com/store/apps/details?id=com.zalvozo.newborn.baby.brother";

	public const string FLURRY_CAPTURE = "Capture";
	public const string FLURRY_FACEBOOK = "facebook";
	public const string STORE_UNLOCK_BANDAGE1 = "";
	public const string STORE_UNLOCK_BANDAGE2 = "";
	/// <summary>
	/// Screen7 reads this key with PlayerPrefsX.GetBool after the final frame is shown, and shows
	/// an ad only when it reads true.
	/// </summary>
	public const string REMOVEADS_LOCKED = "REMOVEADS_LOCKED";
	public const string GLOVESANDRINGS_LOCKED = "GLOVESANDRINGS_LOCKED";
	public const string STICKERS_LOCKED = "STICKERS_LOCKED";
	public const string NAILPOLISHES_LOCKED = "NAILPOLISHES_LOCKED";
	public const string TEXTURESANDEDGEARTS_LOCKED = "TEXTURESANDEDGEARTS_LOCKED";
}
