/*
 * Runs dialogue and item handling for a second NPC whose steps are counted in taylorstate,
 * mirrored to interact.progressT by taylorstateplus. Start copies progressT, progressD, headwear
 * and the player name, and turns a stored 5 into a local 6. talk and giveitem test the inherited
 * queststateR first; giveitem then checks jacket and flower items against dandeQuest before
 * switching on taylorstate. Accepted canes and headwear are written back to interact as item
 * names, which is how taylor_garden picks matching children, and every face change in this class
 * goes through tSprite and its headwear check.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TailorQuest : NPC
{
    public string playerName;
    /// <summary>
    /// Local counter for talk and giveitem; taylorstateplus writes it to interact.progressT after
    /// each step.
    /// </summary>
    public int taylorstate;
    public int progressT;
    /// <summary>
    /// Name of the accepted cane item, copied to interact.cane in state 4.
    /// </summary>
    public string cane;
    /// <summary>
    /// Loaded in Start from interact.headwear and replaced by the item name accepted in state 6;
    /// tSprite and taylor_garden.Update read it.
    /// </summary>
    public string headwear;
    /// <summary>
    /// Set in Start and refreshed on every giveitem call, so a change to progressD after Start is
    /// seen when an item is given.
    /// </summary>
    public int dandeQuest;
    /// <summary>
    /// Set by giveitem and read by dontWantSay, which relies on giveitem having set it first.
    /// </summary>
    public string objectname;
    void Start()
    {
        deactivateBand();
        taylorstate = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressT;
        dandeQuest = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressD;
        headwear = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().headwear;

        playerName = GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName;
        // A stored 5 becomes 6 locally on load without writing progressT. Example: a cane at 4
        // writes 5; after the next load talk gives the cold-head line at 6, and the headwear step
        // writes 7 through taylorstateplus.
        if (taylorstate == 5)
        {
            taylorstate++;
        }
    }
    void talk()
    {
        // Resets the face before each line; tSprite skips it while the headwear is pot.
        tSprite("default");

        // A queststateR of 6 or more replaces every taylorstate line.
        if (queststateR >= 6)
        {

            switch (queststateR)
            {
                case 10:
                    // Membership is keyed by GameObject name and is added only by the grass branch
                    // in giveitem.
                    if (bandList.Contains(this.gameObject.name))
                    {
                        tSprite("closed");
                        play(this.GetComponent<taylorAudiomanager>().grumble2);
                        this.GetComponent<Text>().text = "Ugh. Let's get this over with already.";
                    }
                    else
                    {
                        play(this.GetComponent<taylorAudiomanager>().huh2);
                        this.GetComponent<Text>().text = "A counter band? Well I did play the trumpet in our military band! I would actually love to play again. But just like my innocence my trumpet was lost in the war.";
                    }
                    break;

                case 14:
                    play(this.GetComponent<taylorAudiomanager>().grr);
                    say("Can I go home now?");
                    break;
                default:
                    play(this.GetComponent<taylorAudiomanager>().wahh);
                    this.GetComponent<Text>().text = "I may not look like it but I'm at the brim of having a panic attack. This aggressively loud music triggers my PTSD. Make it stop!";
                    break;
            }
        }
        else
        {
            // talk advances only from 1, 2 and 7; 3, 4, 6 and 8 wait for items in giveitem, 5 is
            // reached by the cane and becomes 6 in Start, and 9 fades to End each time it is
            // talked to.
            switch (taylorstate)
            {
                case 1:
                    tSprite("closed");
                    play(this.GetComponent<taylorAudiomanager>().notnow);
                    this.GetComponent<Text>().text = playerName + ", you know I don't want you coming in here uninvited. I would throw you out myself but I'm too busy. Please leave me alone. ";
                    taylorstateplus();
                    break;
                case 2:

                    play(this.GetComponent<taylorAudiomanager>().listen2);
                    this.GetComponent<Text>().text = "Fine. If I can't make you leave could you at least entertain me! I'm literally dying of boredom.";
                    taylorstateplus();
                    break;
                case 3:
                    play(this.GetComponent<taylorAudiomanager>().grumble1);
                    this.GetComponent<Text>().text = "I can already feel my leg decaying...";
                    break;
                case 4:
                    play(this.GetComponent<taylorAudiomanager>().su);
                    this.GetComponent<Text>().text = "I think I'd rather go outside now. But I don't have a walking cane and I don't want to fall over random stuff lying behind the bookshelves again. Guess i'll just have to drown in self pity.";
                    nomore(true);
                    break;
                case 5:
                    play(this.GetComponent<taylorAudiomanager>().idunno);
                    this.GetComponent<Text>().text = "I'll meet you outside... or not.";
                    break;

                case 6:
                    play(this.GetComponent<taylorAudiomanager>().disgust);
                    this.GetComponent<Text>().text = "This was a terrible idea. My head is freezing. I lost my hair in the war, you know.";
                    break;

                case 7:
                    play(this.GetComponent<taylorAudiomanager>().iguess);
                    this.GetComponent<Text>().text = "Thanks, I guess.";
                    taylorstateplus();
                    break;
                case 8:
                    tSprite("closed");
                    play(this.GetComponent<taylorAudiomanager>().ohmy);
                    this.GetComponent<Text>().text = "You're just being so nice to me because you want to get me into bed, aren't you? It's ok. I'm used to being objectified for my looks and I wouldn't say no to some innocent fun. Too bad my little soldier doesn't salute on its own anymore. ";
                    nomore(true);
                    break;
                case 9:
                    Fader.FadeToLevel("End");
                    break;
                default:
                    break;
            }
        }
    }

    void giveitem()
    {
        tSprite("default");
        // Re-read here, unlike playerName, so a dandeQuest step taken after Start is already
        // visible.
        dandeQuest = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressD;

        // Stored in the field rather than a local so dontWantSay can read the same name.
        objectname = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname;

        if (queststateR >= 6)
        {
            // Only grass at queststateR 10 is accepted: members get a reminder, while newcomers
            // are added to bandList and emptypocket is called. Every other item in this mode gets
            // the leave line.
            if(queststateR == 10 && objectname == "grass")
            {
                if (bandList.Contains(this.gameObject.name))
                {
                    play(this.GetComponent<taylorAudiomanager>().grumble3);
                    this.GetComponent<Text>().text = "Yeah I already told you. I'm in! Please let's just get this over with!";
                }
                else
                {
                    tSprite("default");
                    play(this.GetComponent<taylorAudiomanager>().serious);
                    this.GetComponent<Text>().text = "Wait. This is all you could find? A grass trumpet? Are you...\nYou know what. Whatever. Let's just get this over with!";
                    bandList.Add(this.gameObject.name);
                    emptypocket();
                }
            }
            else
            {
                 tSprite("closed");
                play(this.GetComponent<taylorAudiomanager>().leave);
                this.GetComponent<Text>().text = "I really don't need this right now. Please leave.";
            }
        }

        else if (dandeQuest == 4 && objectname == "jacket")
        {
            // At dandeQuest 4 the jacket adds yesJacket; emptypocket is not called in this branch.
            play(this.GetComponent<taylorAudiomanager>().whatever);
            this.GetComponent<Text>().text = "Of course you can use my most valuable possession for your \"scarecat\". While you're at it why don't you take my dignity as well?";
            GameObject.FindGameObjectWithTag("Player").GetComponent<dandePermit>().scarecatPermit.Add("yesJacket");
        }

        else if(dandeQuest == 8 && objectname.Contains("_flower"))
        {
            // Contains("_flower") also matches cauli_flower_food, the only accepted name; any
            // other flower goes to dontWantSay and its sneeze line. Items without _flower at
            // dandeQuest 8 fall through to the taylorstate switch.
            if (objectname == "cauli_flower_food")
            {
                play(this.GetComponent<taylorAudiomanager>().iguess);
                emptypocket();
                this.GetComponent<Text>().text = "... When life gives you cauliflower.";
                GameObject.FindGameObjectWithTag("Player").GetComponent<dandePermit>().scarecatPermit.Add("flowerTaylor");
            }
            else
            {
                dontWantSay();
            }
        }
        else
        {


            // Only states 3, 4, 6 and 8 take items; the others reach the default sigh line.
            switch (taylorstate)
            {

                case 3:
                    if (objectname == "TV_back")
                    {
                        // Accepting TV_back removes TV_front from givenItems.given and re-enables
                        // it under interactables, then advances 3 to 4.
                        givenItems.given.Remove("TV_front");
                        GameObject.Find("interactables").transform.Find("TV_front").gameObject.active = true;

                        play(this.GetComponent<taylorAudiomanager>().hate);
                        emptypocket();
                        this.GetComponent<Text>().text = "A war movie? Wow. That's just perfect. Reliving my most traumatic experiences. Very sensible. You make me wanna have a second eyepatch.";
                        taylorstateplus();
                        nomore(false);
                    }
                    else
                    {
                        dontWantSay();
                    }
                    break;

                case 4:
                    switch (objectname)
                    {
                        case "umbrella":
                        case "hatstand":
                        case "lamp":
                        case "shovel":
                            play(this.GetComponent<taylorAudiomanager>().whatever);
                            emptypocket();
                            this.GetComponent<Text>().text = "Whatever. If I fall don't bother to pick me up.";
                            // Reads the same pick name again, so cane equals objectname;
                            // interact.cane receives it so taylor_garden can enable the child of
                            // that name, and the state moves from 4 to 5.
                            cane = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname;
                            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().cane = cane;
                            taylorstateplus();
                            break;
                        default:
                            dontWantSay();
                            break;
                    }
                    break;
                case 6:
                    switch (objectname)
                    {
                        case "pot":
                        case "wig":
                        // _food matches only that exact name, since switch cases compare whole
                        // strings.
                        case "_food":
                        case "cat_white":
                        case "catfetch_white":
                            tSprite("closed");
                            play(this.GetComponent<taylorAudiomanager>().sigh2);
                            emptypocket();

                            // headwear is set after the tSprite("closed") call above, so that face
                            // still shows even when the item is the pot; from here on tSprite
                            // ignores face changes while it is pot.
                            headwear = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname;
                            GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().headwear = headwear;

                            // The canvas taylor object needs a child named exactly like each
                            // accepted item; otherwise Find returns null and SetActive throws.
                            GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").transform.Find("thething").transform.Find("taylor").transform.Find(headwear).gameObject.SetActive(true);

                            this.GetComponent<Text>().text = "...";
                            nomore(false);
                            // 6 becomes 7, the value taylor_garden.Update watches to show the
                            // headwear.
                            taylorstateplus();
                            break;
                        default:
                            dontWantSay();
                            break;
                    }
                    break;

                case 8:


                    switch (objectname)
                    {
                        // Only viagra is accepted at 8; it moves the state to 9, where the next
                        // talk fades to End.
                        case "viagra":
                            tSprite("happy");
                            nomore(false);
                            play(this.GetComponent<taylorAudiomanager>().uugh);
                            emptypocket();
                            this.GetComponent<Text>().text = "I... I'm speechless. Let's go.";
                            taylorstateplus();
                            break;
                        default:
                            dontWantSay();
                            break;
                    }
                    break;
                default: play(this.GetComponent<taylorAudiomanager>().sigh); this.GetComponent<Text>().text = "Why are you like this?"; break;
            }
        }

    }

    void dontWantSay()
    {
        // Flowers are tested first, so they always get the allergy line.
        if (objectname.Contains("_flower"))
        {
            play(this.GetComponent<taylorAudiomanager>().sneeze1);
            say("AAA-tchim. I'm allergic to flowers. That's why I avoid being around Lenora. I'm afraid of sneezing and accidentally blowing all the seeds off her head.");
        }
        else
        {
            // Contains("cat") matches cat_ and catfetch_ names and any other name containing cat;
            // the white cat names are excluded because state 6 accepts them as headwear. Example:
            // catfetch_gray gets the scream, while catfetch_white falls to the refusal cycle.
            if (objectname.Contains("cat") && objectname != "cat_white" && objectname != "catfetch_white")
            {

                play(this.GetComponent<taylorAudiomanager>().wahh);
                say("AAAH. Put that away! Cats usually hate me. How do you think I lost my eye?");

            }
            else
            {
                // Each refusal sets the next value, 3 returns to 1, and a value outside 1 to 3
                // matches no case and changes nothing.
                switch (dontWant)
                {
                    case 1:
                        play(this.GetComponent<taylorAudiomanager>().why);
                        this.GetComponent<Text>().text = "I've seen so many terrible things and you show me this.";
                        dontWant = 2; break;
                    case 2:
                        play(this.GetComponent<taylorAudiomanager>().huh2);
                        this.GetComponent<Text>().text = "Are you really this short or just far away?";
                        dontWant = 3; break;
                    case 3:
                        tSprite("closed");
                        play(this.GetComponent<taylorAudiomanager>().sigh);
                        this.GetComponent<Text>().text = "Sigh...";
                        dontWant = 1; break;
                    default: break;

                }
            }
        }

    }
    /// <summary>
    /// Assigns the counter instead of incrementing it, so the local jump from 5 to 6 made in Start
    /// is carried into progressT on the next call.
    /// </summary>
    void taylorstateplus()
    {
        taylorstate++;
        GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressT = taylorstate;
    }

    void tSprite(string emote)
    {
        // avoid to cover up Pot
        if (headwear != "pot")
        {
            // headwear comes from Start or from state 6 in giveitem; any other value, null
            // included, lets the face pass on to sprite.
            sprite(emote);
        }
    }

}
