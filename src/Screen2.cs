/*
 * Runs the scrub step: a tap shows two draggable scrubs and a hint, and once both hands are
 * scrubbed, a draggable scrub remover slides in with sparkles. Update polls
 * GameManager.Instance.isLeftScrubShown and isRightScrubShown, which this class never sets to
 * true, and reacts once when both are set. The back and next handlers clear both flags before
 * loading another scene.
 */
using System.Collections;
using UnityEngine;

public class Screen2 : MonoBehaviour
{
    /// <summary>
    /// Keeps the remover sequence in Update from running more than once per scene load.
    /// </summary>
    private bool isScrubRemoverShown;

    // Use this for initialization
    void Start()
    {

        isScrubRemoverShown = false;

        // The hand scrub overlays start fully transparent.
        GameObject.Find("rightHandScrub").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("leftHandScrub").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
        GameObject.Find("scrubLeft").GetComponent<Renderer>().enabled = false;
        GameObject.Find("scrubRight").GetComponent<Renderer>().enabled = false;
        GameObject.Find("nextBtn").GetComponent<Renderer>().enabled = false;
        GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("ScrubRemover").GetComponent<Renderer>().enabled = false;
        GameObject.Find("completionPS").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
        GameObject.Find("ApplyScrubDialog").GetComponent<Animator>().enabled = false;


        if (PlayerPrefsX.GetBool("REMOVEADS_LOCKED"))
        {
            ConsoliAds.Instance.ShowAd(2);
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (!isScrubRemoverShown)
        {
            if (GameManager.Instance.isLeftScrubShown && GameManager.Instance.isRightScrubShown)
            {
                // Both flags are cleared straight away, and isScrubRemoverShown blocks a rerun
                // even if they are set again.
                GameManager.Instance.isLeftScrubShown = false;
                GameManager.Instance.isRightScrubShown = false;

                GameObject.Find("ScrubRemover").GetComponent<Renderer>().enabled = true;
                // The Animator runs only while the remover slides to x -1.02; the tween's
                // completion calls stopRotating to turn it off.
                GameObject.Find("ScrubRemover").GetComponent<Animator>().enabled = true;
                iTween.MoveTo(GameObject.Find("ScrubRemover"), iTween.Hash("x", -1.02, "easeType", iTween.EaseType.easeInOutBack, "time", 1f, "oncomplete", "stopRotating", "oncompletetarget", gameObject));
                GameObject.Find("ScrubRemover").AddComponent<Drag2d>();
                isScrubRemoverShown = true;

                GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
                GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = 20;
                GameObject.Find("SPARKLE (7)").GetComponent<AudioSource>().Play();

                // The sparkles play for four seconds, after which stopParticles stops the emitter.
                StartCoroutine(stopParticles());
                
            }
        }
    }

    private IEnumerator stopParticles()
    {
        yield return new WaitForSeconds(4);

        GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
    }

    private void stopRotating()
    {
        GameObject.Find("ScrubRemover").GetComponent<Animator>().enabled = false;
    }

    private void scrubBtnPressed()
    {
        GameObject.Find("scrubLeft").GetComponent<Renderer>().enabled = true;
        GameObject.Find("scrubRight").GetComponent<Renderer>().enabled = true;

        // Drag2d is added only at the tap, so the scrubs cannot be dragged before they are shown.
        GameObject.Find("scrubLeft").AddComponent<Drag2d>();
        GameObject.Find("scrubRight").AddComponent<Drag2d>();

        GameObject.Find("ApplyScrubDialog").GetComponent<Animator>().enabled = true;
        GameObject.Find("click").GetComponent<AudioSource>().Play();

        // The hint animates for three seconds, then hides with a pop sound.
        StartCoroutine(hideDialog());
    }

    private IEnumerator hideDialog()
    {
        yield return new WaitForSeconds(3);

        GameObject.Find("POP UP - 01").GetComponent<AudioSource>().Play();
        GameObject.Find("ApplyScrubDialog").GetComponent<Renderer>().enabled = false;
    }

    private void backBtnPressed()
    {
        // Clearing both flags before leaving keeps them from carrying into a later visit, where
        // Update would otherwise find them already set.
        GameManager.Instance.isLeftScrubShown = false;
        GameManager.Instance.isRightScrubShown = false;

        Application.LoadLevel(2);
    }

    private void nextBtnPressed()
    {
        GameManager.Instance.isLeftScrubShown = false;
        GameManager.Instance.isRightScrubShown = false;
        Application.LoadLevel(4);
    }
}
