/*
 * Picks and shows an ending. On start, it resets and moves to the small audio snapshot and
 * destroys the player and the pause menu animation; only the object named endscreens also destroys
 * the canvas. It then enables one ending child by checking progress values in a fixed order, where
 * the first match wins. On an object named diary, any key starts the fader transition that hides
 * it, silences the mixer and plays this object's music.
 */
using UnityEngine;

public class endscreens : MonoBehaviour
{
    public GameObject music;
    // Start is called before the first frame update
    void Start()
    {
        GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().resetSmall();
        GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().small.TransitionTo(0.1f);

        if(gameObject.name == "endscreens"){Destroy(GameObject.FindGameObjectWithTag("Canvas").gameObject);}

        Destroy(GameObject.FindGameObjectWithTag("Player").gameObject);
        Destroy(GameObject.Find("PauseMenuAnimation").gameObject); 

        // Destroy takes effect at the end of the frame, so the Player is still found here. The
        // checks run in order: progress 12 or more gives kittenhills, progressW 5 gives wiebe,
        // progressT 9 gives taylor, progressD 12 gives dande, and progressR 16 gives bornstein
        // with mainTheme restarted. For example, progressT 10 with progressD 12 gives taylor, and
        // when nothing matches, no ending is enabled.
        if(GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progress >= 12)
        {
            transform.Find("kittenhills").gameObject.SetActive(true);
        }
        else if(GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressW >= 5)
        {
            transform.Find("wiebe").gameObject.SetActive(true);
        }
        else if(GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressT >= 9)
        {
            transform.Find("taylor").gameObject.SetActive(true);
        }
        else if(GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressD >= 12)
        {
            transform.Find("dande").gameObject.SetActive(true);
        }
        else if(GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressR >= 16)
        {
            GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioSource>().clip = GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mainTheme;
            GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioSource>().Play();
            transform.Find("bornstein").gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(gameObject.name == "diary" && Input.anyKeyDown)
        {
            // Fader hides this object later through its dis animation event.
            Fader.transist(gameObject);
            GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().silence.TransitionTo(0.1f);
            music.GetComponent<AudioSource>().Play();
        }
    }
}
