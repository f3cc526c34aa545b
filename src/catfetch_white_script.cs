/*
 * Update sets testing once catfetch_white and taylor are both active. When catfetch_white later
 * goes inactive, it shows Mr. Taylor's line once and clears testing. While something stays in the
 * trigger, the player's interact.otherr points at catfetch_white.
 */
using UnityEngine;

public class catfetch_white_script : MonoBehaviour {
    public GameObject taylor;
    public bool testing;

	// Use this for initialization
	void Start () {
        testing = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (!GameObject.Find("interactables").transform.Find("catfetch_white").gameObject.active && testing){
            GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").GetComponent<canvasstuff>().talkToPerson("taylor", "Mr. Taylor", "Why is everything good in this world taken from me?", "closed");
            testing = false;
        }

        else if (GameObject.Find("interactables").transform.Find("catfetch_white").gameObject.active && taylor.active){
            testing = true;
        }

    }

    private void OnTriggerStay2D(Collider2D other){
        print("incollider");
        GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().otherr = GameObject.Find("interactables").transform.Find("catfetch_white").gameObject;
    }
}
