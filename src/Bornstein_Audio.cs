/*
 * Holds a set of voice clip slots for one character and has no behaviour of its own, so nothing is
 * played unless other components read these fields. Each public field is serialized by Unity and
 * filled in the Inspector; a slot left unassigned stays null.
 */
using UnityEngine;

public class Bornstein_Audio : MonoBehaviour
{
    /// <summary>
    /// The field names are the only link to the Inspector assignments, so renaming a field drops
    /// the clip stored under it.
    /// </summary>
    public AudioClip ahA;
    public AudioClip fuckTheSystem;
    public AudioClip fuckYeah;
    public AudioClip HA;
    public AudioClip heh;
    public AudioClip hellYeah;
    public AudioClip hi;
    public AudioClip hm;
    public AudioClip holdOn;
    public AudioClip huh;
    /// <summary>
    /// huh and huH differ only by case, and C# treats them as two separate fields with separate
    /// clips.
    /// </summary>
    public AudioClip huH;
    public AudioClip iGuess;
    public AudioClip idunno; 
    public AudioClip laugh; 
    public AudioClip laugh2; 
    public AudioClip laugh3;
    public AudioClip noWay; 
    public AudioClip no;  
    public AudioClip nope; 
    public AudioClip ohMy;
    public AudioClip ohNo; 
    public AudioClip oH; 
    public AudioClip Oh; 
    public AudioClip ohh; 
    public AudioClip ok; 
    public AudioClip OOOOH; 
    public AudioClip please; 
    public AudioClip rockOn; 
    public AudioClip sigh; 
    public AudioClip metal; 
    public AudioClip tongue; 
    public AudioClip disgust; 
    public AudioClip ugh;  
    public AudioClip uhu;  
    public AudioClip annoyed1;  
    public AudioClip annoyed2; 
    public AudioClip uuh; 
    public AudioClip uuuuhNo; 
    public AudioClip well; 
    public AudioClip whaat; 
    public AudioClip what1; 
    public AudioClip what2; 
    public AudioClip wtf; 
    public AudioClip yeah; 
    public AudioClip stringSnap;


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
