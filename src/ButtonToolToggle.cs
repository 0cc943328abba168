using UnityEngine;

/// <summary>
/// Shows the real tool and hides its button sprite, the object named after the tool with BtnObject
/// in place of Tool, as DustRemoverBtnObject is DustRemoverTool's.
/// </summary>
public class ButtonToolToggle : MonoBehaviour {

	GameObject tool;
	GameObject toolBtn;

	
	// Use this for initialization
	void Start () {

		tool = this.gameObject;
		toolBtn = GameObject.Find(tool.name.Replace("Tool", "BtnObject"));

		if(this.gameObject == GameObject.Find("DustRemoverTool")){
			tool = GameObject.Find("DustRemoverTool");
			toolBtn = GameObject.Find("DustRemoverBtnObject");
		}

		if(this.gameObject == GameObject.Find("shinerTool")){
			tool = GameObject.Find("shinerTool");
			toolBtn = GameObject.Find("shinerBtnObject");
		}

		toolBtn.GetComponent<tk2dSprite>().GetComponent<Renderer>().enabled = false;
		tool.GetComponent<tk2dSprite>().GetComponent<Renderer>().enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
