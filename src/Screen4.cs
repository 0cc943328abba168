/*
 * Runs the polish-choice screen. Start hides the twelve-thumbnail polish dialog, its close button
 * and three lock icons, and puts a fresh RGBValue in each of GameManager's five colour slots.
 * nailPolishBtnPressed opens the dialog and locks the five Nail buttons, and closeBtnPressed
 * undoes both. Update polls five isNailNPolished flags on GameManager, which this class only
 * clears. Once all are true it plays a sparkle and reveals the next button a single time, guarded
 * by isNextBtnShown. Both navigation methods clear the five flags before loading another level.
 */
using UnityEngine;
using System.Collections;

public class Screen4 : MonoBehaviour {
	
	/// <summary>
	/// Latch that stops the completion effects and the ButtonEffect from being added again on later
	/// frames.
	/// </summary>
	private bool isNextBtnShown;
	
	void Start () {
		
		isNextBtnShown = false;
		
		GameObject.Find("NailPolishDialog").GetComponent<Renderer>().enabled = false;
		for(int i=1;i<=12;i++)
		{
			GameObject.Find("NailPolishThumb_"+i).GetComponent<Renderer>().enabled =false;
			GameObject.Find("NailPolishThumb_"+i).GetComponent<tk2dButton>().enabled = false;
		}
		
		//disabling next button on screen initially.
		GameObject.Find("nextBtn").GetComponent<Renderer>().enabled =false;
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
		
		// Slots 0-4 are replaced with new RGBValue objects; Screen5 reads slot 0 and Screen6 reads
		// slots 0-4 to tint their nails.
		for(int i=0;i<=4;i++)
		{
			GameManager.Instance.rgbValue[i] = new RGBValue();
		}
		
		//particle disabling
		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = -20;
		
		GameObject.Find("closeBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("closeBtn").GetComponent<Renderer>().enabled = false;
		
		for(int i=1;i<=3;i++)
		{
			GameObject.Find("lock"+i).GetComponent<Renderer>().enabled = false;
		}
		
		// The intro dialog hides three seconds after load, together with the pop-up sound.
		StartCoroutine(hideDialog());
		
		// Requests ad index 4 only when REMOVEADS_LOCKED is true.
		if(PlayerPrefsX.GetBool("REMOVEADS_LOCKED")==true)
		{
			ConsoliAds.Instance.ShowAd(4);
		}
		
		
	}
	
	IEnumerator hideDialog()
	{
		yield return new WaitForSeconds(3);
		GameObject.Find("dialog").GetComponent<Renderer>().enabled = false;
		GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
	}
	
	void Update () {
		
		if(isNextBtnShown == false)
		{
			// All five flags must be true; a single nail left false keeps the next button hidden.
			if(GameManager.Instance.isNail1Polished == true  && GameManager.Instance.isNail2Polished == true && GameManager.Instance.isNail3Polished == true && GameManager.Instance.isNail4Polished == true && GameManager.Instance.isNail5Polished == true)
			{
				//play particle on completion of work on every nail
				isNextBtnShown = true;
				GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
				GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = 20;
				GameObject.Find("SPARKLE (7)").GetComponent<AudioSource>().Play();
				StartCoroutine(stopParticles());
			
				GameObject.Find("nextBtn").GetComponent<Renderer>().enabled =true;
				GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("nextBtn").AddComponent<ButtonEffect>();
			}
		}
	}
	
	void nailPolishBtnPressed()
	{
		GameObject.Find("BUTTON  (3)").GetComponent<AudioSource>().Play();
		
		GameObject.Find("closeBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("closeBtn").GetComponent<Renderer>().enabled = true;
		GameObject.Find("NailPolishDialog").GetComponent<Renderer>().enabled = true;
		for(int i=1;i<=12;i++)
		{
			GameObject.Find("NailPolishThumb_"+i).GetComponent<Renderer>().enabled =true;
			GameObject.Find("NailPolishThumb_"+i).GetComponent<tk2dButton>().enabled = true;
		}
		
		// Lock icons appear only while the NAILPOLISHES_LOCKED preference is true; closeBtnPressed
		// hides them again.
		if(PlayerPrefsX.GetBool("NAILPOLISHES_LOCKED"))
		{
			for(int i=1;i<=3;i++)
			{
				GameObject.Find("lock"+i).GetComponent<Renderer>().enabled = true;
			}
		}
		
		// The nail buttons are disabled while the dialog is open; closeBtnPressed re-enables all
		// five.
		for(int i=1;i<=5;i++)
		{
			GameObject.Find("Nail"+i).GetComponent<tk2dButton>().enabled = false;
		}
		// Punches the dialog's scale by 1 on x and y for one second as it opens.
		iTween.PunchScale(GameObject.Find("NailPolishDialog"), iTween.Hash("x", 1, "y", 1, "time", 1, "oncompletetarget", transform.gameObject));
	}
	
	void backBtnPressed()
	{
		// Clearing the flags means Update on the next visit starts with every nail unpolished.
		GameManager.Instance.isNail1Polished = false;
		GameManager.Instance.isNail2Polished = false;
		GameManager.Instance.isNail3Polished = false;
		GameManager.Instance.isNail4Polished = false;
		GameManager.Instance.isNail5Polished = false;
		Debug.Log("Back Btn Pressed");
		Application.LoadLevel(4);
	}
	void nextBtnPressed()
	{
		GameManager.Instance.isNail1Polished = false;
		GameManager.Instance.isNail2Polished = false;
		GameManager.Instance.isNail3Polished = false;
		GameManager.Instance.isNail4Polished = false;
		GameManager.Instance.isNail5Polished = false;
		Debug.Log("Next Btn Pressed");
		Application.LoadLevel(6);
	}
	
	void closeBtnPressed()
	{
		GameObject.Find("BUTTON  (3)").GetComponent<AudioSource>().Play();
		for(int i=1;i<=3;i++)
		{
			GameObject.Find("lock"+i).GetComponent<Renderer>().enabled = false;
		}
		
		GameObject.Find("closeBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("closeBtn").GetComponent<Renderer>().enabled = false;
		
		GameObject.Find("NailPolishDialog").GetComponent<Renderer>().enabled = false;
		for(int i=1;i<=12;i++)
		{
			GameObject.Find("NailPolishThumb_"+i).GetComponent<Renderer>().enabled =false;
			GameObject.Find("NailPolishThumb_"+i).GetComponent<tk2dButton>().enabled = false;
		}
		for(int i=1;i<=5;i++)
		{
			GameObject.Find("Nail"+i).GetComponent<tk2dButton>().enabled = true;
		}
		// A punch amount of 0 leaves the dialog's scale unchanged as it closes.
		iTween.PunchScale(GameObject.Find("NailPolishDialog"), iTween.Hash("x", 0, "y", 0, "time", 1, "oncompletetarget", transform.gameObject));
	}
	
	IEnumerator stopParticles()
	{
		yield return new WaitForSeconds(4);
		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
	}
}
