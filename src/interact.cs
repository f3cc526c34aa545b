using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class interact : MonoBehaviour {
	//tracking inventory item
	public GameObject mytext;
	//should have data from previous scenes
	public GameObject data;
	
	public int progress;
	public int progressT;
	public int progressW;
	public int progressD;
	public int progressR;
	public string cane;
	public string headwear;
	public static List<GameObject> colliderList;
	public static int colliderCount;
	private Transform image;
	public bool incollider;
	public GameObject otherr;
	// Use this for initialization
	void Start () {
		// The list and count are static, so they are shared by every interact instance and reset
		// whenever one starts.
		colliderList = new List<GameObject>();
		// used to store user data
		data = GameObject.FindGameObjectWithTag ("GameData").gameObject;
		//progress track current progress, others track player choice at specific time
		progress = data.GetComponent<GameData>().progress;
		progressT = data.GetComponent<GameData>().progressT;
		progressW = data.GetComponent<GameData>().progressW;
		progressD = data.GetComponent<GameData>().progressD;
		progressR = data.GetComponent<GameData>().progressR;

		//collect character status
		cane = data.GetComponent<GameData>().cane;
		headwear = data.GetComponent<GameData>().headwear;
        			
		//tracking object not in player's hand yet.
		gameObject.transform.GetChild (0).transform.GetChild(0).gameObject.transform.Find("PocketImg").gameObject.SetActive(false);
        mytext.transform.GetChild(0).gameObject.SetActive(false);
		colliderCount = 0;
	}
	
	//interact with other gameobjects
	private void OnTriggerEnter2D(Collider2D other) {
		//only responad to objects to be interacted
		if (other.gameObject.tag == "interactable" || other.gameObject.tag == "person" || other.gameObject.tag == "notPickable") {
			otherr = other.gameObject;
			// Entering the same object twice adds it twice; each exit removes one entry.
			colliderList.Add (other.gameObject);

			incollider = true;
			colliderCount++;


			//if inspecting a person, indicator changes to talk, and if holding show button appears			
			if (otherr.gameObject.tag == "person") {
				ButtonInteract.setInteractButton("Talk");
                if(pick.holding){
					ButtonInteract.setPocketButton("Show");
				}else{
					ButtonInteract.setPocketButton("");
				}
				}
			//if inspecting objects	
			else {
				ButtonInteract.setInteractButton("Inspect");
                // For notPickable objects the pocket button keeps its previous label.
                if(other.gameObject.tag == "interactable") {
					ButtonInteract.setPocketButton("Pick up");
				}
			}
			
		}
	}  
	
	private void OnTriggerExit2D(Collider2D other) {
		removeCollider(other.gameObject);
	}

	//remove gameobject from list when exiting a collider
	public void removeCollider(GameObject other){
		// Guards against exits for objects never added because of their tag, so the count never
		// goes below the list size.
		if (colliderList.Contains(other.gameObject)) {
			colliderList.Remove (other.gameObject);
			//set indicator show to no other gameobject is overlapping, or a character is not around
			colliderCount--;

			// Restores Inspect/Pick up when a person leaves while the current target is an object,
			// or when nothing is overlapped; the pocket button is then cleared if the count
			// reached zero.
			if ((other.gameObject.tag == "person" && otherr.gameObject.tag != "person")|| colliderCount == 0) {
				ButtonInteract.setInteractButton("Inspect");
				ButtonInteract.setPocketButton("Pick up");
				if(colliderCount == 0){
					ButtonInteract.setPocketButton("");
				}
			}
			
			
			//doesn't change to the next gameobject, only changes to previous items
			if(other.gameObject == otherr){
					if(colliderList.Count == 0){
						otherr = null;
						incollider = false;
						// With nothing left nearby, a held shovel offers Dig, but only in the
						// gardendoor scene.
						if(UIManager.Instance.transform.Find("Image").transform.GetComponent<pick>().objectname == "shovel"){
							if(SceneManager.GetActiveScene().name == "gardendoor"){
								ButtonInteract.setPocketButton("Dig");
							}
						}
						
					}
					else{
						// Falls back to the most recently entered object still overlapped, which
						// gives stack-like order; buttons are refreshed here only when that object
						// is a person.
						otherr = colliderList[colliderList.Count-1];
        				if (otherr.gameObject.tag == "person")
					{
						ButtonInteract.setInteractButton("Talk");
                        if(pick.holding){
							ButtonInteract.setPocketButton("Show");
						}else{
							ButtonInteract.setPocketButton("");
						}
					}
						
						
					}
				}
				
			
		}
		
		
		
		
	}

}
