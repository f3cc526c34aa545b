/*
 * Holds another character's voice clips as public AudioClip fields, which Unity serializes so they
 * can be assigned in the Inspector. Start and Update are empty, so the component only stores
 * references. Numbered variants such as oh through oh4 are separate fields, so each clip is chosen
 * by field name.
 */
using UnityEngine;
using UnityEngine.UI;

public class wiebeAudio : MonoBehaviour
{
    public AudioClip hello;
    public AudioClip thankYou;
    public AudioClip thankYou2;
    public AudioClip hmm;
    public AudioClip iLoveYou;
    public AudioClip food;
    public AudioClip oh;
    public AudioClip what;
    public AudioClip oh2;
    public AudioClip oh3;
    public AudioClip oh4;
    public AudioClip hm2;
    public AudioClip what2;
    public AudioClip die;
    public AudioClip shit;
    public AudioClip senpai;
    public AudioClip hmhm;
    public AudioClip baka;
    public AudioClip sorry;
    public AudioClip kawaii;
    public AudioClip desune;
    public AudioClip sad;
    public AudioClip sailormoon;
    public AudioClip shocked;
    public AudioClip woah;
    public AudioClip woah2;
    public AudioClip laugh;
    public AudioClip yes;
    public AudioClip eeeh;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
