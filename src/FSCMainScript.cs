/*
 * Holds scene helpers: a lazily created singleton, a coroutine that slides FinalSceneObject in and
 * out, moving the buttons group on or off screen, and stamping depth masks where food is eaten.
 */
using UnityEngine;
using System;
using System.Collections;

public class FSCMainScript : MonoBehaviour
{
	private static FSCMainScript instance = null;
    private GameObject BtnHome;
    private GameObject BtnReplay;
    private GameObject BtnCapture;
    private GameObject BtnFacebook;
    private GameObject toolbox;
    public GameObject btn;
    bool once;
    public String ApiQuery = "";
    private Vector3 screenPoint;
	private Vector3 offset;

    public static FSCMainScript Instance
    {
        get
        {
            // The static field is set only here, so the first call creates a new GameObject
            // carrying this component rather than finding one in the scene.
            if (instance == null)
            {
                instance = new GameObject("FSCMainScript").AddComponent<FSCMainScript>();
            }
            return instance;
        }
    }
     void Start () {
		toolbox = GameObject.Find ("buttons");
	}
    //Hide Each Character After 5 Seconds
    IEnumerator onBtn()
    {
        btn.SetActive(false);
		// In FridgeScene the object slides to x 0.9 and later to 2.423413; elsewhere it slides to
		// -1.39 and back to 0. btn stays inactive for the 5-second show plus the 0.5-second return
		// tween.
		if (Application.loadedLevelName.Contains ("FridgeScene")) {
			iTween.MoveTo (GameObject.Find ("FinalSceneObject"), iTween.Hash ("x", 0.900f, "time", 0.5f)); 
		} else {
			iTween.MoveTo (GameObject.Find ("FinalSceneObject"), iTween.Hash ("x", -1.39f, "time", 0.5f));
		}
        yield return new WaitForSeconds(5);

				if (Application.loadedLevelName.Contains ("FridgeScene")) {
					iTween.MoveTo (GameObject.Find ("FinalSceneObject"), iTween.Hash ("x", 2.423413f, "time", 0.5f));
				} else {
					iTween.MoveTo (GameObject.Find ("FinalSceneObject"), iTween.Hash ("x", 0f, "time", 0.5f));
				}
        yield return new WaitForSeconds(0.5f);
        btn.SetActive(true);
    }
	
    void Update()
    {

    }


    public void CaptureButtonUp() 
    {
        GameObject.Find("newBtnSound").GetComponent<AudioSource>().Play();
        Debug.Log("hello");
    }

    public void disableButtons()
    {
        GameObject.Find("buttons").transform.position = new Vector2(5f, 0f);
    }

    public void enableButtons()
    {
        GameObject.Find("buttons").transform.position = new Vector2(0f, 0f);
    }


	public	void AddMask(float x,float y)
	{
		// Masks are placed only strictly inside this rectangle.
		if (x > -1.549063 && x < 1.986897 && y < 3.704161 && y > -2.551768) {
						Debug.Log ("eating");
						Instantiate (GameObject.Find ("DepthMask"), new Vector3 (x, y, 0), Quaternion.identity);
						// The sound is not restarted while playing, so rapid calls don't cut it
						// off.
						if (!GameObject.Find ("EatSound").GetComponent <AudioSource> ().isPlaying) {
			GameObject.Find ("EatSound").GetComponent <AudioSource> ().Play ();
						}
				} 
	}
    void eventHandler(int i)
    {
        // Only level 1 destroys bgSound before loading.
        if (i.Equals(1))
            Destroy(GameObject.Find("bgSound"));
        Application.LoadLevel(i);

    }
}
