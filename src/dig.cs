using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using System.Linq;

/// <summary>
/// Handles digging on the player: decides whether a hole reveals an item, just leaves dirt, or is
/// refused.
/// </summary>
public class dig : MonoBehaviour {

    public AudioClip digsound;
    public AudioClip meow;
    public string digName;
    /// <summary>
    /// True while the player overlaps a "theplace" trigger; digName and place hold that spot's
    /// object name and object.
    /// </summary>
    private bool rightplace;
    private GameObject place;
    public GameObject mydirt;
    /// <summary>
    /// Set after the refusal so the next dig call only clears it instead of digging.
    /// </summary>
    private bool dande;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    public void dodig(){

        //If dande's attention is on action, deny
        if (dande){
            dande = false;
        }
            
        else if(GameObject.Find("dirt(Clone)")){
            
            GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").GetComponent<canvasstuff>().talkToPerson("dande", "Ms. Leon", "You not diggin another hole in this garden until you cleaned up that mess you left behind, you hear?", "almost");
            GameObject.Find("dande").transform.GetComponent<quest_dande>().sprite("mad");
            dande = true;
        }
        //check if correct dig place
        else if (rightplace)
        {
            // Reveals the buried item matching the dig spot's name, then disables the spot so it
            // cannot be dug twice.
            GameObject.Find("interactables").transform.Find(digName).gameObject.SetActive(true);
            place.transform.GetComponent<BoxCollider2D>().enabled = false;

            Instantiate(mydirt, transform.position + new Vector3(.1f, .1f, 0f), transform.rotation);
            GetComponent<AudioSource>().clip = digsound;
            GetComponent<AudioSource>().Play();
        }
        else{
            Instantiate(mydirt, transform.position + new Vector3(.1f, .1f, 0f), transform.rotation);
            GetComponent<AudioSource>().clip = digsound;
            GetComponent<AudioSource>().Play();
        }
       

    }

    void OnTriggerEnter2D(Collider2D other){
        if(other.tag == "theplace"){

            //Person holds catfetch_brown dig spot, but it has not been used and catfetch_brown not picked up
            if (other.name == "catfetch_brown" && !rightplace && GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").gameObject.GetComponent<pick>().objectname != "catfetch_brown"){
                //check if catfetch_brown already given
                if(givenItems.given.Contains("catfetch_brown")){
                    other.gameObject.SetActive(false);
                }
                //if catfetch_brown not given, play sad sound
                else{
                    GetComponent<AudioSource>().clip = meow;
                    GetComponent<AudioSource>().Play();
                }
            }

            // Set for every "theplace" spot, including the brown one handled above.
            rightplace = true;
            digName = other.name;
            place = other.gameObject;
        }
    }

    void OnTriggerExit2D(Collider2D other){
        if (other.tag == "theplace"){
            rightplace = false;
        }
    }


}
