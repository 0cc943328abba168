/*
 * Handles the two taps of nail painting: a tap on a polish thumbnail picks a color, and a tap on a
 * nail applies it. colorSelected stores the chosen color in GameManager.Instance as rValue, gValue
 * and bValue, then closes the picker and enables the five nail buttons. changeNailColor reads
 * those same three values onto its object's sprite and saves them per nail. Each method finds out
 * which object it runs on by comparing gameObject with objects looked up by name, so the script
 * can be placed on either kind of object.
 */
using UnityEngine;

public class NailPolishColorSelection : MonoBehaviour {

    /// <summary>
    /// Index 1 to 12 of the thumbnail this object matched; it is 0 until a match is found, and 0
    /// matches no case in the switch.
    /// </summary>
    private int currentColor;

	// Use this for initialization
	void Start () {

        currentColor = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void colorSelected()
    {
        // GameObject.Find only returns active objects, so a hidden thumbnail never matches; if
        // nothing matches, currentColor keeps its previous value.
        for (int i = 1; i <= 12; i++)
        {
            if (gameObject == GameObject.Find("NailPolishThumb_" + i))
            {
                currentColor = i;
            }
        }

        Debug.Log("Current color :" + currentColor);

        // Colors are stored as 0 to 1 fractions of 255; case 4, for example, gives 249/255 ≈
        // 0.976, 164/255 ≈ 0.643 and 34/255 ≈ 0.133.
        switch (currentColor)
        {
            case 1:
                GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                GameManager.Instance.rValue = 252f / 255f;
                GameManager.Instance.gValue = 255f / 255f;
                GameManager.Instance.bValue = 0f;
                break;
            case 2:
                GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                GameManager.Instance.rValue = 255f;
                GameManager.Instance.gValue = 0f;
                GameManager.Instance.bValue = 0f;
                break;
            case 3:
                GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                GameManager.Instance.rValue = 255f;
                GameManager.Instance.gValue = 0f;
                GameManager.Instance.bValue = 255f;
                break;
            case 4:
                Debug.Log("Case 4");


                GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                GameManager.Instance.rValue = 249f / 255f;
                GameManager.Instance.gValue = 164f / 255f;
                GameManager.Instance.bValue = 34f/255f;


                break;
            case 5:
                GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                GameManager.Instance.rValue = 0f;
                GameManager.Instance.gValue = 255f;
                GameManager.Instance.bValue = 255f;
                break;
            case 6:
                GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                GameManager.Instance.rValue = 215f / 255f;
                GameManager.Instance.gValue = 223f / 255f;
                GameManager.Instance.bValue = 35f / 255f;
                break;
            case 7:
                GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                GameManager.Instance.rValue = 250f / 255f;
                GameManager.Instance.gValue = 196f / 255f;
                GameManager.Instance.bValue = 191f / 255f;
                break;
            case 8:
                GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                GameManager.Instance.rValue = 0f;
                GameManager.Instance.gValue = 0f;
                GameManager.Instance.bValue = 128f / 255f;
                break;
            case 9:
                GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                GameManager.Instance.rValue = 122f / 255f;
                GameManager.Instance.gValue = 30f / 255f;
                GameManager.Instance.bValue = 127f / 255f;
                break;
           
            // locked ones

            case 10://ORANGE
                // While the NAILPOLISHES_LOCKED flag reads true, a tap on thumbnails 10 to 12 sets
                // sceneNum to 5 and loads scene 9 instead of choosing a color, leaving the stored
                // color as it was.
                if (PlayerPrefsX.GetBool("NAILPOLISHES_LOCKED"))
                {
                    GameManager.Instance.sceneNum = 5;
                    Application.LoadLevel(9);
                }
                else
                {
                    GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                    GameManager.Instance.rValue = 241f / 255f;
                    GameManager.Instance.gValue = 107f / 255f;
                    GameManager.Instance.bValue = 75f / 255f;
                }
                break;
            case 11://RED
                if (PlayerPrefsX.GetBool("NAILPOLISHES_LOCKED"))
                {
                    GameManager.Instance.sceneNum = 5;
                    Application.LoadLevel(9);
                }
                else
                {
                    GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                    GameManager.Instance.rValue = 179f / 255f;
                    GameManager.Instance.gValue = 25f / 255f;
                    GameManager.Instance.bValue = 32f / 255f;
                }
                break;
            case 12://BROWN
                if (PlayerPrefsX.GetBool("NAILPOLISHES_LOCKED"))
                {
                    GameManager.Instance.sceneNum = 5;
                    Application.LoadLevel(9);
                }
                else
                {
                    GameObject.Find("POP UP").GetComponent<AudioSource>().Play();
                    GameManager.Instance.rValue = 215f / 255f;
                    GameManager.Instance.gValue = 70f / 255f;
                    GameManager.Instance.bValue = 32f / 255f;
                }
                break;
        }

        // The closing steps below run for every case, including a locked tap that has just asked
        // for scene 9 and a tap that matched no thumbnail.
        for (int i = 1; i <= 3; i++)
        {
            GameObject.Find("lock" + i).GetComponent<Renderer>().enabled = false;
        }

        GameObject.Find("NailPolishDialog").GetComponent<Renderer>().enabled = false;
        GameObject.Find("closeBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("closeBtn").GetComponent<Renderer>().enabled = false;

        for (int i = 1; i <= 12; i++)
        {
            GameObject.Find("NailPolishThumb_" + i).GetComponent<Renderer>().enabled = false;
            GameObject.Find("NailPolishThumb_" + i).GetComponent<tk2dButton>().enabled = false;
        }

        // The nail buttons become active only here, after the picker has closed.
        for (int i = 1; i <= 5; i++)
        {
            GameObject.Find("Nail" + i).GetComponent<tk2dButton>().enabled = true;
        }


    }
    private void changeNailColor()
    {
        Debug.Log("RGB Value :" + GameManager.Instance.rValue + " " + GameManager.Instance.gValue + " " + GameManager.Instance.bValue);
        // The sprite is tinted before any name check, so the color lands on whatever object runs
        // this, with alpha 1 from the three-argument Color constructor; only Nail1 to Nail5 also
        // record it.
        gameObject.GetComponent<tk2dSprite>().color = new Color(GameManager.Instance.rValue, GameManager.Instance.gValue, GameManager.Instance.bValue);

        if (gameObject == GameObject.Find("Nail1"))
        {
            GameObject.Find("POP UP").GetComponent<AudioSource>().Play(); 
            // Nail1 maps to slot 0 of rgbValue and to its own polished flag; Nail2 to Nail5 follow
            // with slots 1 to 4.
            GameManager.Instance.isNail1Polished = true;

            // The three float channels are copied by value, so a later color choice does not
            // change what this nail has saved.
            GameManager.Instance.rgbValue[0].r = GameManager.Instance.rValue;
            GameManager.Instance.rgbValue[0].g = GameManager.Instance.gValue;
            GameManager.Instance.rgbValue[0].b = GameManager.Instance.bValue;
        }

        if (gameObject == GameObject.Find("Nail2"))
        {
            GameObject.Find("POP UP").GetComponent<AudioSource>().Play(); 
            GameManager.Instance.isNail2Polished = true;

            GameManager.Instance.rgbValue[1].r = GameManager.Instance.rValue;
            GameManager.Instance.rgbValue[1].g = GameManager.Instance.gValue;
            GameManager.Instance.rgbValue[1].b = GameManager.Instance.bValue;
        }

        if (gameObject == GameObject.Find("Nail3"))
        {
            GameObject.Find("POP UP").GetComponent<AudioSource>().Play(); 
            GameManager.Instance.isNail3Polished = true;

            GameManager.Instance.rgbValue[2].r = GameManager.Instance.rValue;
            GameManager.Instance.rgbValue[2].g = GameManager.Instance.gValue;
            GameManager.Instance.rgbValue[2].b = GameManager.Instance.bValue;
        }

        if (gameObject == GameObject.Find("Nail4"))
        {
            GameObject.Find("POP UP").GetComponent<AudioSource>().Play(); 
            GameManager.Instance.isNail4Polished = true;

            GameManager.Instance.rgbValue[3].r = GameManager.Instance.rValue;
            GameManager.Instance.rgbValue[3].g = GameManager.Instance.gValue;
            GameManager.Instance.rgbValue[3].b = GameManager.Instance.bValue;
        }

        if (gameObject == GameObject.Find("Nail5"))
        {
            GameObject.Find("POP UP").GetComponent<AudioSource>().Play(); 
            GameManager.Instance.isNail5Polished = true;

            GameManager.Instance.rgbValue[4].r = GameManager.Instance.rValue;
            GameManager.Instance.rgbValue[4].g = GameManager.Instance.gValue;
            GameManager.Instance.rgbValue[4].b = GameManager.Instance.bValue;
        }
    }
}
