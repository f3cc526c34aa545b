/*
 * Each frame, watches whether TV_back under interactables is active; once it turns inactive, the
 * canvas shows one angry line, and while a collider stays in the trigger, TV_back is handed to the
 * player's interact component.
 */
using UnityEngine;

public class TVBack_script : MonoBehaviour
{
    public bool testing; 

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // testing acts as a latch: reactivation sets it true, so the line plays once per
        // deactivation.
        if (!GameObject.Find("interactables").transform.Find("TV_back").gameObject.active && testing == true){
        GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").GetComponent<canvasstuff>().talkToPerson("kittenhills", "Ms. Mao", "Hey! I was watching that!", "mad");
        testing = false;
        }

        else if (GameObject.Find("interactables").transform.Find("TV_back").gameObject.active) 
        {testing= true;}


    }

        void OnTriggerStay2D(Collider2D other)
    {
        // This runs for any collider that stays in the trigger, not only the player.
        GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().otherr = GameObject.Find("interactables").transform.Find("TV_back").gameObject;
    }
}
