/*
 * Makes its object rock without end: tilts it five degrees, then swings between plus and minus
 * five on z.
 */
using UnityEngine;

public class ButtonEffect : MonoBehaviour
{
	
	// Use this for initialization
	void Start () {
		this.gameObject.transform.Rotate(new Vector3(0,0,5));
		iTween.RotateTo(this.gameObject, iTween.Hash("z", -5f,"loopType",iTween.LoopType.pingPong, "speed",45f, "easeType", iTween.EaseType.linear));
	}
	
	void myFunc(){
		Debug.Log("My Func Called");
	}
}
