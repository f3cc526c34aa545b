/*
 * On Awake, moves the object tagged Player to a spawn point chosen by the scene name stored in its
 * LastScene component, with a fallback point for any other name.
 */
using UnityEngine;

public class StartPos : MonoBehaviour
{
    GameObject player;

    void Awake(){
        // If no object carries the Player tag, nothing moves.
        player = GameObject.FindGameObjectWithTag("Player");
        if(player !=null){
            // Labels match exactly and case-sensitively, so "room1" would fall through to the
            // default.
            switch(player.GetComponent<LastScene>().SceneName){
                case "Room1":
                player.transform.position = new Vector2(-1.44f, 2.1f);
                break;
                case "Room2":
                player.transform.position = new Vector2(4f, 2.1f);
                break;
                case "Room3": 
                player.transform.position = new Vector2(6.5f, 2.1f);
                break;
                case "Room4":
                player.transform.position = new Vector2(1.2f, 2.1f);
                break;
                case "gardendoor":
                player.transform.position = new Vector2(-6f, -.5f);
                break;

                // The default case also catches a null SceneName, because a switch on a null
                // string matches no label.
                default:
                player.transform.position = new Vector2(6.38f, 2f);
                break;
            }
        }
    }
}
