using UnityEngine;

/// <summary>
/// Holds one nail's colour channels. NailPolishColorSelection.changeNailColor writes them, each in
/// the 0 to 1 range used by Color.
/// </summary>
public class RGBValue : MonoBehaviour {

   
    public float r;
    public float g;
    public float b;

	// Use this for initialization
	void Start () {

       
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
