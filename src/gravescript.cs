/*
 * Writes gravestone text that includes the stored player name. The object named playername shows
 * the name alone; any other object picks its epitaph from the name of the object linked in the
 * name field.
 */
using UnityEngine;
using UnityEngine.UI;

public class gravescript : MonoBehaviour {

    public string playerName;
    /// <summary>
    /// This field hides the inherited name property, so inside this class gameObject.name is this
    /// object's name and name.name is the linked object's name.
    /// </summary>
    public GameObject name;

	// Use this for initialization
	void Start () {
        playerName = GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName;

        // This object's own name is checked first, so the linked field is read only on other
        // objects; a link named anything else, such as wiebe, leaves the text unchanged.
        if(gameObject.name == "playername")
        {
            gameObject.GetComponent<Text>().text = playerName;
        }
        else if(name.name == "kittenhills")
        {
            GetComponent<Text>().text = "Here lie the remains of \n" + playerName + "\n&\nKitty Mao.\n& Mr Snuffles, Think Think,\nSnowball, Snowball 2, Snowball Jr,\nAh Tsai, Sir & Lady Meowington";
        }
        else if(name.name == "taylor")
        {
            GetComponent<Text>().text = "Here lie the remains of \n" + playerName + "\n& Taylor Taylor.\n\nThey died doing what they loved:\nEach other.";
        }
        else if(name.name == "dande")
        {
            GetComponent<Text>().text = "Lenora Leon\n&\n" + playerName + "\n\nEven after death they keep on nurtering plants.";
        }
        else if(name.name == "bornstein")
        {
            GetComponent<Text>().text = "Here lie the remains of \n" + playerName + "\n& Sam DeMayo\n\nThey died as they lived:\nPretty extra.";
        }
	}

    // Update is called once per frame
    void Update() {

    }
}
