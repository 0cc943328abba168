/*
 * Runs the end screen. On start it hides the welcome text and the replay dialog, flies the plane
 * across, and through chained iTween completion callbacks shows the welcome text and then slides
 * the buttons group in. The replay button opens a yes/no dialog and disables the four main buttons
 * while it is up. Yes reloads level 2, no closes the dialog and re-enables the buttons, and home
 * loads level 1.
 */
using UnityEngine;
using System.Collections;

public class FinalScene : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
		Debug.Log("in finaaaaaaal scene");
		// Character 2 swaps the mother sprite to Mother1; any other value keeps the scene's
		// sprite.
		if(GameManager.Instance.selectedCharacter == 2){
			GameObject.Find ("mommy").GetComponent<tk2dSprite> ().SetSprite ("Mother1");
		}
		GameObject.Find("welcomeText").GetComponent<Renderer>().enabled=false;
		// iTween calls showWelcomeText by name on this object when the 2.5-second linear move
		// ends. The method can stay private, but renaming it breaks the chain.
		iTween.MoveTo (GameObject.Find ("plane"), iTween.Hash ("x", 3.073072, "easeType",iTween.EaseType.linear, "time", 2.5f , "oncomplete", "showWelcomeText", "oncompletetarget", this.transform.gameObject));
        GameObject.Find("replayDialog").GetComponent<Renderer>().enabled = false;
        GameObject.Find("noBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("noBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("blackSheet").GetComponent<Renderer>().enabled = false;
		StartCoroutine(ShowRateUsDialog());
	}


	 /// <summary>
	 /// Waits one second only when the RatingDialogs preference is false, then sets
	 /// isRatingFirstTime to true in either case; it shows nothing itself.
	 /// </summary>
	 public IEnumerator ShowRateUsDialog()
	 {
		 if(!PlayerPrefsX.GetBool("RatingDialogs"))
		 yield return new WaitForSeconds(1);
		 PlayerPrefsX.SetBool("isRatingFirstTime",true);
	 }
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void homeBtnPressed()
    {
        Debug.Log("homeBtnPressed");
		Application.LoadLevel (1);
    }

    /// <summary>
    /// The main buttons are disabled first so they can't be pressed through the dialog. The
    /// dialog's renderers appear before its buttons are enabled, while a one-second punch scale
    /// plays.
    /// </summary>
    public void replayBtnPressed()
    {
        Debug.Log("replayBtnPressed");
        GameObject.Find("Btn_camera").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Btn_facebook").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Btn_Home").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("Btn_replay").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("replayDialog").GetComponent<Renderer>().enabled = true;
        GameObject.Find("noBtn").GetComponent<Renderer>().enabled = true;
        GameObject.Find("yesBtn").GetComponent<Renderer>().enabled = true;
        iTween.PunchScale(GameObject.Find("replayDialog"), iTween.Hash("x", 0.3, "y", 0.3, "time", 1, "oncompletetarget", this.transform.gameObject));
        GameObject.Find("noBtn").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("yesBtn").GetComponent<tk2dButton>().enabled = true;
    }

    /// <summary>
    /// Closes the dialog and restores the main buttons exactly as replayNo does, then loads level
    /// 2.
    /// </summary>
    void replayYes()
    {
        GameObject.Find("noBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("noBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("replayDialog").GetComponent<Renderer>().enabled = false;
        GameObject.Find("Btn_camera").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Btn_facebook").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Btn_Home").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Btn_replay").GetComponent<tk2dButton>().enabled = true;
		Application.LoadLevel (2);
    }

    void replayNo()
    {
        GameObject.Find("noBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("noBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("yesBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("replayDialog").GetComponent<Renderer>().enabled = false;
        GameObject.Find("Btn_camera").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Btn_facebook").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Btn_Home").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("Btn_replay").GetComponent<tk2dButton>().enabled = true;
    }
	private void showWelcomeText(){
		GameObject.Find("plane").GetComponent<Renderer>().enabled = false;
		GameObject.Find("welcomeText").GetComponent<Renderer>().enabled=true;
		// After this 0.5-second move ends, showFinalButtons is called by name the same way.
		iTween.MoveTo (GameObject.Find ("welcomeText"), iTween.Hash ("x", 0.1229231, "y", 2.212612, "easeType",iTween.EaseType.linear, "time", 0.5f , "oncomplete", "showFinalButtons", "oncompletetarget", this.transform.gameObject));
	}
	private void showFinalButtons() 
	{
		// Slides the buttons group to y -1.23 with an overshooting ease; no further callback
		// follows.
		iTween.MoveTo (GameObject.Find ("buttons"), iTween.Hash ("y", -1.23, "easeType",iTween.EaseType.easeInOutBack, "time", 0.5f , "oncomplete", "", "oncompletetarget", this.transform.gameObject));
	}
}
