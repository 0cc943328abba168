/*
 * Runs the shampoo step: the bottle moves over the water, drops play and foam fades in over about
 * two seconds before a finger hint appears. shampooBtnPressed2 starts an iTween move whose
 * completion calls dropStart, which starts the sprite animations and the showShampooFoam
 * coroutine. That coroutine raises alphaValue step by step and ends the step by setting
 * GameManager.Instance.isShampooUsed. Update runs each frame to keep the drop sound playing and to
 * start the drop particles once.
 */
using UnityEngine;
using System.Collections;

public class Screen1 : MonoBehaviour {

    /// <summary>
    /// Guards Update so the drop particles start only once, on the first frame the bottle Animator
    /// is past 99% of its current state.
    /// </summary>
    private bool isDropsStarted;
    /// <summary>
    /// Foam alpha, from 0 in Start up to at least 1 in steps of 0.05.
    /// </summary>
    private float alphaValue;

	// Use this for initialization
	void Start () {

        GameObject.Find("Foam").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);

        GameObject.Find("ShampooBtn").GetComponent<Animator>().enabled = false;
        GameObject.Find("shampooDrops").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = -20;
        GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
        isDropsStarted = false;
        alphaValue = 0;

        GameObject.Find("nextBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("shampooInWater").GetComponent<Renderer>().enabled = false;

        // Both hint dialogs hide after four seconds; the same coroutine hides them again two
        // seconds after the foam is full.
        StartCoroutine(hideDialog(4));

        if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED"))
        {
            ConsoliAds.Instance.ShowAd(1);
        }

    }

    private IEnumerator hideDialog(float wait)
    {
        yield return new WaitForSeconds(wait);

        GameObject.Find("TapShampooDialog").GetComponent<Renderer>().enabled = false;
        GameObject.Find("moveFingerdialog").GetComponent<Renderer>().enabled = false;
    }

	// Update is called once per frame
	void Update () {

        if (GameObject.Find("shampooInWater").GetComponent<tk2dSpriteAnimator>().Playing)
        {
            // Restarting the clip only when it has stopped keeps a single copy playing for as long
            // as the water animation runs.
            if (!GameObject.Find("drop").GetComponent<AudioSource>().isPlaying)
            {
                GameObject.Find("drop").GetComponent<AudioSource>().Play();
            }
        }
        if (!isDropsStarted)
        {
            if (GameObject.Find("ShampooBtn").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 0.99f)
            {
                isDropsStarted = true;
                GameObject.Find("shampooDrops").GetComponent<ParticleSystem>().Play();
                GameObject.Find("shampooDrops").GetComponent<Renderer>().sortingOrder = 20;

            }
        }
       
	}

    private void shampooBtnPressed2()
    {
        // ButtonEffect is removed and the bottle's tweens are stopped so no other motion competes
        // with the move below.
        Destroy(GameObject.Find("ShampooBtn").GetComponent<ButtonEffect>());
        iTween.Stop(GameObject.Find("ShampooBtn"));
        GameObject.Find("ShampooBtn").GetComponent<tk2dSprite>().SetSprite("shampoo_bottle_03");
        iTween.MoveTo(GameObject.Find("ShampooBtn"), iTween.Hash("x", 1.031758, "y", 1.026869, "easeType", iTween.EaseType.linear, "time", 1f, "oncomplete", "dropStart", "oncompletetarget", gameObject));
    }

    private void dropStart()
    {
        GameObject.Find("ShampooBtn").GetComponent<tk2dSpriteAnimator>().Play();
        GameObject.Find("shampooInWater").GetComponent<Renderer>().enabled = true;
        GameObject.Find("shampooInWater").GetComponent<tk2dSpriteAnimator>().Play();
        StartCoroutine(showShampooFoam());
    }

    private void animationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
    }

    private IEnumerator showShampooFoam()
    {
        // Each run waits 0.1 s, adds 0.05 and starts a fresh run of itself until alpha reaches 1:
        // about 20 runs, roughly two seconds.
        yield return new WaitForSeconds(0.1f);

        alphaValue += 0.05f;
        GameObject.Find("Foam").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, alphaValue);

        if (alphaValue < 1)
        {
            StartCoroutine(showShampooFoam());
        }
        else
        {
            // Once the foam is full, the drops stop, the bottle hides and the finger hint slides
            // in to x 0, to be hidden two seconds later.
            GameObject.Find("shampooDrops").GetComponent<ParticleSystem>().Stop();
            GameObject.Find("ShampooBtn").GetComponent<Renderer>().enabled = false;
            GameManager.Instance.isShampooUsed = true;
            GameObject.Find("moveFingerdialog").GetComponent<Renderer>().enabled = true;

            iTween.MoveTo(GameObject.Find("moveFingerdialog"), iTween.Hash("x", 0, "easeType", iTween.EaseType.easeInOutBack, "time", 0.5f, "oncomplete", string.Empty, "oncompletetarget", gameObject));
            StartCoroutine(hideDialog(2));
        }
    }

    private void backBtnPressed()
    {
        Debug.Log("Back btn pressed");
        Application.LoadLevel(1);
    }

    private void nextBtnPressed()
    {
        Debug.Log("Next btn pressed");
        Application.LoadLevel(3);
    }
}
