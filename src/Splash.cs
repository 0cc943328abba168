using UnityEngine;
using Soomla;
using Soomla.Store;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        // The bar stays hidden for the first second. Level 1 loads when its animation clip
        // completes.
        GameObject.Find("LoadingBar").GetComponent<Renderer>().enabled = false;
		StartCoroutine(playScene ());

        // The store starts once a run, however often this scene loads. The ids are in the order
        // SSTouchScript indexes the goods.
        if (SoomlaTest.goods == null)
        {
            SoomlaStore.Initialize(new SoomlaTest(new string[] { "gloves_and_rings", "nail_colors", "stickers", "textures_and_edge_arts", "remove_ads", "all_packs" }));
            SoomlaStore.OnItemPurchased += SoomlaTest.itemPurchased;
        }

        // The first run locks the store's packs and turns ads on.
        if (PlayerPrefsX.GetBool(AppConstants.IS_FIRST_TIME, true))
        {
            PlayerPrefsX.SetBool(AppConstants.REMOVEADS_LOCKED, true);
            PlayerPrefsX.SetBool(AppConstants.GLOVESANDRINGS_LOCKED, true);
            PlayerPrefsX.SetBool(AppConstants.STICKERS_LOCKED, true);
            PlayerPrefsX.SetBool(AppConstants.NAILPOLISHES_LOCKED, true);
            PlayerPrefsX.SetBool(AppConstants.TEXTURESANDEDGEARTS_LOCKED, true);
            PlayerPrefsX.SetBool(AppConstants.IS_FIRST_TIME, false);
        }

	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private System.Collections.IEnumerator playScene()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("LoadingBar").GetComponent<Renderer>().enabled = true;
        GameObject.Find("LoadingBar").GetComponent<tk2dSpriteAnimator>().Play();
        // Assignment replaces any earlier completion handler instead of adding one.
        GameObject.Find("LoadingBar").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = animationCompleted;
    }

    private void animationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        Application.LoadLevel(1);
    }
}
