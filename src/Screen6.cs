/*
 * Runs the decoration screen. Start tints nail1-nail5 from GameManager colour slots 0-4 and hides
 * every pattern and edge-art sprite. The pattern and edge buttons record the chosen kind in
 * GameManager.selectedItem, move DialogBox on-screen and fill Item1-Item12 with sprites of that
 * kind. Update shows the next button once GameManager reports both a pattern and an edge art
 * applied. Both navigation methods clear those two flags before changing level.
 */
using UnityEngine;
using System.Collections;

public class Screen6 : MonoBehaviour {
	
	/// <summary>
	/// Latch so the next button and its ButtonEffect are set up a single time.
	/// </summary>
	private bool isNextBtnShown;
	
	void Start () {
		
		isNextBtnShown = false;
		
		GameObject.Find("nextBtn").GetComponent<Renderer>().enabled = false;
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
		
		for(int i=1;i<=5;i++)
		{
			GameObject.Find("pattern"+i).GetComponent<Renderer>().enabled = false;
			GameObject.Find("EdgeArt"+i).GetComponent<Renderer>().enabled = false;
			// Nail i takes colour slot i-1 with alpha forced to 1, so nail 1 uses slot 0.
			GameObject.Find("nail"+i).GetComponent<tk2dSprite>().color = new Color(GameManager.Instance.rgbValue[i-1].r, GameManager.Instance.rgbValue[i-1].g, GameManager.Instance.rgbValue[i-1].b, 1);
			
		}
		//particle disabling
		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = -20;
		
		for(int i=1;i<=3;i++)
		{
			GameObject.Find("lock"+i).GetComponent<Renderer>().enabled = false;
		}
		
		
		GameObject.Find("dialog").GetComponent<Animator>().enabled = false;
		StartCoroutine(dialogAnim());
		
		// Requests ad index 6 only when REMOVEADS_LOCKED is true.
		if(PlayerPrefsX.GetBool("REMOVEADS_LOCKED")==true)
		{
			ConsoliAds.Instance.ShowAd(6);
		}
		
	}
	
	/// <summary>
	/// Enables the dialog animator after one second, then hides the dialog and plays the pop-up
	/// sound three seconds later, four seconds after load in all.
	/// </summary>
	IEnumerator dialogAnim()
	{
		yield return new WaitForSeconds(1);
		GameObject.Find("dialog").GetComponent<Animator>().enabled = true;
		yield return new WaitForSeconds(3);
		GameObject.Find("dialog").GetComponent<Renderer>().enabled = false;
		GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
	}
	
	void Update () {
		
		//show next button
		if(isNextBtnShown == false)
		{
			// Both flags must be true; only one applied kind keeps the next button hidden.
			if(GameManager.Instance.isPatternApplied == true  && GameManager.Instance.isEdgeArtApplied == true)
			{
				GameObject.Find("nextBtn").GetComponent<Renderer>().enabled =true;
				GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("nextBtn").AddComponent<ButtonEffect>();
				isNextBtnShown = true;
			}
		}
	}
	
	void patternBtnPressed()
	{
	
		// The "pattern" value tells whatever reads selectedItem which kind the Item slots now
		// show.
		GameManager.Instance.selectedItem = "pattern";
		GameObject.Find("BUTTON  (3)").GetComponent<AudioSource>().Play();
		// x 0 brings DialogBox on-screen; closeBtnPressed sends it back to x -6.95 at the same
		// height.
		GameObject.Find("DialogBox").transform.position = new Vector2(0, 0.4421026f);
		//showing all patterns on dialog
		for(int i=1;i<=12;i++)
		{
			// Item i gets sprite "pattern" + i + "_nail2", so Item 3 shows pattern3_nail2.
			string name = "pattern"+i+"_nail2";
			GameObject.Find("Item"+i).GetComponent<tk2dSprite>().SetSprite(name);
		}
		
		// Locks appear only while TEXTURESANDEDGEARTS_LOCKED is true.
		if(PlayerPrefsX.GetBool("TEXTURESANDEDGEARTS_LOCKED"))
		{
			for(int i=1;i<=3;i++)
			{
				GameObject.Find("lock"+i).GetComponent<Renderer>().enabled = true;
			}
		}
	}
	
	void edgeArtBtnPressed()
	{
	
		GameManager.Instance.selectedItem = "edge";
		GameObject.Find("BUTTON  (3)").GetComponent<AudioSource>().Play();
		GameObject.Find("DialogBox").transform.position = new Vector2(0, 0.4421026f);
		for(int i=1;i<=12;i++)
		{
			// Same layout as the patterns, using "edge" + i + "_nail2" names.
			string name = "edge"+i+"_nail2";
			GameObject.Find("Item"+i).GetComponent<tk2dSprite>().SetSprite(name);
		}
		
		if(PlayerPrefsX.GetBool("TEXTURESANDEDGEARTS_LOCKED"))
		{
			for(int i=1;i<=3;i++)
			{
				GameObject.Find("lock"+i).GetComponent<Renderer>().enabled = true;
			}
		}
	}
	
	
	void closeBtnPressed()
	{
		GameObject.Find("BUTTON  (3)").GetComponent<AudioSource>().Play();
		GameObject.Find("DialogBox").transform.position = new Vector2(-6.95f, 0.4421026f);
		for(int i=1;i<=3;i++)
		{
			GameObject.Find("lock"+i).GetComponent<Renderer>().enabled = false;
		}
		
	}
	void backBtnPressed()
	{
		// Both flags are cleared so the next visit starts with the next button hidden; this method
		// loads build index 6.
		GameManager.Instance.isPatternApplied = false;
		GameManager.Instance.isEdgeArtApplied = false;
		Application.LoadLevel(6);
	}
	void nextBtnPressed()
	{
		GameManager.Instance.isPatternApplied = false;
		GameManager.Instance.isEdgeArtApplied = false;
		// Loads build index 8 after clearing the same two flags.
		Application.LoadLevel(8);
	}
}
