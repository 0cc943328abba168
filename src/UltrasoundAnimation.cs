/*
 * Plays a tool's examination animation and then wraps it up. Playing shows and starts animTool,
 * plus animTool2 and the ECGtray when animTool2 is set, and loops the tool's sound. Completion
 * hides them again, adds ToolBtnToggle to the tool and gives the next tool its Drag component.
 * isAnimStarted is set true on play and false on completion, and that change ends the sound loop.
 */
using UnityEngine;
using System.Collections;

public class UltrasoundAnimation : MonoBehaviour
{	

	public GameObject animTool;
	public GameObject animTool2;
	
	private UltrasoundTool obj;
	
	public GameObject tool;
	public GameObject nextToolToEnableDrag;
	
	private bool isAnimStarted = false;


	// Use this for initialization
	void Start () {
		animTool.GetComponent<Renderer>().enabled = false;

		if(animTool2){
			animTool2.GetComponent<Renderer>().enabled = false;
		}
	}
	
	void playAnimation(){
		animTool.GetComponent<Renderer>().enabled = true;
		animTool.GetComponent<tk2dSpriteAnimator>().Play();

		if(animTool2){
			GameObject.Find("ECGtray").GetComponent<Renderer>().enabled = true;
			
			animTool2.GetComponent<Renderer>().enabled = true;
			animTool2.GetComponent<tk2dSpriteAnimator>().Play();
		}

		isAnimStarted = true;
		
		StartCoroutine(playSound());

		// The callback is attached after Play; completeAnimation fires when animTool's clip
		// finishes, not animTool2's.
		animTool.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = completeAnimation;
		
		
	}

	void completeAnimation(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip){
		isAnimStarted = false;

		animTool.GetComponent<Renderer>().enabled = false;
		animTool.GetComponent<tk2dSpriteAnimator>().Stop();

		if(animTool2){
			animTool2.GetComponent<Renderer>().enabled = false;
			animTool2.GetComponent<tk2dSpriteAnimator>().Stop();

            // Only the run that has a second animation sets this flag.
            GameManager.Instance.isFirstThreetoolsUSed = true;

			GameObject.Find("ECGtray").GetComponent<Renderer>().enabled = false;
		}

		// toggle buttons
		tool.AddComponent<ToolBtnToggle>();

		
		// Applying Sound
		GameObject.Find("Positive").GetComponent<AudioSource>().Play();
		
		// Enable Drag of second tool
		if( nextToolToEnableDrag){
			nextToolToEnableDrag.AddComponent<Drag>();
			Debug.Log("Drag added to stethoscope");
		}
	}

	IEnumerator playSound(){
		yield return new WaitForSeconds(0.2f);

		Debug.Log("play sound");

		if(tool== GameObject.Find("ultrasoundTool")){
			Debug.Log("ultrasound tool play sound");
			if(!GameObject.Find("xray").GetComponent<AudioSource>().isPlaying){
				GameObject.Find("xray").GetComponent<AudioSource>().Play();
			}
		}
		if(tool== GameObject.Find("StethoTool")){
			Debug.Log("StethoTool play sound");
			if(!GameObject.Find("STETHO SCOPE").GetComponent<AudioSource>().isPlaying){
				GameObject.Find("STETHO SCOPE").GetComponent<AudioSource>().Play();
			}
		}		
		
		if(isAnimStarted){
			// Reschedules itself every 0.2 seconds while the animation runs, restarting the tool's
			// sound whenever it has stopped.
			StartCoroutine(playSound());
		}
	}
	

}
