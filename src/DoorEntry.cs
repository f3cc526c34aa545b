/*
 * Acts as a door. Awake records whether the player arrived from dandeRoom, for DoorMatte to read.
 * On collision it plays the door clip, stores this object's name as the last scene, clears
 * interact's collider tracking, switches the audio snapshot and fades to the scene that shares
 * this object's name.
 */
using UnityEngine;

public class DoorEntry : MonoBehaviour {

    GameObject player;
    public static bool insideGardenHouse;
    void Awake(){
        player = GameObject.FindGameObjectWithTag("Player");

        //check for where we came from, if in dande's room...
        if(player.GetComponent<LastScene>().SceneName == "dandeRoom"){
            insideGardenHouse = true;
        }
    }

    void OnCollisionEnter2D(Collision2D other){
        //clear all previous door traffic... may cause problems 
        interact.colliderList.RemoveAll(g => true);
        // The colliding object must carry AudioSource, AudioManager and LastScene.
        other.gameObject.GetComponent<AudioSource>().clip = other.gameObject.GetComponent<AudioManager>().door;
        other.gameObject.GetComponent<AudioSource>().Play();
        other.gameObject.GetComponent<LastScene>().SceneName = name;
        interact.colliderCount = 0;
        DontDestroyOnLoad(GameObject.FindGameObjectWithTag("Player").gameObject);
        GameObject.FindGameObjectWithTag("audioManager").gameObject.SendMessage("changeSnapshot", name);
        Fader.FadeToLevel(name);
    }
}
