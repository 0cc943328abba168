/*
 * Watches for the dragged tool to reach its target area. On the first overlap it removes Drag,
 * snaps the tool to pos and sends MessageName to objScript.
 */
using UnityEngine;

public class UltrasoundTool : MonoBehaviour
{
	public GameObject tool;
	public GameObject toolCollider;
	
	public GameObject EffectedAreaCollider;
	
	public GameObject btn;
	
	public Vector2 pos;

	public GameObject objScript;

	public string MessageName;
	
	private bool isCollided;
	
	
	// Use this for initialization
	void Start () {
		isCollided = false;
		tool.GetComponent<Renderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// isCollided latches, so this runs once per component.
		if(!isCollided){
			if(toolCollider.GetComponent<Collider>().bounds.Intersects(EffectedAreaCollider.GetComponent<Collider>().bounds))
			{
				
				isCollided = true;
				Destroy(tool.GetComponent<Drag>());
				tool.transform.position = new Vector2(pos.x,pos.y);

				if( objScript) {
					objScript.SendMessage(MessageName);
				}
				
			}
		}
	}
}
