/*
 * Applies a catalogue item the player taps. The item works out its number from its Item1 to Item12
 * name. Then, by the category in GameManager's selectedItem, it paints nail patterns or edge art,
 * spawns a draggable sticker or diamonty, or shows a glove or ring. Items 1 to 9 are always
 * allowed; higher numbers need the category's lock flag in PlayerPrefsX to be false, or the buy
 * scene loads instead. Applied choices are recorded in GameManager flags and fields.
 */
using UnityEngine;
using System.Collections;

public class ItemSelection : MonoBehaviour {
	
	int itemNum;
	string selectedItem;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void itemSelected(){

		GameObject.Find("DialogBox").transform.position = new Vector2(-6.95f,0.4421026f);

		// An object not named Item1 to Item12 leaves itemNum unchanged and applies nothing.
		for(int i=1;i<=12;i++){
			if(this.gameObject == GameObject.Find("Item"+i)){
				itemNum = i;
				applySelectedItem();
				break;
			}
		}
	}
	
	void applySelectedItem(){
		
		
		// selectedItem is matched exactly; any other value does nothing beyond the dialog move.
		if(GameManager.Instance.selectedItem=="pattern"){
			Debug.Log("pattern" + itemNum + "_nail1");
			
			// Example: item 10 with TEXTURESANDEDGEARTS_LOCKED true takes the else branch, sets
			// sceneNum 7 and loads build index 9, while items 1 to 9 pass whatever the flag.
			if(itemNum<=9 || !PlayerPrefsX.GetBool("TEXTURESANDEDGEARTS_LOCKED")){
			GameObject.Find("Positive").GetComponent<AudioSource>().Play();
			GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();
			GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = 20;
			
			StartCoroutine(stopParticles());
			
			GameManager.Instance.selectedPattern = itemNum;
			for(int i=1; i<=5; i++){
				// For item 4 this sets pattern4_nail1 on pattern1 through pattern4_nail5 on
				// pattern5, one sprite per nail, and makes each visible.
				GameObject.Find("pattern"+i).GetComponent<tk2dSprite>().SetSprite("pattern"+itemNum+"_nail"+i);
				GameObject.Find("pattern"+i).GetComponent<Renderer>().enabled = true;
			}
			
			GameManager.Instance.isPatternApplied = true;
		}else{
				// load BuyScreen
				GameManager.Instance.sceneNum = 7;
				Application.LoadLevel(9);
		}

		
		}else if(GameManager.Instance.selectedItem=="edge"){
			Debug.Log("edge" + itemNum + "_nail1");

			if(itemNum<=9 || !PlayerPrefsX.GetBool("TEXTURESANDEDGEARTS_LOCKED")){
			GameManager.Instance.selectedEdgeArt = itemNum;

			GameObject.Find("Particle System").GetComponent<ParticleSystem>().Play();	
			GameObject.Find("Particle System").GetComponent<Renderer>().sortingOrder = 20;

			GameObject.Find("Positive").GetComponent<AudioSource>().Play();
			StartCoroutine(stopParticles());
			
			for(int i =1; i<=5; i++){
				GameObject.Find("EdgeArt"+i).GetComponent<tk2dSprite>().SetSprite("edge"+itemNum+"_nail"+i);
				GameObject.Find("EdgeArt"+i).GetComponent<Renderer>().enabled = true;
			}

			GameManager.Instance.isEdgeArtApplied = true;
		}else{
				// load BuyScreen
				GameManager.Instance.sceneNum = 7;
				Application.LoadLevel(9);
		}

		}else if(GameManager.Instance.selectedItem=="sticker"){
			if(itemNum<=9 || !PlayerPrefsX.GetBool("STICKERS_LOCKED")){

				GameManager.Instance.isStickerUsed = true;

				// Each tap creates a new object, so repeats stack. It sits under this item's
				// grandparent at local origin, scale 1.7 and sorting order 9, and DragOnlyMove
				// lets the player place it.
				GameObject sticker = new GameObject("blink");
				sticker.transform.parent = this.gameObject.transform.parent.parent;
				
				tk2dSprite sprite = sticker.AddComponent<tk2dSprite>();
				sprite.Collection = Resources.Load("Screen6Data/Screen6", typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
				Debug.Log("sticker" + itemNum);
				sprite.SetSprite(sprite.Collection.GetSpriteIdByName("sticker"+itemNum));
				
				sprite.transform.localScale = new Vector3(1.7f,1.7f,0);
				
				sprite.transform.localPosition = new Vector2(0f,0f);
				
				sprite.SortingOrder = 9;
				
				sticker.AddComponent<DragOnlyMove>();
				
				// Stickers and diamonties share GameManager's stickers list.
				GameManager.Instance.stickers.Add(sticker);
				
			}else{
				// load BuyScreen
				GameManager.Instance.sceneNum = 8;
				// Stickers, diamonties, gloves and rings set sceneNum 8 before the buy scene;
				// patterns and edges set 7.
				Application.LoadLevel(9);
		}

		}else if(GameManager.Instance.selectedItem=="diamonty"){
			if(itemNum<=9 || !PlayerPrefsX.GetBool("STICKERS_LOCKED")){
				GameManager.Instance.isDiamontyUsed = true;
				GameObject diamonty = new GameObject("blink");
				diamonty.transform.parent = this.gameObject.transform.parent.parent;
				
				tk2dSprite sprite = diamonty.AddComponent<tk2dSprite>();
				sprite.Collection = Resources.Load("Screen6Data/Screen6", typeof(tk2dSpriteCollectionData)) as tk2dSpriteCollectionData;
				Debug.Log("diamonty" + itemNum);
				sprite.SetSprite(sprite.Collection.GetSpriteIdByName("diamonty"+itemNum));
				
				sprite.transform.localScale = new Vector3(1.7f,1.7f,0);
				
				sprite.transform.localPosition = new Vector2(0f,0f);
				
				sprite.SortingOrder = 9;
				
				diamonty.AddComponent<DragOnlyMove>();
				
				GameManager.Instance.stickers.Add(diamonty);
			}else{
				// load BuyScreen
				GameManager.Instance.sceneNum = 8;
				Application.LoadLevel(9);
		}
		}else if(GameManager.Instance.selectedItem=="glove"){
			if(itemNum<=9 || !PlayerPrefsX.GetBool("GLOVESANDRINGS_LOCKED")){
			GameManager.Instance.isGlovesUsed = true;
			GameObject.Find("Positive").GetComponent<AudioSource>().Play();
			GameObject.Find("glove").GetComponent<Renderer>().enabled = true;
			// The glove object is reused, so a later choice just swaps its sprite to glove_ plus
			// the number.
			GameObject.Find("glove").GetComponent<tk2dSprite>().SetSprite("glove_"+itemNum);
			}else{
				// load BuyScreen
				GameManager.Instance.sceneNum = 8;
				Application.LoadLevel(9);
		}
		}else if(GameManager.Instance.selectedItem=="ring"){
			if(itemNum<=9 || !PlayerPrefsX.GetBool("GLOVESANDRINGS_LOCKED")){
			GameManager.Instance.isRingUsed = true;
			GameObject.Find("Positive").GetComponent<AudioSource>().Play();
			GameObject.Find("ring").GetComponent<Renderer>().enabled = true;
			GameObject.Find("ring").GetComponent<tk2dSprite>().SetSprite("ring_"+itemNum);
			}else{
				// load BuyScreen
				GameManager.Instance.sceneNum = 8;
				Application.LoadLevel(9);
		}
		}
	}
	
	IEnumerator stopParticles(){
		// Stops the shared Particle System four seconds after each pattern or edge selection.
		yield return new WaitForSeconds(4f);

		GameObject.Find("Particle System").GetComponent<ParticleSystem>().Stop();
	}	
	
}
