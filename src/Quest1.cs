/*
 * Runs the dialogue and item-giving logic for an NPC with a multi-step cat quest, plus side
 * branches for a scarecat errand and a counter band. Start copies progress and progressD from the
 * Player's interact component and the player name from the playerName-tagged object into fields,
 * and may advance the quest when the last scene was Room1. talk and giveitem both check the
 * inherited queststateR first, so a value of 6 or more overrides the personal quest; otherwise
 * giveitem checks dandeQuest items before switching on queststate. queststateplus moves the cached
 * queststate and interact.progress together, and dontWantSay supplies the rejection lines for
 * states 2, 3 and 6 to 9.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Quest1 : NPC
{
    /// <summary>
    /// Copied once in Start from the nameselect component and spliced into several lines, so a
    /// later change to that name is not seen by this component.
    /// </summary>
    public string playerName;
    /// <summary>
    /// Local copy of interact.progress that talk, giveitem and dontWantSay switch on, so it has to
    /// be advanced through queststateplus to keep the Player's counter in step.
    /// </summary>
    public int queststate;
    /// <summary>
    /// Read once in Start from interact.progressD; giveitem compares it to 5 and 6, so a step on
    /// that counter after Start is not seen until Start runs again.
    /// </summary>
    public int dandeQuest;

    void Start()
    {
        deactivateBand();
        playerName = GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName;
        // Start needs an active Player-tagged object with interact and LastScene components; if
        // none is found, FindGameObjectWithTag returns null and the chained calls throw.
        queststate = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progress;
        dandeQuest = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressD;

        // Returning from Room1 at state 5 clears the catfetch entries from givenItems.given,
        // re-enables the orange one in the scene and advances the quest. Example: state 5 on
        // entering from Room1 becomes 6 here, which puts talk on its gone-cats line and giveitem
        // on its catfetch deliveries.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<LastScene>().SceneName == "Room1" && queststate == 5)
        {
            givenItems.given.Remove("catfetch_brown_activate");
            givenItems.given.Remove("catfetch_white");
            givenItems.given.Remove("catfetch_orange");
            givenItems.given.Remove("catfetch_gray");

            // Transform.Find, unlike GameObject.Find, also returns inactive children, so
            // catfetch_orange can be located while disabled; the interactables root itself must be
            // active for GameObject.Find to see it.
            GameObject.Find("interactables").transform.Find("catfetch_orange").gameObject.active = true;
            // The bump to 6 is written to interact.progress as well, so the queststate == 5 test
            // fails and this branch does not run again on the next load.
            queststateplus();
        }
    }

    void Update()
    {
        // Checked every frame, so triggerIdle is called on each Update for as long as inBand stays
        // false.
        if (inBand == false)
        {
            triggerIdle();
        }
    }

    void talk()
    {
        // The queststateR mode takes priority over this NPC's own queststate, so while it is 6 or
        // more none of the quest cases below are reached.
        if (queststateR >= 6)
        {
            // mad is the fallback face: cases 10 and 14 replace it, while the default case keeps
            // it.
            sprite("mad");
            switch (queststateR)
            {
                case 10:
                    // Band membership is keyed by this GameObject's name, so it depends on the
                    // name staying the same; giveitem adds the name once a rattling item is
                    // accepted.
                    if (bandList.Contains(this.gameObject.name))
                    {
                        sprite("default");
                        play(this.GetComponent<Audio_Kittenhills>().laugh2);
                        this.GetComponent<Text>().text = "This is exciting. I wish Snowball the First were here to see this.";
                    }
                    else
                    {
                        sprite("surprised");
                        play(this.GetComponent<Audio_Kittenhills>().meownificant);
                        this.GetComponent<Text>().text = "A counter band? I'm not very musically inclined. But I probably could handle some minor percussion if you bring me something that rattles.";
                    }
                    break;

                case 14:
                    sprite("default");
                    play(this.GetComponent<Audio_Kittenhills>().purr);
                    say("This is delightful. I haven't danced like this since Snowball the First passed away. He was a magnificent dancer.");
                break;

                default:
                    play(this.GetComponent<Audio_Kittenhills>().outtaHere);
                    this.GetComponent<Text>().text = "Ugh this is so loud. I just want to listen to the radio in peace.";
                break;
            }


        }
        else
        {
            sprite("default");
            // Only cases 1, 4, 10, 11 and 12 advance the state from talk; 2 and 3 wait for
            // giveitem, 5 has no case and changes nothing, 6 to 9 wait for the cat deliveries, and
            // 13 fades to End. Example: at 10, three talks reach 13 and a fourth loads End.
            switch (queststate)
            {
                case 1:
                    play(this.GetComponent<Audio_Kittenhills>().hello);
                    this.GetComponent<Text>().text = "Hello " + playerName + ", my Dear. What a lovely day! I love your shirt. It reminds me of my favorite cat, Mr Snuffles. His eyes shine just as violet as this shirt of yours.";
                    nomore(false);
                    queststateplus();

                    break;
                case 2:
                    play(this.GetComponent<Audio_Kittenhills>().laugh1);
                    this.GetComponent<Text>().text = "Have I ever told you about that one time Think Think tried to eat him? I would draw a picture for you but unfortunately I don't have anything to draw with.";
                    nomore(true);
                    break;
                case 3:
                    // Enables an Image under the Canvas path; giveitem state 3 disables it again
                    // when cat_black is delivered. Each name in the chain must exist, or Find
                    // returns null and the next call throws.
                    GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").transform.Find("thething").transform.Find("kittenhills").transform.Find("Image").gameObject.SetActive(true);

                    play(this.GetComponent<Audio_Kittenhills>().misterSnuffles);
                    this.GetComponent<Text>().text = "Oh now I miss my favorite Snuffle Wuffle. You wouldn't bother to bring him to me, would you?";
                    nomore(true);
                    break;
                case 4:
                    sprite("surprised");
                    this.GetComponent<Text>().text = "Wait. You didn't let any of the others out, did you?";
                    nomore(true);
                    // Advancing to 5 means this case runs only once; state 5 then waits for the
                    // Room1 branch in Start.
                    queststateplus();

                    // Records the four other cat names in givenItems.given; Start later removes
                    // the matching catfetch_ names when returning from Room1 at state 5.
                    givenItems.given.Add("cat_brown");
                    givenItems.given.Add("cat_white");
                    givenItems.given.Add("cat_orange");
                    givenItems.given.Add("cat_gray");
                    break;
                // States 6 to 9 give the same line; the number of cats delivered only changes
                // which of these states applies.
                case 6:
                    sprite("surprised");
                    play(this.GetComponent<Audio_Kittenhills>().catastrophe);
                    this.GetComponent<Text>().text = "What do you mean they're gone? What a catastrophe. You have to find them, " + playerName + ".";
                    break;
                case 7:
                    sprite("surprised");
                    play(this.GetComponent<Audio_Kittenhills>().catastrophe);
                    this.GetComponent<Text>().text = "What do you mean they're gone? What a catastrophe. You have to find them, " + playerName + ".";
                    break;
                case 8:
                    sprite("surprised");
                    play(this.GetComponent<Audio_Kittenhills>().catastrophe);
                    this.GetComponent<Text>().text = "What do you mean they're gone? What a catastrophe. You have to find them, " + playerName + ".";
                    break;
                case 9:
                    sprite("surprised");
                    play(this.GetComponent<Audio_Kittenhills>().catastrophe);
                    this.GetComponent<Text>().text = "What do you mean they're gone? What a catastrophe. You have to find them, " + playerName + ".";

                    break;
                case 10:
                    play(this.GetComponent<Audio_Kittenhills>().meownificant);
                    this.GetComponent<Text>().text = "Oh thank goodness. You really did it. I never thought anybody would ever care for me or my cats this much.";
                    // From 10 onward each talk advances one step with no item needed.
                    queststateplus();

                    break;
                case 11:
                    play(this.GetComponent<Audio_Kittenhills>().iLoveMyCats);
                    this.GetComponent<Text>().text = "You've proven yourself to be a very good friend, " + playerName + ". You know I really can't handle them on my own anymore. I even thought about giving them away. But with you by my side this could actually work!";
                    queststateplus();
                    break;
                case 12:
                    play(this.GetComponent<Audio_Kittenhills>().purr);
                    this.GetComponent<Text>().text = "Would you want to become part of this family?";
                    queststateplus();
                    break;
                case 13:
                    // State 13 does not advance, so each talk at 13 calls FadeToLevel again.
                    Fader.FadeToLevel("End");
                    break;
                default:
                    break;
            }

        }
    }

    void giveitem()
    {
        sprite("default");
        // Reads the held item's name from the pick component on the Canvas child Image; every
        // branch below compares against this string, and a null name would make the Contains call
        // in state 3 throw.
        string objectname = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname;

        // In the queststateR mode every item first gets the hands-over-ears refusal; only a
        // rattling item at queststateR 10 replaces it, with one line for band members and another
        // for newcomers.
        if (queststateR >= 6)
        {
            sprite("mad");
            this.GetComponent<Text>().text = "I can't take your presents right now. I need my hands to cover my ears!";

            //counter-band
            if(queststateR == 10)
            {
                // keys, viagra and piggybank count as rattling items; a newcomer's name is added
                // to bandList and emptypocket is called, while a member gets only a reply.
                if (objectname == "keys" || objectname == "viagra" || objectname == "piggybank")
                    {
                    if (bandList.Contains(this.gameObject.name))
                    {
                        play(this.GetComponent<Audio_Kittenhills>().dontThinkSo);
                        this.GetComponent<Text>().text = "I don't need more stuff to rattle with. Thank you.";
                    }
                    else
                    {
                        sprite("default");
                        play(this.GetComponent<Audio_Kittenhills>().wow);
                        this.GetComponent<Text>().text = "This will work. I'm excited.";
                        bandList.Add(this.gameObject.name);
                        emptypocket();
                    }
                }
            }
        }

        else if(dandeQuest == 5 && objectname == "yarn")
        {
            // At dandeQuest 5 yarn is refused and noYarn goes into the Player's
            // dandePermit.scarecatPermit; emptypocket is not called here, unlike the viola branch.
            play(this.GetComponent<Audio_Kittenhills>().ofcnot);
            sprite("mad");
            this.GetComponent<Text>().text = "There is no way I will give her anything. I don't trust this person and you shouldn't either! I heard she's been to prison! She is dangerous, I'm telling you. If you know what's good for you you'll keep your distance.";
            GameObject.FindGameObjectWithTag("Player").GetComponent<dandePermit>().scarecatPermit.Add("noYarn");
        }
        else if (dandeQuest == 6 && objectname == "viola_flower")
        {
            // At dandeQuest 6 the viola is accepted, emptypocket is called and yesYarn is added;
            // these dandeQuest checks come before the queststate switch, so they win in every
            // quest state while queststateR is below 6.
            play(this.GetComponent<Audio_Kittenhills>().whyThank);
            emptypocket();
            sprite("surprised");
            this.GetComponent<Text>().text = "Oh my. Are these for me? How did you know violas were my favorite flower? What do you mean these are from her? I suppose she is making an effort. Tell her she can have the yarn!";
            GameObject.FindGameObjectWithTag("Player").GetComponent<dandePermit>().scarecatPermit.Add("yesYarn");
        }
        else
        { 
            // Only states 2, 3 and 6 to 9 have item handling; every other state, such as 1, 4, 5
            // and 10 on, falls to the default line.
            switch (queststate)
            {
                case 2:
                    // Four drawing items are accepted; _food matches only that exact name here,
                    // since == is used rather than Contains.
                    if (objectname == "lippenstift" || objectname == "ketchup_food" || objectname == "_food" || objectname == "dirt")
                    {
                        play(this.GetComponent<Audio_Kittenhills>().perfect);
                        this.GetComponent<Text>().text = "Why thank you. I love experimenting with new mediums.";
                        emptypocket();
                        nomore(false);
                        // 2 becomes 3, where talk switches to asking for Mr Snuffles.
                        queststateplus();
                    }
                    else
                    {
                        dontWantSay();
                    }
                    break;

                case 3:
                    // Contains("cat_") matches the cat_ names but not catfetch_ names, which have
                    // no underscore right after cat, so catfetch items go to dontWantSay. Only
                    // cat_black advances to 4; the other known cat_ names get a reaction and keep
                    // the state, and an unknown cat_ name changes no text.
                    if (objectname.Contains("cat_"))
                    {
                        switch (objectname)
                        {
                            case "cat_black":
                                // Swaps the Image enabled in talk state 3 for the cat_black
                                // picture.
                                GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").transform.Find("thething").transform.Find("kittenhills").transform.Find("Image").gameObject.SetActive(false);
                                GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").transform.Find("thething").transform.Find("kittenhills").transform.Find("cat_black").gameObject.SetActive(true);

                                play(this.GetComponent<Audio_Kittenhills>().hiMyBoy);
                                this.GetComponent<Text>().text = "You’re a gem, " + playerName + ".";
                                emptypocket();
                                queststateplus();
                                nomore(false);
                                break;

                            case "cat_orange":
                                sprite("mad");
                                this.GetComponent<Text>().text = "I love Ah Tsai but I asked for Mr Snuffles.";
                                play(this.GetComponent<Audio_Kittenhills>().idiot);
                                break;
                            case "cat_brown":
                                sprite("surprised");
                                this.GetComponent<Text>().text = "That's Snowball!";
                                play(this.GetComponent<Audio_Kittenhills>().snowball);
                                break;
                            case "cat_white":
                                sprite("surprised");
                                this.GetComponent<Text>().text = "Sir Meowington?";
                                play(this.GetComponent<Audio_Kittenhills>().sirMeowington);
                                break;
                            case "cat_gray":
                                this.GetComponent<Text>().text = "Hihi. You didn't mistake Think Think for Mr Snuffles, did you?";
                                play(this.GetComponent<Audio_Kittenhills>().thinkthinK);
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        dontWantSay();
                    }
                    break;


                case 6:
                case 7:
                case 8:
                case 9:
                    // Any of the four catfetch names is accepted; each acceptance shows that cat's
                    // picture, calls emptypocket and advances one step, so four deliveries take 6
                    // to 10.
                    if (objectname == "catfetch_orange" || objectname == "catfetch_brown" || objectname == "catfetch_white" || objectname == "catfetch_gray")
                    {
                        switch (objectname)
                        {
                            case "catfetch_orange":
                                GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").transform.Find("thething").transform.Find("kittenhills").transform.Find("cat_orange").gameObject.SetActive(true);

                                sprite("surprised");
                                play(this.GetComponent<Audio_Kittenhills>().ahtsai);
                                this.GetComponent<Text>().text = "Ah Tsai. Where Have you been?";
                                break;
                            case "catfetch_brown":

                                GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").transform.Find("thething").transform.Find("kittenhills").transform.Find("cat_brown").gameObject.SetActive(true);

                                this.GetComponent<Text>().text = "I was worried sick about you.";
                                play(this.GetComponent<Audio_Kittenhills>().snowball);
                                break;
                            case "catfetch_white":
                                GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").transform.Find("thething").transform.Find("kittenhills").transform.Find("cat_white").gameObject.SetActive(true);

                                this.GetComponent<Text>().text = "Sir Meowington. I feared you might have found the same fate as Lady Meowington.";
                                play(this.GetComponent<Audio_Kittenhills>().sirMeowington);
                                break;
                            case "catfetch_gray":
                                GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").transform.Find("thething").transform.Find("kittenhills").transform.Find("cat_gray").gameObject.SetActive(true);
                                this.GetComponent<Text>().text = "Oh Think Think. How I've missed you.";
                                play(this.GetComponent<Audio_Kittenhills>().ohthinkthink);
                                break;
                        }
                        emptypocket();
                        queststateplus();

                    }
                    else
                    {
                        dontWantSay();
                    }

                    // Checked after the increment, so it is true on the delivery that moves 9 to
                    // 10; talk state 10 then gives the thank-you line.
                    if (queststate == 10)
                    {
                        nomore(false);
                    }
                    break;
                // Also covers the states with no item logic, such as 1, 4 and 5.
                default: this.GetComponent<Text>().text = "It's lovely, sweetheart. But please shove it in someone else's face."; break;
            }

        }
    }
    /// <summary>
    /// Flowers get a flower line; anything else gets the state 2 or 3 line, or else one of the
    /// three refusals in turn.
    /// </summary>
    void dontWantSay()
    {
        // Reads the item name itself from the same pick component that giveitem read, rather than
        // taking it as a parameter.
        string objectname = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname;
        // mad is overridden to surprised only in the flower branch.
        sprite("mad");

        // Flowers are checked first, so a flower gets the Lenora line even in states 2 and 3; the
        // dandeQuest 6 viola case is handled in giveitem before this method is reached.
        if (objectname.Contains("_flower"))
        {
            play(this.GetComponent<Audio_Kittenhills>().oh);
            sprite("surprised");

            if (objectname == "viola_flower")
            {
                say("Violas are my favorite flowers but Lenora would probably beat you up if she knew you're picking her flowers.");
            }
            else
            {

                say("Lenora would probably beat you up if she knew you're picking her flowers.");
            }


        }
        else if (queststate == 2)
        {
            this.GetComponent<Text>().text = "I can't draw with that.";
            play(this.GetComponent<Audio_Kittenhills>().kidding);
        }

        else if (queststate == 3)
        {
            this.GetComponent<Text>().text = "Is this some sort of joke? That’s not Mr Snuffles.";
            play(this.GetComponent<Audio_Kittenhills>().cattitude);
        }

        else
        {

            // dontWant cycles 1, 2, 3, 1, so repeated junk gives the three refusals in turn; a
            // value outside 1 to 3 matches no case and leaves both the text and dontWant as they
            // were.
            switch (dontWant)
            {
                case 1:
                    this.GetComponent<Text>().text = "I don't want your trash.";
                    play(this.GetComponent<Audio_Kittenhills>().dontWantThat);
                    dontWant = 2; break;
                case 2:
                    play(this.GetComponent<Audio_Kittenhills>().chh);
                    this.GetComponent<Text>().text = "Don't challenge me, honey!";
                    dontWant = 3; break;
                case 3:
                    this.GetComponent<Text>().text = "Would you stop messing around, please?";
                    play(this.GetComponent<Audio_Kittenhills>().stop);
                    dontWant = 1; break;

                default:  break;

            }
        }
        
    }
    /// <summary>
    /// Both counters move by one per call; Start copies progress back into queststate, so the
    /// Player's value is the one carried from one Start to the next.
    /// </summary>
    void queststateplus()
    {
        queststate++;
        GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progress++;
    }

}
