/*
 * Makes this object pickable only while the held item is "doormat". On entry with another item, it
 * marks the player as in a collider and tags itself "notInteractable". Every stay frame with the
 * doormat held, it tags itself "interactable" and sets interact.otherr to this object.
 */
using UnityEngine;

public class keyActivate : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D other){
        print("yes");
        if (GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").gameObject.GetComponent<pick>().objectname != "doormat"){
            GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<interact>().incollider = true;
            tag = "notInteractable";
        }
    }

    void OnTriggerStay2D(Collider2D other){
        if (GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").gameObject.GetComponent<pick>().objectname == "doormat"){
            tag = "interactable";
            GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<interact>().incollider = true;
            GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<interact>().otherr = gameObject;
        }
    }

}
