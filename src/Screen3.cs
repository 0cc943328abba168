/*
 * Runs a two-stage nail-cleaning screen. Each of the ten dust sprites (five per hand) hides and
 * counts once when the dust tool's collider overlaps it. The tenth removal calls showShiner to
 * hand control to the shiner tool, plays a four-second sparkle and reveals the next button. After
 * that, every frame the shiner overlaps a nail starts a showShinnedNails coroutine, which fades
 * that nail's polished overlay in and its plain sprite out in 0.01 alpha steps, using two ten-slot
 * alpha arrays shared by both hands.
 */
using UnityEngine;
using System.Collections;

public class Screen3 : MonoBehaviour {
	
	//script starts here	
	private bool[] rightHandFlag;
	private bool[] leftHandFlags;
	/// <summary>
	/// Count of dust sprites removed across both hands; it only ever grows, so the == 10 checks in
	/// Update can be true at most once.
	/// </summary>
	private int removedItems;
	private bool isWaitCompleted;
	/// <summary>
	/// Per-nail overlay alpha: slots 0-4 hold left nails 1-5 and slots 5-9 hold right nails 1-5. It
	/// starts at 0 and rises 0.01 per showShinnedNails call, while the matching
	/// updatedValueUnpolishedNails slot starts at 1 and falls by the same step.
	/// </summary>
	private float[] updatedValuePolishedNails;
	private float[] updatedValueUnpolishedNails;
	private int totalPolishedNails;

