/*
 * Drags a tool with the mouse and returns it to its start on release, while running a scrub step.
 * Dragging scrubLeft or scrubRight fades that source out and its hand scrub in. Rubbing
 * ScrubRemover over the hands fades both scrubs away, then plays the finishing effects and enables
 * a rocking nextBtn. Press, drag and release each raise their event after their own work. The
 * press stores the start position, last position and sorting order in statics that the release
 * reads back.
 */
using System;
using System.Collections;

using UnityEngine;

[RequireComponent(typeof (BoxCollider))]
public class Drag2d : MonoBehaviour
{

	public static Vector2 setPosOnUP;
	public static Vector2 startingPos;
	public Vector2 dummLensPos;

	
	// Event handling members
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	//	
	bool isCompleted = false;
	// END Events

	float updatedValue = 1f;
	/// <summary>
	/// updatedValue and updatedValue1 count down from 1 and updatedValue2 counts up from 0, per
	/// instance and per qualifying drag frame rather than by time.
	/// </summary>
	float updatedValue1 = 1f;
	float updatedValue2 = 0;

	public static int z;

	int counter;

	private bool once;	

	private Vector3 screenPoint;
	private Vector3 offset;

	public static float lastAngle;

	void OnMouseDown()
	{
			// The offset keeps the grabbed point under the cursor during the drag instead of
			// snapping the object's centre to it.
			offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
            Cursor.visible = false;
			
			// For remembering screen point
			setPosOnUP = gameObject.transform.position;
			startingPos = this.gameObject.transform.position;
            
			// Static, so it holds whichever Drag2d was pressed last; OnMouseUp restores it.
			z = gameObject.transform.GetComponent<Renderer>().sortingOrder;
			
			if (ActionDownEvent != null)
			{
				ActionDownEvent();
			}
			
			GameManager.Instance.touchDown = true;
		
	}
	
	void OnMouseDrag()
	{
            Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 mouseNewPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;

			// Only a changed point moves the object. An x change takes this branch, so all the
			// fading below runs only on frames where x is unchanged and y moved.
			if(mouseNewPosition.x < setPosOnUP.x || mouseNewPosition.x > setPosOnUP.x){
				
				setPosOnUP = mouseNewPosition;
                
                transform.position = mouseNewPosition;
				
			}else if(mouseNewPosition.y  > setPosOnUP.y || mouseNewPosition.y  < setPosOnUP.y){
				
				setPosOnUP = mouseNewPosition;

                transform.position = mouseNewPosition;
				
                if (this.gameObject == GameObject.Find("scrubLeft")){
					// Each such frame lowers the source alpha by 0.015 and raises the hand scrub
					// alpha by 0.03. After 34 frames updatedValue2 is 1.02, so the scrub counts as
					// shown and the source, its alpha then at 0.49, is hidden.
					GameObject.Find("scrubLeft").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,updatedValue);
					updatedValue = updatedValue - 0.015f;
					
					GameObject.Find("leftHandScrub").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,updatedValue2);
					updatedValue2 = updatedValue2 + 0.03f;

					
					if(updatedValue2 >= 1){
						GameManager.Instance.isLeftScrubShown = true;
						GameObject.Find("scrubLeft").GetComponent<Renderer>().enabled = false;
					}    
				}
                
				if (this.gameObject == GameObject.Find("scrubRight")){
					GameObject.Find("scrubRight").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,updatedValue);
					updatedValue = updatedValue - 0.015f;
					
					GameObject.Find("rightHandScrub").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,updatedValue2);
					updatedValue2 = updatedValue2 + 0.03f;
					
					if(updatedValue2 >= 1){
						GameManager.Instance.isRightScrubShown = true;
						GameObject.Find("scrubRight").GetComponent<Renderer>().enabled = false;
					}
				}
				
				if(this.gameObject == GameObject.Find("ScrubRemover")){
					
				    // Each overlapping frame fades that hand's scrub by 0.03, the left through
				    // updatedValue and the right through updatedValue1, and starts DUSTER if it is
				    // silent.
				    if(this.gameObject.GetComponent<Collider>().bounds.Intersects(GameObject.Find("leftHandScrub").GetComponent<Collider>().bounds)){
						
						GameObject.Find("leftHandScrub").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,updatedValue);
						updatedValue = updatedValue - 0.03f;
						
						if(!GameObject.Find("DUSTER").GetComponent<AudioSource>().isPlaying){
							GameObject.Find("DUSTER").GetComponent<AudioSource>().Play();
						}
					}
										
					if(this.gameObject.GetComponent<Collider>().bounds.Intersects(GameObject.Find("rightHandScrub").GetComponent<Collider>().bounds)){
						
						GameObject.Find("rightHandScrub").GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,updatedValue1);
						updatedValue1 = updatedValue1 - 0.03f;

						if(!GameObject.Find("DUSTER").GetComponent<AudioSource>().isPlaying){
							GameObject.Find("DUSTER").GetComponent<AudioSource>().Play();
						}
					}

					
						// Each hand needs 34 overlapping frames (1 - 34 × 0.03 = -0.02);
						// isCompleted stops the finish from repeating.
						if(!isCompleted && updatedValue<=0 && updatedValue1<=0 ){
							
							isCompleted = true;

							GameObject.Find("completionPS").GetComponent<ParticleSystem>().Play();
							GameObject.Find("completionPS").GetComponent<Renderer>().sortingOrder = 30;

							GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
							GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = 20;

							GameObject.Find("SPARKLE (7)").GetComponent<AudioSource>().Play();
							GameObject.Find("completion_sound").GetComponent<AudioSource>().Play();

							GameObject.Find("nextBtn").GetComponent<Renderer>().enabled = true;
							GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = true;

							GameObject.Find("nextBtn").AddComponent<ButtonEffect>();
							
						}
				}

			} 
			else{
				Debug.Log("Tool not Moving");
			}
			
				
			// Raised on every drag frame, whether the object moved or not.
			if (ActionMoveEvent != null)
			{
				ActionMoveEvent();
			}
			
		

	}
	
	void OnMouseUp()
	{
		counter = 0;
		GameManager.Instance.touchDown = false;

		gameObject.transform.GetComponent<Renderer>().sortingOrder = z;


		once = false;

		// The tool goes back to where it was pressed, not where it was dropped.
		gameObject.transform.position = startingPos;
        if (GameObject.Find("DUSTER").GetComponent<AudioSource>().isPlaying)
        {
            GameObject.Find("DUSTER").GetComponent<AudioSource>().Stop();
        }
        Cursor.visible = true;
		if (ActionUpEvent != null)
		{
			ActionUpEvent();
		}
		
	}
		
    IEnumerator onAct(){
		yield  return new WaitForSeconds(1.5f);
		
		if(GameObject.Find("indC2").tag == "1"){
			Debug.Log("ayaayayaay");
			
			GameObject.Find("indC2").tag = "100";
		}

	}	

}
