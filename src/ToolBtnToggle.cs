using System.Timers;
using UnityEngine;

/// <summary>
/// Shows the button for a tool and hides the tool sprite itself at start.
/// </summary>
public class ToolBtnToggle : MonoBehaviour {

	GameObject tool;
	GameObject toolBtn;
	
	/// <summary>
	/// Only these two objects set tool and toolBtn; attached anywhere else, the lines below act on
	/// null fields.
	/// </summary>
	void Start () {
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
