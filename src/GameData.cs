/*
 * Holds the save state and moves it between the live game objects and a JSON file. Save gathers
 * values from components on the objects tagged Player and playerName and from static lists, copies
 * them into the SaveFile class and writes saveFile.dat in the persistent data path. Load reads
 * that file back into this component's own fields and changes the music by the R progress, while
 * New resets the fields to starting values. Because the object survives scene loads, these fields
 * carry over from scene to scene.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;

public class GameData : MonoBehaviour
{
    public static GameData gameData;
    public string playerName;
    public int progress;
    public int progressT;
    public int progressW;
    public int progressD;
    public int progressR;

    public string cane;
    public string headwear;
    public List<string> bandList;
    public List<string> given;
    public List<string> scarecatPermit;

    // Start is called before the first frame update
    void Awake()
    {
        // Keeps this object, and so the loaded state, alive when scenes change.
        DontDestroyOnLoad(gameObject);
        progress = 1;
        progressT = 1;
        progressD = 1;
        progressR = 1;
        progressW = 1;
        cane = "default";
        headwear = "default";
        playerName = "Anna Banana";
        // Seeds the same six starting entries that New adds. Here they are added to the list as
        // serialization left it rather than to a newly created one.
        given.Add("catfetch_brown_activate");
        given.Add("catfetch_white");
        given.Add("catfetch_gray");
        given.Add("catfetch_orange");
        given.Add("scarecat");
        given.Add("TV_front");

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Save()
    {
        //WRITE FILE
        SaveFile data = new SaveFile();

        // Every value is read from the interact component on the Player-tagged object, so that
        // object must exist and carry interact when Save runs.
        data.cane = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().cane;
        data.progress = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progress;
        data.progressT = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressT;
        data.progressW = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressW;
        data.progressD = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressD;
        data.progressR = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressR;
        data.headwear = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().headwear;

        data.scarecatPermit = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<dandePermit>().scarecatPermit;
        data.bandList = NPC.bandList;
        data.given = givenItems.given;
        data.playerName = GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName;

        // JsonUtility writes the public fields of SaveFile, and the existing file is overwritten
        // on each save.
        File.WriteAllText(Application.persistentDataPath + "/saveFile.dat", JsonUtility.ToJson(data));

    }

    public void Load()
    {
        // With no save file present, Load leaves every field unchanged.
        if(File.Exists(Application.persistentDataPath + "/saveFile.dat"))
        {
            SaveFile data = JsonUtility.FromJson<SaveFile>(File.ReadAllText(Application.persistentDataPath + "/saveFile.dat"));

            playerName = data.playerName;
            cane = data.cane;
            progress = data.progress;
            progressT = data.progressT;
            progressW = data.progressW;
            progressD = data.progressD;
            progressR = data.progressR;
            headwear = data.headwear;
            bandList = data.bandList;
            scarecatPermit = data.scarecatPermit;
            given = data.given;

            // Music is chosen by progressR. At 12 or more, the clip is swapped to mainRemix and
            // restarted. From 6 to 11, the mixer mutes mainMusic at -80 dB and raises
            // bornsteinMusic to 0 dB. At 5 or less, nothing changes; for example, progressR 7
            // takes the mixer branch.
            if(progressR >= 12)
            {
                GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioSource>().clip = GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mainRemix;
                GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioSource>().Play();
            }
            else if (progressR > 5)
            {   
                GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mix.SetFloat("mainMusic", -80f);
                GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mix.SetFloat("bornsteinMusic", 0f);
            }
        }
    }
    public void New()
    {
        progress = 1;
        progressT = 1;
        progressD = 1;
        progressR = 1;
        progressW = 1;
        cane = "default";
        headwear = "default";
        playerName = "Anna Banana";
        // Fresh lists replace the old ones, so any other reference to the previous lists keeps the
        // old contents.
        bandList = new List<string>();
        given = new List<string>();
        scarecatPermit = new List<string>();
        given.Add("catfetch_brown_activate");
        given.Add("catfetch_white");
        given.Add("catfetch_gray");
        given.Add("catfetch_orange");
        given.Add("scarecat");
        given.Add("TV_front");
        // Switches the mixer to the small snapshot at once, with a zero-second transition.
        GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().small.TransitionTo(0f);
    }
}

/// <summary>
/// The Serializable attribute is what lets JsonUtility write and read this class. The field names
/// become the JSON keys, so renaming one stops older saves from filling it.
/// </summary>
[Serializable]
class SaveFile
{
    public string playerName;
    public int progress;
    public int progressT;
    public int progressW;
    public int progressD;
    public int progressR;

    public string cane;
    public string headwear;
    public List<string> bandList;
    public List<string> given;
    public List<string> scarecatPermit;
}
