/*
 * Keeps one audio manager alive across scene loads. It moves the mixer to a snapshot chosen by a
 * destination name, and sets exposed parameters from the player's interact progress counters.
 * Every frame it keeps the ambient sources in slaves sample-aligned with the music source. Door
 * scripts reach changeSnapshot through SendMessage with the name of the scene they load. Start has
 * to run first, because it fills slaves and applies the small snapshot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

public class AudioManager : MonoBehaviour {
    public AudioClip door;
    public AudioClip radioOn;
    public AudioClip radioOff;

    //add references to the mixer
    public AudioMixer mix;
    public AudioMixerSnapshot big, small, taylorSnap, bornsteinSnap, dandeRoom, silence;
    //audiomixergroups
    public AudioSource music, cats, clock, taylor, garden;
    public List<AudioSource> slaves;
    //clips
    public AudioClip mainTheme, mainRemix;
    /// <summary>
    /// Static, so every manager instance shares it; the first to run Start claims it.
    /// </summary>
    private static GameObject singleAudioManager;

    void Start()
    {
        if(singleAudioManager == null){
            singleAudioManager = gameObject;
        }
        else if (singleAudioManager != gameObject){
            Destroy(gameObject);
        }
        //see if this fixes the audio problem
        slaves.Add(cats);
        slaves.Add(clock);
        slaves.Add(taylor);
        slaves.Add(garden);
        // A zero-second transition applies the small snapshot at once.
        small.TransitionTo(0f);
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        audioSync();
    }

    /// <summary>
    /// Every case transitions over 0.5 seconds. For example, "Room1" with progress 3 moves to small
    /// and sets cats to -1.
    /// </summary>
    public void changeSnapshot(string levelName){
        switch(levelName){
            //snapshot change to big
            //set to 0

            case "Level_0":
                big.TransitionTo(.5f);
                resetSmall();
                break;

            //snapshot change to small
            //cats fade in
            case "Room1":
                small.TransitionTo(.5f);
                // Needs an object tagged Player that has an interact component.
                if (GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<interact>().progress < 5){
                    mix.SetFloat("cats", -1f);
                }
                break;

                //taylor + clock fade in
            case "Room2":
                taylorSnap.TransitionTo(.5f);
                mix.SetFloat("clock", 0f);
                // Taylor becomes audible in Room2 only while progressT is below 6, and at
                // gardendoor only from 6 on.
                if (GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<interact>().progressT < 6){
                    mix.SetFloat("taylor", 0f);
                }
                break;

                //snapshot change to born
                //nothing fades in
            case "Room4":
                bornsteinSnap.TransitionTo(.5f);
                break;

            case "gardendoor":
                small.TransitionTo(.5f);
                mix.SetFloat("outside", 0);
                if (GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<interact>().progressT >= 6){
                    mix.SetFloat("taylor", 0f);
                }
                break;

            case "dandeRoom":
                dandeRoom.TransitionTo(.5f);
                mix.SetFloat("outside", -20f);
                break;

            // Any other name gets the small snapshot and leaves the parameters as they were.
            default:
                small.TransitionTo(.5f);
                break;



        }
    }

    public void resetSmall(){
        mix.SetFloat("cats", -80f);
        mix.SetFloat("clock", -80f);
        mix.SetFloat("taylor", -80f);
        mix.SetFloat("outside", -80f);
    }

    /// <summary>
    /// Copying the sample position rather than the time keeps each source on the same sample as
    /// music.
    /// </summary>
    public void audioSync(){
        foreach (AudioSource i in slaves){
            i.timeSamples = music.timeSamples;
        }
    }

}
