/*
 * Runs the drying screen. Start tints the single "nail" sprite with GameManager's colour slot 0 at
 * full alpha. Update polls the dialog's animator and, once layer 0 passes 99% of its state, starts
 * moveDialog, which hides the dialog three seconds later. dryerBtnPressed starts the dryer sound,
 * timer animation, light and smoke, disables its own button and registers animationCompleted. When
 * the timer clip ends, that callback turns the dryer off, restores its button, reveals the next
 * button and plays a four-second sparkle.
 */
using UnityEngine;
using System.Collections;

public class Screen5 : MonoBehaviour {
	
	/// <summary>
	/// Latch so moveDialog starts once, even though normalizedTime stays above 0.99 on later
	/// frames.
	/// </summary>
	private bool isDialogHidden;
	
	void Start () {
		
		isDialogHidden =  false;
		
		GameObject.Find("dryerSmoke").GetComponent<ParticleSystem>().Stop();
		//disabling nextBtn
		GameObject.Find("nextBtn").GetComponent<Renderer>().enabled =false;
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("light").GetComponent<Renderer>().enabled = false;
		
		GameObject.Find("nail").GetComponent<tk2dSprite>().color = new Color(GameManager.Instance.rgbValue[0].r, GameManager.Instance.rgbValue[0].g, GameManager.Instance.rgbValue[0].b, 1);
		
		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = -20;
		
		// Requests ad index 5 only when REMOVEADS_LOCKED is true.
		if(PlayerPrefsX.GetBool("REMOVEADS_LOCKED")==true)
		{
			ConsoliAds.Instance.ShowAd(5);
		}
		
	}
	
	void Update () {
		
		if(GameObject.Find("dialog").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.99f && isDialogHidden == false)
		{
			isDialogHidden =  true;
			StartCoroutine(moveDialog());
			Debug.Log("Dialog Moved");
		}
	}
	
	IEnumerator moveDialog()
	{
		yield return new WaitForSeconds(3);
		GameObject.Find("dialog").GetComponent<Renderer>().enabled = false;
	}
	
	void dryerBtnPressed()
	{
		GameObject.Find("dryer").GetComponent<AudioSource>().Play();
		GameObject.Find("timer").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find("light").GetComponent<Renderer>().enabled = true;
		// The button stays disabled while the timer runs, and animationCompleted re-enables it.
		GameObject.Find("dryerBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("dryerSmoke").GetComponent<ParticleSystem>().Play();
		GameObject.Find("dryerSmoke").GetComponent<Renderer>().sortingOrder = 20;
		
		// Assignment replaces any earlier handler, so a second press leaves one callback in place.
		GameObject.Find("timer").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = animationCompleted;
	}
	
	void animationCompleted(tk2dSpriteAnimator sprite,  tk2dSpriteAnimationClip clip)
	{
		// Switches the dryer button to the "on-btn" sprite once drying ends.
		GameObject.Find("dryerBtn").GetComponent<tk2dSprite>().SetSprite("on-btn");
		GameObject.Find("dryerBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("dryer").GetComponent<AudioSource>().Stop();
		GameObject.Find("light").GetComponent<Renderer>().enabled = false;
		GameObject.Find("dryerSmoke").GetComponent<ParticleSystem>().Stop();
		//showing nextButton on completion of drying
		GameObject.Find("nextBtn").GetComponent<Renderer>().enabled =true;
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find("nextBtn").AddComponent<ButtonEffect>();
				
		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
		GameObject.Find("completion_sound").GetComponent<AudioSource>().Play();
		GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = 20;
		StartCoroutine(stopParticles());
	}
	
	IEnumerator stopParticles()
	{
		yield return new WaitForSeconds(4);
		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
	}
	
	
	/// <summary>
	/// Loads build index 7; backBtnPressed loads index 5.
	/// </summary>
	void nextBtnPressed()
	{
		Application.LoadLevel(7);
	}
	void backBtnPressed()
	{
		Application.LoadLevel(5);
	}
}
