/*
 * While "keys" is the held item, entering swaps the child "colliders" for the child "viagra".
 * Leaving swaps them back only if colliders is inactive, so exits without that swap change
 * nothing.
 */
using UnityEngine;

public class medicine : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D other){
        if(GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname == "keys"){
            gameObject.transform.Find("viagra").gameObject.SetActive(true);
            gameObject.transform.Find("colliders").gameObject.SetActive(false);
        }
    }

    void OnTriggerExit2D(Collider2D other){
        if (!gameObject.transform.Find("colliders").gameObject.active){
            gameObject.transform.Find("viagra").gameObject.SetActive(false);
            gameObject.transform.Find("colliders").gameObject.SetActive(true);
        }
    }

}
