/*
 * Drives the main menu scene: it animates the title, offers buttons that load other scenes or open
 * a link, and manages an exit dialog opened with the Escape key. Start hides the dialog, starts an
 * endless title pulse through iTween completion callbacks and launches the rating prompt
 * coroutine. Update and the two exit handlers share isExitDialogShown. They switch the same
 * renderers and tk2dButton components in opposite directions, so while the dialog is up only its
 * yes and no buttons are active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using tk2dRuntime.TileMap;

public class MainMenu : MonoBehaviour {

    private GameObject tray1, tray2, box;
    /// <summary>
    /// True from the Escape press that opens the exit dialog until yes or no closes it; Update
    /// checks it so repeated Escape presses do not replay the sound and the punch animation.
    /// </summary>
    private bool isExitDialogShown;

	// Use this for initialization
	void Start () {

        isExitDialogShown = false;
        StartCoroutine(ShowRateUsDialog());

        // Bounces the title to x -0.72 over one second; the tween's completion calls titleAnim1 on
        // this object, which starts the pulse loop.
        iTween.MoveTo(GameObject.Find("title") , iTween.Hash("x", -0.72, "easeType", iTween.EaseType.easeOutBounce, "time", 1f, "oncomplete", "titleAnim1", "oncompletetarget", gameObject));

        // The dialog parts begin hidden and their buttons inactive; Update turns them on and the
        // exit handlers turn them off again.
        GameObject.Find("black").GetComponent<Renderer>().enabled = false;
        GameObject.Find("exitDialog").GetComponent<Renderer>().enabled = false;
        GameObject.Find("noBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<Renderer>().enabled = false;

        GameObject.Find("noBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<tk2dButton>().enabled = false;

        // Reset on each load of the menu; the store and remove ads handlers set it to true just
        // before loading scene 9.
        GameManager.Instance.isMainMenu = false;


        // An ad is requested only while the stored REMOVEADS_LOCKED flag reads true.
        if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED"))
        {
            ConsoliAds.Instance.ShowAd(0);
        }
        
        
    }

    private void playBtnPressed()
    {
        Application.LoadLevel(2);
    }

    private void titleAnim1()
    {
        // Each one second scale tween names the other method as its completion callback, so the
        // title grows to 1.05 and returns to 1 in an unending two second cycle.
        iTween.ScaleTo(GameObject.Find("title"), iTween.Hash("x", 1.05, "y", 1.05, "time", 1f, "oncomplete", "titleAnim2", "oncompletetarget", gameObject));
    }

    private void titleAnim2()
    {
        iTween.ScaleTo(GameObject.Find("title"), iTween.Hash("x", 1, "y", 1, "time", 1f, "oncomplete", "titleAnim1", "oncompletetarget", gameObject));
    }

	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!isExitDialogShown)
            {
                isExitDialogShown = true;
                GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
                GameObject.Find("moreFun").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("playBtn").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("removeAdsBtn").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("storeBtn").GetComponent<tk2dButton>().enabled = false;

                Debug.Log("It is in update");

                GameObject.Find("exitDialog").GetComponent<Renderer>().enabled = true;
                GameObject.Find("noBtn").GetComponent<Renderer>().enabled = true;
                GameObject.Find("yesBtn").GetComponent<Renderer>().enabled = true;
                GameObject.Find("black").GetComponent<Renderer>().enabled = true;

                // The two dialog buttons are made active only after the menu buttons are disabled
                // and the dialog is visible.
                iTween.PunchScale(GameObject.Find("exitDialog"), iTween.Hash("x", 0.3, "y", 0.3, "time", 1, "oncompletetarget", gameObject));

                GameObject.Find("noBtn").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("yesBtn").GetComponent<tk2dButton>().enabled = true;
            }
            
        }
	    
	}

    private void storeButtonPressed()
    {
        // This and removeAdsButtonPressed lead to the same scene 9 with the same flag set.
        GameManager.Instance.isMainMenu = true;
        Application.LoadLevel(9);

    }

    public void removeAdsButtonPressed()
    {
        Debug.Log("Remove Ads button pressed");
        GameManager.Instance.isMainMenu = true;
        Application.LoadLevel(9);
    }

    public void moreGamesButtonPressed()
    {
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }

    private void exitYesButtonPressed()
    {
        Debug.Log("Exit Yes");
        
        // Clears the flag and undoes every change Update made when opening the dialog, then asks
        // the application to quit; Application.Quit is ignored in the editor, so there the menu is
        // simply restored.
        isExitDialogShown = false;
        GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
        GameObject.Find("moreFun").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("playBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("removeAdsBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("storeBtn").GetComponent<tk2dButton>().enabled = true;

        GameObject.Find("exitDialog").GetComponent<Renderer>().enabled = false;
        GameObject.Find("noBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("black").GetComponent<Renderer>().enabled = false;
        
        GameObject.Find("noBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<tk2dButton>().enabled = false;

        Application.Quit();
    }

    private void exitNoButtonPressed()
    {
        Debug.Log("Exit No");

        // Same restore steps as exitYesButtonPressed without quitting, leaving the menu as Start
        // left it so Escape can open the dialog again.
        isExitDialogShown = false;
        GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
        GameObject.Find("moreFun").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("playBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("removeAdsBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("storeBtn").GetComponent<tk2dButton>().enabled = true;
        

        GameObject.Find("exitDialog").GetComponent<Renderer>().enabled = false;
        GameObject.Find("noBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("black").GetComponent<Renderer>().enabled = false;
        
        GameObject.Find("noBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<tk2dButton>().enabled = false;
    }

    /// <summary>
    /// Shows the rating dialog when the stored count is a multiple of 6, then adds one to the
    /// count. A missing key reads as 0, so a fresh install shows it. The count goes up on every
    /// visit until "RatingDialogs" is set.
    /// </summary>
    public IEnumerator ShowRateUsDialog()
    {
        int rateUsDialog = PlayerPrefs.GetInt("rateUsDialog");

        if (!PlayerPrefsX.GetBool("RatingDialogs"))
        {

            // The incremented count is saved before the one second wait, so a visit counts even if
            // the scene is left before the dialog moves. Stored counts 0, 6, 12 and so on show it:
            // a stored 6 passes the check and is written back as 7.
            PlayerPrefs.SetInt("rateUsDialog", rateUsDialog + 1);
            if (rateUsDialog % 6 == 0)
            {

                yield return new WaitForSeconds(1);
                // Slides the RatingDialog object to the origin with a bounce.
                iTween.MoveTo(GameObject.Find("RatingDialog"), iTween.Hash("position", new Vector3(0, 0, 0), "easeType", iTween.EaseType.easeOutBounce, "time", 1f, "oncompletetarget", gameObject));

            }
        }
        // Set whenever the coroutine runs to its end, whether or not the dialog was shown; if the
        // object is destroyed during the wait, this line is not reached.
        PlayerPrefsX.SetBool("isRatingFirstTime", true);
    }
    
}
