/*
 * Drives one NPC's dialogue along a quest chain. talk picks a line, a voice clip and a sprite from
 * queststateR, and giveitem checks the held item against that state and against dandeQuest. Both
 * counters are copied from the Player's interact component in Start, so the NPC picks up the
 * progress stored there when the scene loads. In talk, states 2, 3 and 5 have no call to
 * queststateRplus; giveitem makes that call, through queststateplus, only in those same states
 * when a matching item is given. dontWantSay supplies the refusal lines for items that match
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quest_rock : NPC
{

	public string playerName;
	public string objectname;
	public int dandeQuest;
	/// <summary>
	/// Index into the three-line refusal cycle in dontWantSay. It only ever holds 1, 2 or 3, and it
	/// lives as long as the component, so the cycle carries on across separate gives.
	/// </summary>
	int dontWant = 1;
	public int queststate = 1;



    // Use this for initialization
    void Start()
    {
        if (queststateR == 0) {
            queststateR = 1;
        }
        // The name comes from the nameselect component on the object tagged playerName, and the
        // state 1 greeting splices it in.
        playerName = GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName;
        // Takes queststateR from progressR on the Player's interact component, so talk and
        // giveitem start from the progress stored there.
        queststateR = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressR;

        // dandeQuest is assigned only here. The checks for 4 and 8 in giveitem therefore see the
        // value from when this component started, not later changes to progressD.
        dandeQuest = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressD;

        deactivateBand();

    }



    // Update is called once per frame
    void Update()
    {

    }

    void talk()
    {
        // Reset before the switch so that any case which doesn't pick its own sprite shows the
        // default one.
        sprite("default");

        // Cases 2, 3 and 5 repeat their hint on every talk, because the call that moves past them
        // is made only in giveitem. Values with no case, such as 0 or anything above 17, fall to
        // the placeholder text.
        switch (queststateR)
        {
            default:
                GetComponent<Text>().text = "I haven't been programmed into the game yet but you'll need me for a quest later.";
                break;
            case 1:
                sprite("metal");
                play(GetComponent<Bornstein_Audio>().fuckYeah);
                GetComponent<Text>().text = "Hey, " + playerName + ". What are you up to? Bringing down the system, huh? Fuck yeah! Me? I\'m just trying to come up with a new song but I got some serious art block.";
                nomore(false);
                // queststateplus only forwards to queststateRplus, so this has the same effect as
                // the direct call in case 7.
                queststateplus();
                break;
            case 2:
                play(GetComponent<Bornstein_Audio>().heh);
                GetComponent<Text>().text = "You think you could show me something that inspires me? Something punk and edgy!";
                nomore(true);
                break;
            case 3:
                play(GetComponent<Bornstein_Audio>().sigh);
                GetComponent<Text>().text = "But I don\'t feel quite angry enough. I need to feel real anger for my music to sound genuine. Think you might find something I can rage about?";
                nomore(true);
                break;
            case 4:
                sprite("metal");
                play(GetComponent<Bornstein_Audio>().HA);
                GetComponent<Text>().text = "THIS WAS EXACTLY WHAT I NEEDED. I\'M REALLY FEELING IT! THIS IS IT! I...";
                nomore(false);
                queststateplus();
                break;
            case 5:
                sprite("angry");
                play(GetComponent<Bornstein_Audio>().stringSnap);
                GetComponent<Text>().text = "Oh no! One of my guitar strings broke from the intense strumming. Aw man, I guess our little jam session won\'t happen after all. Unless I can get my hands on some kind of replacement for this chord.";
                nomore(true);
                break;
            case 6:
                sprite("metal");
                play(GetComponent<Bornstein_Audio>().yeah);
                // Unity mixer volumes bottom out at -80 dB, so this silences the exposed mainMusic
                // parameter and brings bornsteinMusic up to -18. Case 12 swaps the two levels
                // back.
                GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mix.SetFloat("mainMusic", -80f);
                GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mix.SetFloat("bornsteinMusic", -18f);
                GetComponent<Text>().text = "AAAW YEEAH! THIS FEELS AMAZING. WHY DON\'T YOU ASK THE OTHERS TO JOIN OUR JAM SESSION?";
                nomore(true);
                break;
            case 7:
                play(GetComponent<Bornstein_Audio>().huH);
                GetComponent<Text>().text = "SO WHAT DID THEY SAY?";
                nomore(false);
                queststateRplus();
                break;
            case 8:
                sprite("angry");
                play(GetComponent<Bornstein_Audio>().fuckTheSystem);
                GetComponent<Text>().text = "THEY WANT ME TO STOP, HUH? THAT\'S THE AUTHORITY TRYING TO CENSOR US! BUT LET IT BE KNOWN!\nWE. WILL. NOT. BE. SILENCED!!!";
                nomore(true);
                break;
            // States 9 and 10 share this line and make no call to queststateRplus, so talking in
            // either state repeats it.
            case 9:
            case 10:
                play(GetComponent<Bornstein_Audio>().what1);
                say("I CAN\'T HEAR YOU OVER THE LOUD MUSIC!");
                break;
            case 11:
                play(GetComponent<Bornstein_Audio>().what1);
                say("I CAN\'T HEAR YOU OVER TH...");

                nomore(false);
                queststateRplus();
                break;
            // metal music swap:
            case 12:
                play(GetComponent<Bornstein_Audio>().oH);

                // Assigning the clip and then calling Play starts mainRemix from its beginning on
                // the audio manager's own AudioSource. After that, the mixer levels are set to the
                // reverse of case 6.
                GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioSource>().clip = GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mainRemix;
                GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioSource>().Play();
                GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mix.SetFloat("mainMusic", -18f);
                GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mix.SetFloat("bornsteinMusic", -80f);

                say("Wait! What\'s that?");
                // Unlike cases 1, 4, 7, 11 and 14, this call to queststateRplus is paired with
                // nomore(true) rather than nomore(false).
                queststateRplus();
                nomore(true);
                break;
            // There is no queststateRplus call here, so this line repeats on every talk at 13.
            case 13:
                sprite("metal");
                play(GetComponent<Bornstein_Audio>().hellYeah);
                say("This tune rocks! I gotta check it out. I\'ll meet you outside!");

                break;
            case 14:
                play(GetComponent<Bornstein_Audio>().laugh3);
                say("Heh. You really did it...");

                nomore(false);
                queststateRplus();
                break;
            case 15:
                play(GetComponent<Bornstein_Audio>().rockOn);
                say("I was so busy being my own person that i forgot about everyone else. These people are not my enemies. Thanks for opening my eyes!");

                // Cases 15 and 16 call queststateRplus without any call to nomore.
                queststateRplus();
                break;
            case 16:
                sprite("metal");
                play(GetComponent<Bornstein_Audio>().laugh);
                say("Now what are we waiting for?\nLET\'S ROCK!");
                queststateRplus();
                break;
            case 17:
                // This is the last state: talking here loads the End level through Fader.
                Fader.FadeToLevel("End");
                break;



                
        }
    }

    void giveitem()
    {
        // Reads the held item's name from the pick component on the Image child of the
        // Canvas-tagged object. Every branch below compares against this string.
        objectname = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname;
        // checking if quest progress was achieved:

        if (dandeQuest == 4 && objectname == "wig") {
            sprite("metal");
            play(GetComponent<Bornstein_Audio>().please);
            GetComponent<Text>().text = "You don\'t need to ask for permission to use my wigs for whatever DIY projects you\'re working on! Take whatever you feel you deserve and don\'t let anybody stop you! Rock on.";
            // Records yesWig in the Player's scarecatPermit without calling emptypocket or
            // changing queststateR. Giving the wig again calls Add again.
            GameObject.FindGameObjectWithTag("Player").GetComponent<dandePermit>().scarecatPermit.Add("yesWig");
        }
        else if (dandeQuest == 8 && objectname.Contains("_flower"))
        {
            // Only rose_flower records flowerRock. Other flowers get a comment line and leave
            // scarecatPermit unchanged.
            if (objectname == "rose_flower") { 
                sprite("metal");
                play(GetComponent<Bornstein_Audio>().whaat);
                emptypocket();
                GetComponent<Text>().text = "Duuuude. I love roses. I was in a band once named \'Roses with Guns\'.";
                GameObject.FindGameObjectWithTag("Player").GetComponent<dandePermit>().scarecatPermit.Add("flowerRock");
            }
            else { 
            play(GetComponent<Bornstein_Audio>().heh);
            GetComponent<Text>().text = "I like flowers. But most of them aren\'t tough enough to survive my hardcoreness!";
            }
        }
        else
        {
            // Items are accepted only in states 2, 3 and 5. Every other state goes straight to
            // dontWantSay.
            switch (queststateR)
            {
                case 2:
                    // Any of these three items clears state 2. diary gets its own line and voice,
                    // while the other two share one.
                    if (objectname == "cat_black" || objectname == "diary" || objectname == "dirt")
                    {
                        if (objectname == "diary") {
                            play(GetComponent<Bornstein_Audio>().ohh);
                            say("Oh my. That's some... really emotional stuff. Thank you so much for sharing! I could write a whole album with that!");
                        }
                        else { 
                        sprite("metal");
                            play(GetComponent<Bornstein_Audio>().metal);
                        GetComponent<Text>().text = "That\'s some edgy shit! I can almost feel the muse making out with me.";
                        }
                        nomore(false);
                        queststateplus();
                    }
                    else
                    {
                        dontWantSay();
                    }
                    break;
                case 3:
                    if (objectname == "piggybank" || objectname == "jacket" || objectname == "TV_back" || objectname == "actionfigur")
                    {
                        // The sprite and voice clip are set once for all four accepted items, and
                        // the inner switch only picks the text. TV_back and jacket share a line.
                        sprite("angry");
                        play(GetComponent<Bornstein_Audio>().annoyed2);
                        switch (objectname)
                        {
                            
                            case "piggybank":
                                GetComponent<Text>().text = "Aah. Yes. Capitalism! Nothing grinds my gears more than the unfair distribution of wealth! AAAH I CAN FEEL THE RAGE!";
                                break;
                            case "TV_back":
                            case "jacket":
                                GetComponent<Text>().text = "This is spot on! I could rant for hours about how stupid and pointless war is. How could anyone think that killing each other would be the solution to any problem? IT MAKES ME FURIOUS!";
                                break;
                            case "actionfigur":
                                GetComponent<Text>().text = "This was burried in the garden? You know ignorant consumerism makes me angry enough on its own but littering? Don\'t these people have any appreciation for what they have? I\'M SO MAD RIGHT NOW.";
                                break;
                        }


                        nomore(false);
                        queststateplus();
                    }
                    else
                    {
                        dontWantSay();
                    }
                    break;
                case 5:
                    // Yarn is the only item that clears state 5, and within this switch it is the
                    // only accepted item followed by emptypocket.
                    if (objectname == "yarn")
                    {
                        play(GetComponent<Bornstein_Audio>().Oh);
                        GetComponent<Text>().text = "This is super experimental. But it oughta work. Thanks!";
                        emptypocket();
                        nomore(false);
                        queststateplus();
                    }
                    else
                    {
                        dontWantSay();
                    }
                    break;
                default:
                    dontWantSay();
                    break;
            }
        }
    }

    void queststateplus()
    {
        // Does nothing beyond calling queststateRplus, so both names have the same effect.
        queststateRplus();
    }

    /// <summary>
    /// The refusal text depends on the current state, and outside states 2, 3 and 5 it cycles
    /// through three lines.
    /// </summary>
    void dontWantSay()
    {
        // Every refusal shows the default face, whatever sprite was on screen before.
        sprite("default");
        switch (queststateR)
        {
            case 2:
                play(GetComponent<Bornstein_Audio>().nope);
                say("I\'m really not feeling it...");
                break;
            case 3:
                play(GetComponent<Bornstein_Audio>().uuuuhNo);
                say("That's cool and all but I need something that\'ll really grind my gears!");
                break;
            case 5:
                play(GetComponent<Bornstein_Audio>().uuh);
                say("I don\'t see how this would work.");
                break;
            default:
                // For example, three refused items in state 4 give the "so much", "bring down the
                // system" and "sign this" lines, and a fourth refusal starts again at the first.
                switch (dontWant)
                {
                    case 1:
                        GetComponent<Text>().text = "I have so much. Give it to someone who needs it more than me.";
                        play(GetComponent<Bornstein_Audio>().heh);
                        dontWant = 2;
                        break;
                    case 2:
                        play(GetComponent<Bornstein_Audio>().hm);
                        GetComponent<Text>().text = "I don\'t need that right now. Use it to bring down the system!";
                        dontWant = 3;
                        break;
                    case 3:
                        GetComponent<Text>().text = "Should I sign this for you?";
                        play(GetComponent<Bornstein_Audio>().ahA);
                        dontWant = 1;
                        break;

                }
                break;
        }
    }

}
