/*
 * Holds the second NPC's voice clips as public AudioClip fields, which Unity serializes so they
 * can be assigned in the Inspector; TailorQuest fetches this component with GetComponent and
 * passes single clips to play.
 */
using UnityEngine;
using UnityEngine.UI;

public class taylorAudiomanager : MonoBehaviour
{

    /// <summary>
    /// sigh plays on the default item line and the third refusal, while sigh2 plays when headwear
    /// is accepted.
    /// </summary>
    public AudioClip sigh;
    public AudioClip huh;
    public AudioClip disgust;
    public AudioClip great;
    public AudioClip grr;
    public AudioClip grumble1;
    public AudioClip grumble2;
    public AudioClip grumble3;
    public AudioClip hi;
    public AudioClip iguess;
    public AudioClip huh2;
    public AudioClip idunno;
    public AudioClip leave;
    public AudioClip listen1;
    public AudioClip listen2;
    public AudioClip no;
    public AudioClip notnow;
    public AudioClip ohmy;
    public AudioClip ok;
    public AudioClip perfect;
    public AudioClip su;
    public AudioClip wahh;
    public AudioClip what;
    public AudioClip yawn;
    public AudioClip serious;
    public AudioClip hate;
    public AudioClip sigh2;
    public AudioClip sneeze1;
    public AudioClip sneeze2;
    public AudioClip whatever;
    public AudioClip why;
    public AudioClip yawn2;
    public AudioClip uugh;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
