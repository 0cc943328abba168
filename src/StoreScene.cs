/*
 * When the scene starts, shows an ad if the saved REMOVEADS_LOCKED flag is true.
 */
using UnityEngine;

public class StoreScene : MonoBehaviour
{
	private void Start()
	{
		// Unity calls Start once, before the first frame, so the check runs once per load.
		if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED"))
		{
			ConsoliAds.Instance.ShowAd(8);
		}
	}

	private void Update()
	{
	}
}
