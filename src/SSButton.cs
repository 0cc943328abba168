/*
 * Raises TouchDown_Click_Event when the primary mouse button or a touch is released inside the
 * screen rectangle of this object's tk2dSprite. Update flips the pointer's Y so it matches the
 * rectangle's top-left origin, and the release alone is tested, so a press that began outside
 * still fires when it ends inside.
 */
using UnityEngine;

public class SSButton : MonoBehaviour 
{
	private tk2dSprite sprite;
	public Sprite texture1;
	public Sprite texture2;

	private GameObject obj;
	private MeshRenderer render;
	private iTween.EaseType easeType;
	private float speed = 10f;
	
	public event System.Action TouchDown_Click_Event;
	
	void Start () 
	{
		Debug.Log("Second");
		sprite = GetComponent<tk2dSprite>();
	}
	
	void Update () 
	{
		Vector2 touchPos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		
		if(Input.GetMouseButtonDown(0))
		{
			if(createRect().Contains(touchPos))
			{
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(createRect().Contains(touchPos))
			{
				if(TouchDown_Click_Event != null)
				{
					TouchDown_Click_Event();
				}
			}
		}
	}
	
	/// <summary>
	/// Centres a rectangle on the sprite's screen position: world bounds are scaled by 100 and
	/// passed through Utils.getX and Utils.getY, then half the width and height is taken off the
	/// centre, with Y flipped by Screen.height to match touchPos.
	/// </summary>
	Rect createRect()
	{
		return new Rect(Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(sprite.GetBounds().size.x * 100) / 2, Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(sprite.GetBounds().size.y * 100) / 2 , Utils.getX(sprite.GetBounds().size.x * 100), Utils.getY(sprite.GetBounds().size.y * 100));
	}
}
