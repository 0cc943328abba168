/*
 * Restores the painted hand from GameManager, then waits for items to be used before offering the
 * next step. Start rebuilds the five nails from the colour array and chosen edge art and pattern,
 * clears the four item flags and hides the frame and next button. Update polls those flags each
 * frame: when both a sticker and a gem are used, or both a glove and a ring, it reveals the next
 * button with a particle burst, once per pair. nextBtnPressed moves stage from 0 to 1, then shows
 * the frame, hides the tools, brings the end buttons in and may show an ad. Objects are found by
 * name on each use, so the scene must contain every one of them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;

/// <summary>
/// Decoration screen reached after painting, run in two stages: first stickers and gems, then
/// gloves and rings, then the finished frame.
/// </summary>
public class Screen7 : MonoBehaviour {
	/// <summary>
	/// 0 while stickers and gems are offered, 1 after the first next press; nothing moves it past
	/// 1, so later presses rerun the final branch.
	/// </summary>
	int stage;
	/// <summary>
	/// Latches for each pair's reveal, so Update adds ButtonEffect and restarts particles only once
	/// per pair rather than every frame.
	/// </summary>
	bool isNextBtnShown;
	bool isNextBtnShown2;
	
	void Start(){
		stage=0;
		// A fresh list on each visit, so items from an earlier session are dropped.
		GameManager.Instance.stickers=new ArrayList();
		isNextBtnShown=false;
		isNextBtnShown2=false;
		GameManager.Instance.isRingUsed=false;
		GameManager.Instance.isGlovesUsed=false;
		GameManager.Instance.isStickerUsed=false;
		GameManager.Instance.isDiamontyUsed=false;
		GameObject.Find("glove").GetComponent<Renderer>().enabled=false;
		GameObject.Find("ring").GetComponent<Renderer>().enabled=false;
		GameObject.Find("whiteImg").GetComponent<Renderer>().enabled=false;
		GameObject.Find("frame").GetComponent<Renderer>().enabled=false;
		GameObject.Find("frame").GetComponent<Animator>().enabled=false;
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("nextBtn").GetComponent<Renderer>().enabled=false;
		// Nail i takes rgbValue[i-1] with alpha 1; with selectedEdgeArt 2, nail 3 shows sprite
		// edge2_nail3, and patterns follow the same scheme.
		for (int i=1; i<=5; i++) {
			GameObject.Find ("nail"+i).GetComponent<tk2dSprite>().color=new Color(GameManager.Instance.rgbValue[i-1].r,GameManager.Instance.rgbValue[i-1].g,GameManager.Instance.rgbValue[i-1].b,1f);
			GameObject.Find ("EdgeArt"+i).GetComponent<tk2dSprite>().SetSprite("edge"+GameManager.Instance.selectedEdgeArt+"_nail"+i);
			GameObject.Find ("pattern"+i).GetComponent<tk2dSprite>().SetSprite("pattern"+GameManager.Instance.selectedPattern+"_nail"+i);

		}
		// Particles stay stopped and behind other sprites at sorting order -20 until a reveal
		// raises them to 20.
		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder= -20;
		// The one-argument GetBool reads a missing key as false, so lock1 to lock3 are hidden on
		// first run as well as when the flag is stored false.
		if(PlayerPrefsX.GetBool(AppConstants.STICKERS_LOCKED)==false){
			for(int a=1;a<=3;a++){
				GameObject.Find("lock" +a).GetComponent<Renderer>().enabled=false;
			}
		}
		// The hint slides in to x 0 now, and hideDialog slides it back out to x -6.36 three
		// seconds later with the pop sound.
		iTween.MoveTo(GameObject.Find("dialogStickers"),iTween.Hash("x",0,"easeType", iTween.EaseType.easeInOutBack,"time",1f,"oncomplete","","oncompletetarget",transform.gameObject));
		StartCoroutine(hideDialog());
	}
	IEnumerator hideDialog(){
		yield return new WaitForSeconds(3f);
		GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
		iTween.MoveTo(GameObject.Find("dialogStickers"),iTween.Hash("x",-6.36,"easeType", iTween.EaseType.easeInOutBack,"time",1f,"oncomplete","","oncompletetarget",transform.gameObject));
	}
	void Update(){
		// Both flags are set by item use elsewhere; this check stays live in stage 1, and
		// isNextBtnShown alone stops it firing again.
		if(GameManager.Instance.isStickerUsed==true && GameManager.Instance.isDiamontyUsed==true && isNextBtnShown==false){
			GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("nextBtn").GetComponent<Renderer>().enabled=true;
			// nextBtnPressed destroys this effect when the button is pressed in either stage.
			GameObject.Find("nextBtn").AddComponent<ButtonEffect>();
			isNextBtnShown=true;
			GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder=20;
			StartCoroutine(stopParticles());
		}
		// The stage 2 check does not read stage, so it relies only on the ring and glove
		// flags.
		if(GameManager.Instance.isRingUsed==true && GameManager.Instance.isGlovesUsed==true && isNextBtnShown2==false){
			GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find("nextBtn").GetComponent<Renderer>().enabled=true;
			GameObject.Find("nextBtn").AddComponent<ButtonEffect>();
			isNextBtnShown2=true;
			GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder=20;
			StartCoroutine(stopParticles());
		}
	}
	
	/// <summary>
	/// Each reveal stops the particles four seconds later; their sorting order stays at 20.
	/// </summary>
	IEnumerator stopParticles(){
		yield return new WaitForSeconds(4f);
		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
	}
	
	/// <summary>
	/// The dialog is moved off to the left rather than hidden; each category button moves it back
	/// to x 0.
	/// </summary>
	void closeBtnPressed()
	{
		GameObject.Find("BUTTON  (3)").GetComponent<AudioSource>().Play();
		Debug.Log ("Close button pressed");
		GameObject.Find("DialogBox").transform.position= new Vector2(-6.95f,0.4421026f);
	}
	
	void stickerBtnPressed()
	{
		GameObject.Find("BUTTON  (3)").GetComponent<AudioSource>().Play();
		GameManager.Instance.selectedItem="sticker";
		GameObject.Find("DialogBox").transform.position= new Vector2(0f,-0.7830197f);
		// Fills all twelve slots, Item1 to Item12, with sprites named by category and index, so
		// Item7 gets sticker7; the sprite collection needs twelve of each.
		for (int i=1; i<=12; i++) {
			string name="sticker"+i;
			GameObject.Find("Item"+i).GetComponent<tk2dSprite>().SetSprite(name);
		}
	}
	void diamontyBtnPressed()
	{
		GameObject.Find("BUTTON  (3)").GetComponent<AudioSource>().Play();
		GameManager.Instance.selectedItem="diamonty";
		GameObject.Find("DialogBox").transform.position= new Vector2(0f,-0.7830197f);
		for (int i=1; i<=12; i++) {
			string name="diamonty"+i;
			GameObject.Find("Item"+i).GetComponent<tk2dSprite>().SetSprite(name);
		}
	}
	void gloveBtnPressed()
	{
		GameObject.Find("BUTTON  (3)").GetComponent<AudioSource>().Play();
		GameManager.Instance.selectedItem="glove";
		GameObject.Find("DialogBox").transform.position= new Vector2(0f,-0.7830197f);
		for (int i=1; i<=12; i++) {
			// Glove and ring lists reset each slot's scale to 1 first; the sticker and gem lists
			// leave scale as it is.
			GameObject.Find("Item"+i).GetComponent<tk2dSprite>().scale=new Vector2 (1f,1f);
			string name="glove_thumb_"+i;
			GameObject.Find("Item"+i).GetComponent<tk2dSprite>().SetSprite(name);
		}
	}
	void ringBtnPressed()
	{
		GameObject.Find("BUTTON  (3)").GetComponent<AudioSource>().Play();
		GameManager.Instance.selectedItem="ring";
		GameObject.Find("DialogBox").transform.position= new Vector2(0f,-0.7830197f);
		for (int i=1; i<=12; i++) {
			GameObject.Find("Item"+i).GetComponent<tk2dSprite>().scale=new Vector2 (1f,1f);
			string name="ring_thumb_"+i;
			GameObject.Find("Item"+i).GetComponent<tk2dSprite>().SetSprite(name);
		}
	}
	
	/// <summary>
	/// A coroutine, so stage 1 can wait two seconds after starting the end-button moves before the
	/// ad check.
	/// </summary>
	IEnumerator nextBtnPressed()
	{
		if(stage==0){
			GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
			GameObject.Find("dialogStickers").GetComponent<tk2dSprite>().SetSprite("UseRingsAndGloves");
			iTween.MoveTo(GameObject.Find("dialogStickers"),iTween.Hash("x",0,"easeType", iTween.EaseType.easeInOutBack,"time",1f,"oncomplete","","oncompletetarget",transform.gameObject));
			StartCoroutine(hideDialog());
			// The button is hidden and disabled again until the glove and ring pair reveals it.
			GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("nextBtn").GetComponent<Renderer>().enabled=false;
			Destroy(GameObject.Find("nextBtn").GetComponent<ButtonEffect>());
			// Glove and ring buttons move into view at y 2.94 while the gem and sticker buttons
			// slide off to x -6.56 and x 6.69.
			iTween.MoveTo(GameObject.Find("gloveBtn"),iTween.Hash("x",-2.15,"y",2.94,"easeType", iTween.EaseType.easeInOutBack,"time",1.5f,"oncomplete","","oncompletetarget",transform.gameObject));
			iTween.MoveTo(GameObject.Find("ringBtn"),iTween.Hash("x",1.85,"y",2.94,"easeType", iTween.EaseType.easeInOutBack,"time",1.5f,"oncomplete","","oncompletetarget",transform.gameObject));
			iTween.MoveTo(GameObject.Find("diamontiesBtn"),iTween.Hash("x",-6.56,"easeType", iTween.EaseType.easeInOutBack,"time",1.5f,"oncomplete","","oncompletetarget",transform.gameObject));
			iTween.MoveTo(GameObject.Find("stickerBtn"),iTween.Hash("x",6.69,"easeType", iTween.EaseType.easeInOutBack,"time",1.5f,"oncomplete","","oncompletetarget",transform.gameObject));
			// Unlike Start, this branch both hides and shows lock1 to lock3, following
			// GLOVESANDRINGS_LOCKED; a missing key reads false and hides them.
			if(PlayerPrefsX.GetBool(AppConstants.GLOVESANDRINGS_LOCKED)==false){
				for(int a=1;a<=3;a++){
					GameObject.Find("lock" +a).GetComponent<Renderer>().enabled=false;
				}
			}
			else{
				for(int a=1;a<=3;a++){
					GameObject.Find("lock" +a).GetComponent<Renderer>().enabled=true;
				}
			}
			// Set last, so the branch for 1 runs only on the next press.
			stage++;
			Debug.Log ("On scene 8");
		}
		else if(stage==1){
			// Shows the animated frame over a white backing and hides and disables the back, next,
			// glove and ring buttons so no more items can be placed.
			GameObject.Find("completion_sound").GetComponent<AudioSource>().Play();
			GameObject.Find("frame").GetComponent<Animator>().enabled=true;
			GameObject.Find("whiteImg").GetComponent<Renderer>().enabled=true;
			GameObject.Find("frame").GetComponent<Renderer>().enabled=true;
			GameObject.Find("btnBack1").GetComponent<Renderer>().enabled=false;
			GameObject.Find("stickerBtn").GetComponent<Renderer>().enabled=false;
			GameObject.Find("btnBack2").GetComponent<Renderer>().enabled=false;
			GameObject.Find("diamontiesBtn").GetComponent<Renderer>().enabled=false;
			Destroy(GameObject.Find("nextBtn").GetComponent<ButtonEffect>());
			GameObject.Find("nextBtn").GetComponent<Renderer>().enabled=false;
			iTween.Stop(GameObject.Find("nextBtn"));
			GameObject.Find("backBtn").GetComponent<Renderer>().enabled=false;
			GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("backBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("gloveBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("ringBtn").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("gloveBtn").GetComponent<Renderer>().enabled=false;
			GameObject.Find("ringBtn").GetComponent<Renderer>().enabled=false;
			iTween.MoveTo(GameObject.Find("captureBtn"),iTween.Hash("x",0.5305319,"y",2.951087,"easeType", iTween.EaseType.easeInOutBack,"time",0.5f,"oncomplete","","oncompletetarget",transform.gameObject));
			iTween.MoveTo(GameObject.Find("homeBtn"),iTween.Hash("x",2.323159,"y",-0.107885,"easeType", iTween.EaseType.easeInOutBack,"time",2f,"oncomplete","","oncompletetarget",transform.gameObject));
			iTween.MoveTo(GameObject.Find("replayBtn"),iTween.Hash("x",2.123159,"y",1.720539,"easeType", iTween.EaseType.easeInOutBack,"time",1.5f,"oncomplete","","oncompletetarget",transform.gameObject));
			// The longest end-button move takes 2 seconds, so the ad check comes once the buttons
			// are in place.
			yield return new WaitForSeconds(2f);

			// A missing key reads false, so no ad is shown until something stores this key as
			// true.
			if(PlayerPrefsX.GetBool(AppConstants.REMOVEADS_LOCKED))
			{
				print ("AD Shown");
				ConsoliAds.Instance.ShowAd(7);
			}
		}
	}
	
	void backBtnPressed()
	{
		Debug.Log ("back button pressed");
		// Loads scene index 7 and leaves GameManager's flags as they are.
		Application.LoadLevel(7);
	}
	
	/// <summary>
	/// Home loads scene 1 and replay loads scene 2, each after starting newBtnSound.
	/// </summary>
	public void homeBtnPressed(){
		GameObject.Find("newBtnSound").GetComponent<AudioSource>().Play();
		Application.LoadLevel(1);
	}
	public void replayBtnPressed(){
		GameObject.Find("newBtnSound").GetComponent<AudioSource>().Play();
		Application.LoadLevel(2);
	}
}
