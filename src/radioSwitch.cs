/*
 * Drives a radio's AudioSource from the musicOn flag on the object tagged music. Awake creates
 * that object from Resources if it is missing, reads the flag and starts playback if it is set.
 * While a collider is in the trigger, pressing Q toggles the radio, plays an on or off clip
 * through the player's AudioSource, and writes the new state back to the flag.
 */
using UnityEngine;

public class radioSwitch : MonoBehaviour
{
    public bool switchAble;
    public bool on;
    GameObject Music;

    void Awake(){
        if( GameObject.FindGameObjectWithTag("music")== null){
            // The lookup by tag just below finds this instance only if the loaded prefab carries
            // the music tag.
            Music = (GameObject)Instantiate(Resources.Load("Music"));
        }
        on = GameObject.FindGameObjectWithTag("music").gameObject.GetComponent<music>().musicOn;

        if(on){
            GetComponent<AudioSource>().Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Q)&& switchAble){
            turnOff();
        }
    }

    /// <summary>
    /// There is no tag check, so any collider arms the switch.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        switchAble = true;
    }

    /// <summary>
    /// Leaving with one collider clears the switch even while another collider still overlaps.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        switchAble = false;
    }

    void turnOff(){
        if(on){
            GetComponent<AudioSource>().Pause();
            // The player's AudioSource has its clip swapped, so whatever it was playing stops for
            // the radioOff sound.
            GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<AudioSource>().clip = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<AudioManager>().radioOff;
            GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<AudioSource>().Play();
            on = false;
            
        }
        else{
            GetComponent<AudioSource>().Play();
            GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<AudioSource>().clip = GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<AudioManager>().radioOn;
            GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<AudioSource>().Play();
            on = true;
            
        }

        // Writing the state back means a radio that wakes later starts in the same on or off
        // state.
        GameObject.FindGameObjectWithTag("music").gameObject.GetComponent<music>().musicOn = on;
    }
}
