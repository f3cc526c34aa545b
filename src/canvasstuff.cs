/*
 * Runs the dialogue box, thething. Each frame outside pause, it reads what the player's interact
 * component is touching and which key was pressed. Space on a person sends talk and shows that
 * person's portrait, name and text. Space on an interactable shows its pickable name tag and text.
 * Q while holding an item sends giveitem to a person. A later Space closes the box. The pocket and
 * interact buttons stay hidden while the box is open, and personName remembers the shown portrait
 * child so the next call can hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class canvasstuff : MonoBehaviour {
    public string personName;
    public GameObject thething;
    public GameObject player;
    public GameObject pButton;
    public GameObject iButton;
    /// <summary>
    /// While true, Space closes an open box and cannot reopen it. While false, Space can never
    /// close it, but an interaction can refresh it while it is open.
    /// </summary>
    public bool nomore = true;
	// Use this for initialization
	void Start () {
        thething.SetActive(false);
        player = GameObject.FindGameObjectWithTag("Player").gameObject;
	}
    void Awake()
    {

    }

	void Update () {
        if (PauseMenu.isPaused == false)
        {
            // Space opens the box when it is closed, or at any time when nomore is false.
            if (player.GetComponent<interact>().incollider && Input.GetKeyDown("space") && (thething.active != true || nomore != true))
            {
                if (player.GetComponent<interact>().otherr.gameObject.tag == "person")
                {
                    // talk is sent before the Text is read, so the person's handler can change
                    // what gets shown.
                    player.GetComponent<interact>().otherr.SendMessage("talk");
                    talkToPerson(player.GetComponent<interact>().otherr.name, player.GetComponent<interact>().otherr.GetComponent<nameTag>().nametag, player.GetComponent<interact>().otherr.GetComponent<Text>().text);
                }
                else if (player.GetComponent<interact>().otherr.tag == "interactable" || player.GetComponent<interact>().otherr.tag == "notPickable")
                {
                    // Interactable and notPickable objects need a pickable component for the name
                    // and a Text for the body.
                    thething.transform.Find("Name").GetComponent<Text>().text = player.GetComponent<interact>().otherr.GetComponent<pickable>().nametag;
                    thething.transform.Find("Text").GetComponent<Text>().text = player.GetComponent<interact>().otherr.GetComponent<Text>().text;
                    thething.SetActive(true);
                    pButton.SetActive(false);
                    iButton.SetActive(false);
                }
            }
            else if (player.GetComponent<interact>().incollider && Input.GetKeyDown("q") && pick.holding && thething.active != true && player.GetComponent<interact>().otherr.gameObject.tag == "person")
            {
                personName = player.GetComponent<interact>().otherr.name;
                // giveitem runs before the Text is read, so the reply shown matches the handed
                // item.
                player.GetComponent<interact>().otherr.gameObject.SendMessage("giveitem");
                talkToPerson(personName, player.GetComponent<interact>().otherr.GetComponent<nameTag>().nametag, player.GetComponent<interact>().otherr.GetComponent<Text>().text);
            }
            else if (Input.GetKeyDown("space") && thething.active == true && nomore)
            {
                // The current portrait is hidden before closing so the next opening does not show
                // it.
                if (thething.transform.Find(personName).gameObject.active == true)
                {

                    thething.transform.Find(personName).gameObject.SetActive(false);

                }
                thething.SetActive(false);
                iButton.SetActive(true);
                pButton.SetActive(true);

            }
        }
	}
    /// <summary>
    /// Also picks an emote. It turns off every child of the speaker's emotes object, found under
    /// Canvas/thething/personName on the Canvas-tagged object, then turns on the child named by
    /// sprite.
    /// </summary>
    public void talkToPerson(string spriteName, string nameTagName, string sayText, string sprite)
    {
        // Hides the previous speaker's portrait before personName switches, which is how one
        // portrait replaces another.
        thething.transform.Find(personName).gameObject.SetActive(false);
        thething.transform.Find("Name").GetComponent<Text>().text = nameTagName;
        personName = spriteName;

        GameObject emotes = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").Find("thething").Find(personName).Find("emotes").gameObject;
        /*set all emotes off*/
        for (int i = 0; i < emotes.transform.childCount; i++)
        {
            emotes.transform.GetChild(i).gameObject.SetActive(false);
        }
        /*turn the right emote on*/
        emotes.transform.Find(sprite).gameObject.SetActive(true);
        thething.transform.Find(personName).gameObject.SetActive(true);
        thething.transform.Find("Text").GetComponent<Text>().text = sayText;
        thething.SetActive(true);
        iButton.SetActive(false);
        pButton.SetActive(false);
    }

    /// <summary>
    /// Same flow without emote selection; Update uses this overload.
    /// </summary>
    public void talkToPerson(string spriteName, string nameTagName, string sayText)
    {
        thething.transform.Find(personName).gameObject.SetActive(false);
        thething.transform.Find("Name").GetComponent<Text>().text = nameTagName;
        personName = spriteName;
        thething.transform.Find(personName).gameObject.SetActive(true);
        thething.transform.Find("Text").GetComponent<Text>().text = sayText;
        thething.SetActive(true);
        iButton.SetActive(false);
        pButton.SetActive(false);
    }
}
