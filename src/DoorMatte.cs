/*
 * Start places the player by the scene name stored in LastScene. A collision sends the player back
 * to Level_0 with the door sound and the matching snapshot.
 */
using UnityEngine;

public class DoorMatte : MonoBehaviour {

    GameObject player;

	// Use this for initialization
	void Start () {
        player = GameObject.FindGameObjectWithTag("Player");

        switch (player.GetComponent<LastScene>().SceneName){
            case "start":
                player.transform.position = new Vector2(1f, 0f);
                // Arriving from "start" also replaces the stored name with "Room3".
                player.GetComponent<LastScene>().SceneName = "Room3";
                break;
            case "gardendoor":
                //if coming from the inside of dande's room, come from the left.
                if (DoorEntry.insideGardenHouse){
                    player.transform.position = new Vector2(-3.3f, 0f);
                    DoorEntry.insideGardenHouse = false;
                }
                else
                {
                    player.transform.position = new Vector2(6f, -1f);
                }
                break;
            case "dandeRoom":
                player.transform.position = new Vector2(0f, -1.5f);
                break;
            default:
                // Every unlisted scene name uses this spawn point.
                player.transform.position = new Vector2(-1.74f, -1.7f);
                break;




        }
		
	}

    void OnCollisionEnter2D(Collision2D other){
        //clear all previous door traffic... may cause problems 
        interact.colliderList.RemoveAll(g => true);
        player = GameObject.FindGameObjectWithTag("Player");
        other.gameObject.GetComponent<AudioSource>().clip = other.gameObject.GetComponent<AudioManager>().door;
        other.gameObject.GetComponent<AudioSource>().Play();
        interact.colliderCount = 0;
        DontDestroyOnLoad(player.gameObject);
        // Sends "Level_0" so the big snapshot plays and resetSmall mutes the room parameters.
        GameObject.FindGameObjectWithTag("audioManager").gameObject.SendMessage("changeSnapshot", "Level_0");
        Fader.FadeToLevel("Level_0");
    }

}
