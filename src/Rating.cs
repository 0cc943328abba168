/*
 * Drives a rate-us dialog: Start finds the dialog and starts a looping scale pulse on the Rate
 * object, and each button handler slides this object to x -8 over half a second before opening an
 * email draft or a store page. rateUs also records in PlayerPrefs that the dialog was answered and
 * when; destroyDialog removes the dialog by name.
 */
using System;
using System.Timers;
using UnityEngine;

public class Rating : MonoBehaviour {

	GameObject rateUsDialog;
	void Start () {
		rateUsDialog = GameObject.Find("RatingDialog");
		iTween.ScaleTo(GameObject.Find("Rate"),iTween.Hash("x",0.98,"loopType",iTween.LoopType.pingPong,"speed", 0.1f,"easeType", iTween.EaseType.linear));
	}
	
	void Update () {
	
	}

	public void SendEmail ()
	{
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-8f,gameObject.transform.position.y,0f),"easeType", iTween.EaseType.linear,"time",0.5f,"oncompletetarget",transform.gameObject));
		string email = "feedback@nailapp.example";
		string subject = MyEscapeURL("Feeback: Princess Nail Art Salon | v1.1.4 | Android");
		string body = MyEscapeURL("");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void rateUs(){
		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(-8f,gameObject.transform.position.y,0f),"easeType", iTween.EaseType.linear,"time",0.5f,"oncompletetarget",transform.gameObject));
		PlayerPrefsX.SetBool("RatingDialogs", true);
		// DateTime.ToString uses the current culture's format, so whatever reads this value must
		// parse it with the same culture.
		PlayerPrefs.SetString("RatingDate",DateTime.Now.ToString());
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.zalvozo.princessnailart.dressup");
	}

	public void destroyDialog(){
		Destroy(GameObject.Find("RatingDialog"));
	}
}
