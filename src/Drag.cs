/*
 * Makes the object follow the mouse while held and glide back to where it was picked up on
 * release, raising ActionDownEvent, ActionMoveEvent and ActionUpEvent on press, on each drag frame
 * and on release. OnMouseDown records the start position and a grab offset. OnMouseDrag uses that
 * offset and OnMouseUp uses the start position. Press and release compare this object with scene
 * objects found by name to pick extra work, such as raising sorting order, adding toggle
 * components or setting GameManager flags.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects with a collider.
/// </summary>
[RequireComponent (typeof(BoxCollider))]
public class Drag : MonoBehaviour {

	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	/// <summary>
	/// Only x and y are filled in on press, and OnMouseUp tweens only those two back.
	/// </summary>
	Vector3 initialPos;
	private Vector3 screenPoint; 
	private Vector3 offset; 
	private Vector2 currentPos; 
	/// <summary>
	/// Foam opacity is lowered by 0.003 on each drag frame in which the remover overlaps the foam,
	/// and it is never reset, so fading carries over between drags. Starting from 1, it takes about
	/// 334 overlapping frames to reach zero.
	/// </summary>
	private float alphaValue=1;

	int i=13;

	void OnMouseDown()
	{	

		Debug.Log("in finaaaaaaal scene");
		initialPos.x =transform.position.x;
		initialPos.y =  transform.position.y;
		// Keeping the gap between the object and the cursor's world point moves the object by as
		// much as the cursor moves, instead of snapping its pivot under the cursor.
		offset = gameObject.transform.position - 
			Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

		if(ActionDownEvent!=null)
		{
			ActionDownEvent();
		}
		
		// GameObject.Find returns one active object of that name, so a branch runs only when this
		// object is that one. Each matched tool is lifted to sorting order 20 to draw above the
		// scene while held.
		if (this.gameObject == GameObject.Find("bpCheckerTool")) {
			GameObject.Find("bpCheckerTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find("bpCheckerTool").AddComponent<ButtonToolToggle>();
		}
		if (this.gameObject == GameObject.Find ("ultrasoundTool")) {
			GameObject.Find ("ultrasoundTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("ultrasoundTool").AddComponent<ButtonToolToggle>();
		}
		if (this.gameObject == GameObject.Find ("StethoTool")) {
			GameObject.Find ("StethoTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("StethoTool").AddComponent<ButtonToolToggle>();
		}
		if (this.gameObject == GameObject.Find ("thermometerTool")) {
			GameObject.Find ("thermometerTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("thermometerTool").AddComponent<ButtonToolToggle>();
		}
		if (this.gameObject == GameObject.Find ("SyrupInSpoon")) {
			GameObject.Find ("SyrupInSpoon").GetComponent<Renderer> ().sortingOrder = 20;
		}
		if (this.gameObject == GameObject.Find ("RashRamoverTool")) {
			GameObject.Find ("RashRamoverTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("RashRamoverTool").AddComponent<ButtonToolToggle> ();
		}
		if (this.gameObject == GameObject.Find ("lotionTool")) {
			
			GameObject.Find ("lotionTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("lotionTool").AddComponent<ButtonToolToggle> ();
		}
		if (this.gameObject == GameObject.Find ("PowderTool")) {

			GameObject.Find ("PowderTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("PowderTool").AddComponent<ButtonToolToggle> ();
		}
		// The cleaning tools also set isToolPicked; nothing in this class clears it.
		if (this.gameObject == GameObject.Find ("VaccuumCleanerTool")) {
			GameManager.Instance.isToolPicked = true;
			GameObject.Find ("VaccuumCleanerTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("VaccuumCleanerTool").AddComponent<ButtonToolToggle> ();
		}
		if (this.gameObject == GameObject.Find ("WallCleanerTool")) {
			GameManager.Instance.isToolPicked = true;
			GameObject.Find ("WallCleanerTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("WallCleanerTool").AddComponent<ButtonToolToggle> ();
		}
		if (this.gameObject == GameObject.Find ("AirFreshnerTool")) {
			GameManager.Instance.isToolPicked = true;

			GameObject.Find ("AirFreshnerTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("AirFreshnerTool").AddComponent<ButtonToolToggle> ();
			// The air freshener also starts the flower particles and draws them at order 20.
			GameObject.Find ("FlowersParticles").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("FlowersParticles").GetComponent<Renderer> ().sortingOrder = 20;


		}
		if (this.gameObject == GameObject.Find ("DustRemoverTool")) {
			GameObject.Find ("DustRemoverTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("DustRemoverTool").AddComponent<ButtonToolToggle> ();
		}
		if (this.gameObject == GameObject.Find ("shinerTool")) {
			GameObject.Find ("shinerTool").GetComponent<Renderer> ().sortingOrder = 20;
			GameObject.Find ("shinerTool").AddComponent<ButtonToolToggle> ();
		}
		
	}
	/// <summary>
	/// Switches the tk2dSprite's alpha between 1 and 0 every 0.3 seconds, three flashes over 1.5
	/// seconds, and ends invisible.
	/// </summary>
	IEnumerator indicatorBlinking( GameObject obj )
	{
		obj.GetComponent<tk2dSprite> ().color =  new Color(1, 1, 1, 1);
		yield return new WaitForSeconds(0.3f);
		obj.GetComponent<tk2dSprite> ().color =  new Color(1, 1, 1, 0);
		yield return new WaitForSeconds(0.3f);
		obj.GetComponent<tk2dSprite> ().color =  new Color(1, 1, 1, 1);
		yield return new WaitForSeconds(0.3f);
		obj.GetComponent<tk2dSprite> ().color =  new Color(1, 1, 1, 0);
		yield return new WaitForSeconds(0.3f);
		obj.GetComponent<tk2dSprite> ().color =  new Color(1, 1, 1, 1);
		yield return new WaitForSeconds(0.3f);
		obj.GetComponent<tk2dSprite> ().color =  new Color(1, 1, 1, 0);
	}
	void OnMouseDrag()
	{
		Debug.Log ("Mouse Dragged");
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z); 
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset; 
		// Foam removal needs both this object to be foamRemover and shampoo to have been used;
		// otherwise the object only moves.
		if (this.gameObject == GameObject.Find("foamRemover") && GameManager.Instance.isShampooUsed) {
			GameObject.Find ("Foam").GetComponent<tk2dSpriteAnimator> ().Play ();

			// The animation plays on every drag frame, but the fade applies only while the world
			// bounding boxes overlap.
			if((gameObject.GetComponent<Collider>().bounds.Intersects(GameObject.Find ("Foam").GetComponent<Collider>().bounds)))
			{
			alphaValue -= 0.003f;
			GameObject.Find ("Foam").GetComponent<tk2dSprite> ().color =  new Color(1, 1, 1, alphaValue);
			Debug.Log ("Alpha Value %f" + alphaValue);
			// isShampooUsed turns false here, so later drags skip this block and the next button
			// is set up once.
			if (alphaValue <= 0f) {
				Debug.Log ("Foam Removed");
				GameManager.Instance.isFoamRemoved = true;
				GameManager.Instance.isShampooUsed = false;
				GameObject.Find ("nextBtn").GetComponent<Renderer> ().enabled=true;
				GameObject.Find ("nextBtn").GetComponent<tk2dButton>().enabled=true;
				GameObject.Find ("nextBtn").AddComponent<ButtonEffect> ();
			}
			}
		}
		transform.position = curPosition ;
		if(ActionMoveEvent!=null)
		{
			ActionMoveEvent();
		}
	}
	void OnMouseUp() 
	{
		// The object named blink stays where it is dropped; any other object tweens back over one
		// second.
		if (this.gameObject != GameObject.Find("blink"))
			iTween.MoveTo (this.gameObject, iTween.Hash ("y", initialPos.y, "x", initialPos.x, "time", 1.0f, "oncomplete", "", "oncompletetarget", this.transform.gameObject));
		Cursor.visible = true;
		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
		if (this.gameObject == GameObject.Find ("foamRemover")) {
			GameObject.Find ("Foam").GetComponent<tk2dSpriteAnimator> ().Stop ();
		}
	
		
		// Only these two tools drop to sorting order 3 and get a ToolBtnToggle; other tools keep
		// order 20.
		if (this.gameObject == GameObject.Find ("DustRemoverTool")) {
			GameObject.Find ("DustRemoverTool").GetComponent<Renderer> ().sortingOrder = 3;
			GameObject.Find ("DustRemoverTool").AddComponent<ToolBtnToggle> ();
		}
		if (this.gameObject == GameObject.Find ("shinerTool")) {
			GameObject.Find ("shinerTool").GetComponent<Renderer> ().sortingOrder = 3;
			GameObject.Find ("shinerTool").AddComponent<ToolBtnToggle> ();
		}
	}

}
