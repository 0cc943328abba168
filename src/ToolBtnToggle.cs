using System.Timers;
using UnityEngine;

/// <summary>
/// Shows the button for a tool and hides the tool sprite itself at start.
/// </summary>
public class ToolBtnToggle : MonoBehaviour {

	GameObject tool;
	GameObject toolBtn;
	
	/// <summary>
	/// The button is the object named after the tool with BtnObject in place of Tool, as
	/// shinerBtnObject is shinerTool's.
	/// </summary>
	void Start () {
		tool=this.gameObject;
		toolBtn= GameObject.Find(tool.name.Replace("Tool", "BtnObject"));

		if(this.gameObject == GameObject.Find("DustRemoverTool"))
		{
			tool=GameObject.Find("DustRemoverTool");
			toolBtn= GameObject.Find("DustRemoverBtnObject");
		}

		if(this.gameObject == GameObject.Find("shinerTool"))
		{
			tool=GameObject.Find("shinerTool");
			toolBtn= GameObject.Find("shinerBtnObject");
		}

		toolBtn.GetComponent<tk2dSprite>().GetComponent<Renderer>().enabled=true;
		tool.GetComponent<tk2dSprite>().GetComponent<Renderer>().enabled=false;
	}

	void Update () {

	}
}
