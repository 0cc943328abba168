/*
 * Lets the player drag an object freely with the mouse; ItemSelection attaches it to the stickers
 * it creates. Unlike Drag2d it never snaps back, so the object stays where it is dropped. Press
 * and drag raise their matching events.
 */
using System;

using UnityEngine;

[RequireComponent(typeof (BoxCollider))]
public class DragOnlyMove : MonoBehaviour
{

	// Event handling members
	public event Action ActionDownEvent;
	public event Action ActionMoveEvent;
	public event Action ActionUpEvent;
	
	private Vector3 initialPos;
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	private Vector2 currentPos;


	int i =13;

	float alphaValue = 1f;
	// END Events
	
	void OnMouseDown()
	{
		Debug.Log("in finaaaaaaal scene");
		initialPos.x = this.transform.position.x;
		initialPos.y = this.transform.position.y;
		
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		
		if (ActionDownEvent != null)
		{
			ActionDownEvent();
		}
	}
	
	void OnMouseDrag()
	{
		Debug.Log("Mouse Dragged");
		Vector3 currentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		// Adding the offset taken at the press keeps the grabbed point under the cursor.
		Vector3 mouseNewPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		
		transform.position = mouseNewPosition;
		
		if (ActionMoveEvent != null)
		{
			ActionMoveEvent();
		}
		
	}
	
	void OnMouseUp()
	{
			
	}	


	

	
}
