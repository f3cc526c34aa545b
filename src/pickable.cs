using UnityEngine;

/// <summary>
/// Pickup item data; Start hides items already given or already in the pocket.
/// </summary>
public class pickable : MonoBehaviour {
    public string nametag;
    public bool activateAnyway;
    public Sprite pocketSprite;
    public string pocketName;
    public AudioClip pocketoldP;
    public AudioClip pocketnewP;
    /// <summary>
    /// Static, so the last instance with pocketoldP set supplies the clip pair for all pickables.
    /// </summary>
    static AudioClip pocketold;
    static AudioClip pocketnew;

	// Use this for initialization
	void Start () {
        //deactivate me if i have been given already or if i'm already being held
        if ((!activateAnyway && givenItems.given.Contains(gameObject.name)) || UIManager.Instance.transform.Find("Image").gameObject.GetComponent<pick>().objectname == name){
            gameObject.SetActive(false);
        }

        
        if(pocketoldP != null)
        {
            pocketnew = pocketnewP;
            pocketold = pocketoldP;
        }
        //Pigeons use 10_12_1.6 audio when being interacting with, unfortunately, so we can't change in the inspector
        if(tag == "interactable" && GetComponent<AudioSource>().clip == pocketold)
        {
            GetComponent<AudioSource>().clip = pocketnew;
        }

     
       
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