	void Start () {
		updatedValuePolishedNails =  new float[10];
		updatedValueUnpolishedNails =  new float[10];
		
		for(int i=0;i<=9;i++)
		{
			updatedValuePolishedNails[i] = 0.0f;	
			updatedValueUnpolishedNails[i] = 1.0f;
		}
		
		rightHandFlag =  new bool[5];
		leftHandFlags =  new bool[5];	
		isWaitCompleted =  true;
		for(int i=0;i<5;i++)
		{
			rightHandFlag[i] = false;
			leftHandFlags[i] =  false;
		}
		
		// Polished overlays start at alpha 0, so only the plain nails show until shining raises
		// them.
		for(int i=1;i<=5;i++)
		{
			GameObject.Find("lefthandPolishedNail" +i).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
			GameObject.Find("righthandPolishedNail" +i).GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		}
		
		GameObject.Find("DustRemoverTool").GetComponent<Renderer>().enabled = false;
		GameObject.Find("shinerTool").GetComponent<Renderer>().enabled = false;
		
		// Slides the dust button to x 2.08 over one second; the empty oncomplete name means no
		// callback follows.
		iTween.MoveTo(GameObject.Find("DustRemoverBtn"), iTween.Hash("x", 2.08, "easeType", iTween.EaseType.easeInOutBack, "time", 1.0f, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
		
		//disabling nextBtn initially.
		GameObject.Find("nextBtn").GetComponent<Renderer>().enabled =false;
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
		
		
		//particle disabling
		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
		// A sorting order of -20 keeps the stopped sparkle behind the scene until completion
		// raises it to 20.
		GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = -20;
		
		// The animator stays off so the dialog animation waits for runDialogAnimator's four-second
		// delay.
		GameObject.Find("dialognailcleaning").GetComponent<Animator>().enabled = false;
		StartCoroutine(runDialogAnimator());
		// An ad with index 3 is requested only while the REMOVEADS_LOCKED preference is true.
		if(PlayerPrefsX.GetBool("REMOVEADS_LOCKED")==true)
		{
			ConsoliAds.Instance.ShowAd(3);
		}
	}
	
	IEnumerator runDialogAnimator()
	{
		yield return new WaitForSeconds(4);
		GameObject.Find("dialognailcleaning").GetComponent<Animator>().enabled = true;
		GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
	}
		
	void Update () {
	
		// Each frame runs four checks per nail number 1-5: dust on the left, dust on the right,
		// and shining on each hand, all found by name.
		for(int i=1;i<=5;i++)
		{
			// The flag test keeps a sprite from counting again on later frames while the tool
			// still rests on it.
			if(GameObject.Find("dustRemoverToolTrans").GetComponent<Collider>().bounds.Intersects(GameObject.Find("LeftHandNailDust"+i).GetComponent<Collider>().bounds) && leftHandFlags[i-1] == false)
			{
				leftHandFlags[i-1] = true;
				Debug.Log("Collided With LeftHandNail :" + i);
				GameObject.Find("LeftHandNailDust"+i).GetComponent<Renderer>().enabled = false;
				
				GameObject.Find("click").GetComponent<AudioSource>().Play();
				removedItems++;
				// Both hand branches run the same completion steps, so whichever removal is the
				// tenth triggers them.
				if(removedItems == 10)
				{
					showShiner();
					
					GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
					GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = 20;
					GameObject.Find("SPARKLE (7)").GetComponent<AudioSource>().Play();
					StartCoroutine(stopParticles());
					
					GameObject.Find("nextBtn").GetComponent<Renderer>().enabled =true;
					GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
					GameObject.Find("nextBtn").AddComponent<ButtonEffect>();
				}
			}
			
			// Mirrors the left-hand check, using rightHandFlag and the RightHandNailDust sprites.
			if(GameObject.Find("dustRemoverToolTrans").GetComponent<Collider>().bounds.Intersects(GameObject.Find("RightHandNailDust"+i).GetComponent<Collider>().bounds) && rightHandFlag[i-1] == false)
			{
				rightHandFlag[i-1] = true;
				Debug.Log("Collided With RightHandNail :" + i);
				
				GameObject.Find("RightHandNailDust"+i).GetComponent<Renderer>().enabled = false;
				GameObject.Find("click").GetComponent<AudioSource>().Play();
				removedItems++;
				if(removedItems == 10)
				{
					showShiner();
					GameObject.Find("nextBtn").GetComponent<Renderer>().enabled =true;
					GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;
					GameObject.Find("nextBtn").AddComponent<ButtonEffect>();
					
					GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
					GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = 20;
					GameObject.Find("SPARKLE (7)").GetComponent<AudioSource>().Play();
					StartCoroutine(stopParticles());
				}
			}
			
			// No flag gates this: each overlapping frame starts another showShinnedNails, so one
			// more 0.01 step lands per frame after a 0.1 s delay.
			if(GameObject.Find("shinerTrans").GetComponent<Collider>().bounds.Intersects(GameObject.Find("lefthandNail"+i).GetComponent<Collider>().bounds))
			{
				StartCoroutine(showShinnedNails(i,"left"));
			}else if((Vector2)GameObject.Find("NailShiningParticle").transform.position == (Vector2)GameObject.Find("lefthandPolishedNail"+i).transform.position){
				GameObject.Find("NailShiningParticle").GetComponent<ParticleSystem>().Stop();
			}
			if(GameObject.Find("shinerTrans").GetComponent<Collider>().bounds.Intersects(GameObject.Find("righthandNail"+i).GetComponent<Collider>().bounds))
			{
				StartCoroutine(showShinnedNails(i,"right"));
			}else if((Vector2)GameObject.Find("NailShiningParticle").transform.position == (Vector2)GameObject.Find("righthandPolishedNail"+i).transform.position){
				GameObject.Find("NailShiningParticle").GetComponent<ParticleSystem>().Stop();
			}
		}
	}
	
	/// <summary>
	/// Stops the completion sparkle four seconds after it starts.
	/// </summary>
	IEnumerator stopParticles()
	{
		yield return new WaitForSeconds(4);
		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
	}
	
	/// <summary>
	/// Swaps tools: hides the dust tool and removes its Drag, shows the dust button object at alpha
	/// 0.7, slides the shiner button to x 0.1855414 and gives the shiner tool a Drag.
	/// </summary>
	void showShiner()
	{
		GameObject.Find("DustRemoverTool").GetComponent<Renderer>().enabled = false;
		Destroy(GameObject.Find("DustRemoverTool").GetComponent<Drag>());
		GameObject.Find("DustRemoverBtnObject").GetComponent<Renderer>().enabled = true;
		GameObject.Find("DustRemoverBtnObject").GetComponent<tk2dSprite>().color = new Color(1,1,1,0.7f);
		iTween.MoveTo(GameObject.Find("shinerBtn"), iTween.Hash("x", 0.1855414, "easeType", iTween.EaseType.easeInOutBack, "time", 1.0f, "oncomplete", string.Empty, "oncompletetarget", transform.gameObject));
		GameObject.Find("shinerTool").AddComponent<Drag>();
		
		for(int i=0;i<5;i++)
		{
			rightHandFlag[i] = false;
			leftHandFlags[i] =  false;
		}
	}
	/// <summary>
	/// "left" maps NailNum to slot NailNum-1 and "right" to NailNum+4; any other string does
	/// nothing. Right nail 3, for example, uses slot 7. Each call applies the stored alpha before
	/// stepping it, so the visible colour trails the array by one step.
	/// </summary>
	IEnumerator showShinnedNails(int NailNum,string hand)
	{
		yield return new WaitForSeconds(0.1f);
		if(hand == "left")
		{
			GameObject.Find("lefthandPolishedNail"+NailNum).GetComponent<tk2dSprite>().color = new Color(1,1,1,updatedValuePolishedNails[NailNum-1]);
			GameObject.Find("lefthandNail"+NailNum).GetComponent<tk2dSprite>().color = new Color(1,1,1,updatedValueUnpolishedNails[NailNum-1]);
			updatedValuePolishedNails[NailNum-1] = updatedValuePolishedNails[NailNum-1] + 0.01f;
			updatedValueUnpolishedNails[NailNum-1] = updatedValueUnpolishedNails[NailNum-1] - 0.01f;
			
			// Converting the Vector2 sets the particle's z to 0; this x and y are what Update
			// compares to stop it.
			GameObject.Find("NailShiningParticle").transform.position = new Vector2(GameObject.Find("lefthandPolishedNail"+NailNum).transform.position.x, GameObject.Find("lefthandPolishedNail"+NailNum).transform.position.y);
			GameObject.Find("NailShiningParticle").GetComponent<Renderer>().sortingOrder = 30;
			// Play is called only when the particle is stopped, so repeated calls don't restart
			// its emission.
			if(GameObject.Find("NailShiningParticle").GetComponent<ParticleSystem>().isPlaying == false)
			{
				GameObject.Find("NailShiningParticle").GetComponent<ParticleSystem>().Play();
			}
			
		}else if(hand == "right")
		{
			GameObject.Find("righthandPolishedNail"+NailNum).GetComponent<tk2dSprite>().color = new Color(1,1,1,updatedValuePolishedNails[NailNum+4]);
			GameObject.Find("righthandNail"+NailNum).GetComponent<tk2dSprite>().color = new Color(1,1,1,updatedValueUnpolishedNails[NailNum+4]);
			updatedValuePolishedNails[NailNum+4] = updatedValuePolishedNails[NailNum+4] + 0.01f;
			updatedValueUnpolishedNails[NailNum+4] = updatedValueUnpolishedNails[NailNum+4] - 0.01f;
			
			GameObject.Find("NailShiningParticle").transform.position =  new Vector2(GameObject.Find("righthandPolishedNail"+NailNum).transform.position.x, GameObject.Find("righthandPolishedNail"+NailNum).transform.position.y);
			GameObject.Find("NailShiningParticle").GetComponent<Renderer>().sortingOrder = 30;
			if(GameObject.Find("NailShiningParticle").GetComponent<ParticleSystem>().isPlaying == false)
			{
				GameObject.Find("NailShiningParticle").GetComponent<ParticleSystem>().Play();
				
			}
		}
	}
	/// <summary>
	/// Loads build index 5; backBtnPressed loads index 3. Nothing in this class calls either
	/// method.
	/// </summary>
	void nextBtnPressed()
	{
		Application.LoadLevel(5);
	}
	void backBtnPressed()
	{
		Application.LoadLevel(3);
	}
}
