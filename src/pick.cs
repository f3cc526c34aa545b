using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pocket slot UI: holds one item at a time and swaps it for whatever the player picks up.
/// </summary>
public class pick : MonoBehaviour{

    public string objectname;
    /// <summary>
    /// Static, so every pick instance shares one held state.
    /// </summary>
    public static bool holding;
    public GameObject item;


	// Use this for initialization
	void Start () {
        holding = false;
        // "nothing" marks an empty pocket; other scripts compare objectname against item names.
        objectname = "nothing";
	}

    void Awake()
    {
    }
	// Update is called once per frame
	void Update () {
        //am i close to an object and capable of picking it up?
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().incollider && Input.GetKeyDown(KeyCode.Q) && GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().otherr.gameObject.tag == "interactable"){  
             pickup();
        }
    }

    public void pickup(){
        //am i already holding something? 
        //if so, reactivate it so i can pickup something new
        if (holding && GameObject.Find("interactables").transform.Find(objectname) != null){
            GameObject.Find("interactables").transform.Find(objectname).gameObject.active = true;
        }
            // The item name must match its object name under "interactables" so it can be found
            // again on swap.
            objectname = GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().otherr.name;
            item = GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().otherr.gameObject;

            //show the pocket name if there is one, otherwise the name tag
            GameObject.FindGameObjectWithTag("Canvas").transform.Find("PocketItemName").gameObject.GetComponent<Text>().text = string.IsNullOrEmpty(item.GetComponent<pickable>().pocketName) ? item.GetComponent<pickable>().nametag : item.GetComponent<pickable>().pocketName;
            //update image for the new item
            gameObject.GetComponent<Image>().sprite = item.GetComponent<pickable>().pocketSprite != null ? item.GetComponent<pickable>().pocketSprite : item.GetComponent<SpriteRenderer>().sprite;

            //get my picker rectTransform variable
            RectTransform picker = gameObject.transform.GetComponent<RectTransform>();
            //change my rect block to the size of the image, small images at double size
            Rect spriteRect = gameObject.GetComponent<Image>().sprite.rect;
            // Sprites up to 25 px on both sides are doubled; a 20x16 sprite becomes 40x32.
            if (spriteRect.width > 25f || spriteRect.height > 25f){
                picker.sizeDelta = new Vector2(spriteRect.width, spriteRect.height);
            }
            else{
                picker.sizeDelta = new Vector2(spriteRect.width, spriteRect.height) * 2f;
            }

            //change the audio clip for the picked up item's noise
            gameObject.GetComponent<AudioSource>().clip = item.GetComponent<AudioSource>().clip;
            gameObject.GetComponent<AudioSource>().Play();

            holding = true;

            //deactivate the original item
            GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().removeCollider(item);
            item.SetActive(false);
        //check if the stack is empty now
        if(interact.colliderList.Count == 0){
            GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().otherr = null;
        }    
        else{
            GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().otherr = interact.colliderList[interact.colliderList.Count - 1];
        }
        
    }
}
