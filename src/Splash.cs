using UnityEngine;

public class Splash : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        // The bar stays hidden for the first second. Level 1 loads when its animation clip
        // completes.
        GameObject.Find("LoadingBar").GetComponent<Renderer>().enabled = false;
		StartCoroutine(playScene ());

	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private System.Collections.IEnumerator playScene()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("LoadingBar").GetComponent<Renderer>().enabled = true;
        GameObject.Find("LoadingBar").GetComponent<tk2dSpriteAnimator>().Play();
        // Assignment replaces any earlier completion handler instead of adding one.
        GameObject.Find("LoadingBar").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = animationCompleted;
    }

    private void animationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        Application.LoadLevel(1);
    }
}
