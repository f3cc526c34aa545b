/*
 * Runs a second NPC whose dialogue follows two counters. The first is queststateR, read from the
 * Player's interact.progressR as in Quest_rock; the second is queststate, a personal counter
 * mirrored from progressW. From queststateR 6 on, talk and giveitem follow the shared band
 * storyline and ignore everything else. Below that, giveitem accepts lost items that raise
 * progressW through wiebequestplus and sets one-shot flags; talk then shows a flagged follow-up
 * line before falling back to the queststate line. dontWantSay handles refusals, checking for
 * flowers and food before a rotating set of three lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class quest_wiebe : NPC
{

	public string playerName;
	public string objectname;
	public int dandeQuest;
	/// <summary>
	/// actionfiguretalk, piggbanktalk and hatstandtalk are set by giveitem and cleared by talk once
	/// their follow-up line has been shown, so each follow-up appears once per give.
	/// </summary>
	bool actionfiguretalk;
	bool piggbanktalk;
	bool hatstandtalk;
	/// <summary>
	/// The default of 3 is replaced in Start by progressW.
	/// </summary>
	public int queststate = 3;

	// Use this for initialization
	void Start () {
        // queststateR has to be read here, before the state 6 check below, or that check would see
        // the field's earlier value.
        queststateR = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressR;
        deactivateBand();

        dandeQuest = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressD;
        playerName = GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName;
        queststate = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressW;

        // At state 6 the NPC calls out to the player through canvasstuff.talkToPerson as soon as
        // the scene starts, without waiting to be approached.
        if (queststateR == 6) {
            GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas").GetComponent<canvasstuff>().talkToPerson("wiebe", "Nurse Wiebe", "Heeeeey, " + playerName + ". Could you come here for a second?", "blush");
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void talk()
    {
        sprite("default");

        // The shared storyline takes priority. Once queststateR reaches 6, the one-shot flags and
        // the queststate lines are not checked at all.
        if (queststateR >= 6) {

            sprite("default");
            switch (queststateR) {
                case 6:
                    play(GetComponent<wiebeAudio>().oh);
                    GetComponent<Text>().text = "Sam hasn\'t even been playing for long and I\'ve already gotten complaints from the other residents about the volume. Could you maybe ask them to turn it down a bit?";
                    // In this block, cases 6, 8 and 9 always call queststateRplus, case 10 does so
                    // only conditionally, and cases 7 and 11 repeat.
                    queststateRplus();
                    nomore(false);
                    break;
                case 7:
                    sprite("blush");
                    play(GetComponent<wiebeAudio>().laugh);
                    GetComponent<Text>().text = "Me? No I\'m bad with confrontation. You\'re friends with them, right? You should talk to them!";
                    nomore(true);
                    break;
                case 8:
                    play(GetComponent<wiebeAudio>().hmm);
                    GetComponent<Text>().text = "Not be silenced, huh? You know, I\'m a musician too. So I totally get their urge to play really loudly. But there are other people living here!";
                    queststateRplus();
                    nomore(false);
                    break;
                case 9:
                    sprite("surprised");
                    play(GetComponent<wiebeAudio>().woah2);
                    GetComponent<Text>().text = "Wait that's it!";
                    queststateRplus();
                    break;
                case 10:
                    // State 10 moves on only once bandList holds all three of taylor, kittenhills
                    // and dande. Until then, it repeats the counter-band plan.
                    if (bandList.Contains("taylor") && bandList.Contains("kittenhills") && bandList.Contains("dande")){
                        sprite("surprised");
                        play(GetComponent<wiebeAudio>().woah);
                        say("Everyone\'s in? Ahh this is so exciting. ");

                        queststateRplus();
                        nomore(false);
                    }
                    else{ 
                        play(GetComponent<wiebeAudio>().yes);
                        GetComponent<Text>().text = "We\'ll just form a counter band, play even louder than Sam and show them that music is about togetherness, not... alone-ness... Now all we need is some band members.";
                        nomore(true);
                    }
                    break;
                case 11:
                    play(GetComponent<wiebeAudio>().thankYou2);
                    say("Ok go and warn Sam one last time and if they won\'t stop we\'ll blast them with our tune of resistance!");

                    nomore(true);
                    break;
                case 14:
                    play(GetComponent<wiebeAudio>().oh2);
                    say("We did it! Omedetou, " + playerName +".");
                    break;
                // States 12 and 13, and any value above 14, share the loud-music line.
                case 12:
                case 13:
                default:
                    sprite("blush");
                    play(GetComponent<wiebeAudio>().shocked);
                    GetComponent<Text>().text = "AAh this is so loud haha.";
                    break;

            }
        }
        else if (actionfiguretalk) {
            play(GetComponent<wiebeAudio>().die);
            GetComponent<Text>().text = "The only way to rescue her was passing Professor Kawashima\'s castle. The difficulty level was over 9000, but it was my destiny. Of course none of this actually happened. I wish I could connect to someone like that in real life though...";
            // At queststate 4, nomore(true) is skipped. This matches giveitem, which passes false
            // for the give that brings queststate to 4.
            if (queststate != 4) {
                nomore(true);
            }
            actionfiguretalk = false;
        }
        else if (hatstandtalk){
            sprite("blush");
            play(GetComponent<wiebeAudio>().sorry);
            GetComponent<Text>().text = "Wait... Ms. Leon asked for it? Why didn\'t you say so in the first place? Ha... ha. She can have anything she wants as long as she doesn\'t shout at me again.";
            nomore(true);
            hatstandtalk = false;
        }
        else if (piggbanktalk) {
            sprite("blush");
            play(GetComponent<wiebeAudio>().iLoveYou);
            emptypocket();
            GetComponent<Text>().text = "...I am more than just a nurse to you, aren\'t I? More than just a friend even? I\'m going to quit my job so we can be together! Thank you so much " + playerName + ".";
            piggbanktalk = false;
        }


        else
        {
            // For example, giving the piggybank at queststate 4 raises it to 5 and sets
            // piggbanktalk. The next talk shows the piggybank line above, and the talk after that
            // reaches case 5 and loads End.
            switch (queststate)
            {
                case 1:
                    play(GetComponent<wiebeAudio>().hello);
                    GetComponent<Text>().text = "Konichiwa " + playerName + ". How are you today?";
                    break;
                case 2:
                    sprite("blush");
                    play(GetComponent<wiebeAudio>().shit);
                    GetComponent<Text>().text = "I always lose my stuff. I\'m such a baka.";
                    break;
                case 3:
                    sprite("blush");
                    play(GetComponent<wiebeAudio>().senpai);
                    GetComponent<Text>().text = "I didn't know we had so much in common...";
                    break;
                case 4:
                    sprite("blush");
                    play(GetComponent<wiebeAudio>().thankYou2);
                    GetComponent<Text>().text = "Thank you for bringing me back all my stuff. It's sad because I'll probably have to sell it so I can afford to travel to Japan one day. I love this job but it doesn't pay much.";
                    nomore(true);
                    break;
                case 5:
                    Fader.FadeToLevel("End");
                    break;

                }

            }
        }

    void giveitem()
    {
        sprite("default");

        // The same Canvas Image pick lookup as in Quest_rock; dontWantSay also reads this field,
        // so it must be set first.
        objectname = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname;
        // checking if quest progress was achieved:

        if (queststateR >= 6){
            sprite("blush");
            play(GetComponent<wiebeAudio>().sad);
            GetComponent<Text>().text = "This music is stressing me out a bit. Can you show it to me later?";
        }
        else { 
            // Either hatstand or lamp counts while dandeQuest is 4. The yesHatstand entry is
            // added, and hatstandtalk is set so the next talk explains the permission.
            if (dandeQuest == 4 && (objectname == "hatstand" || objectname == "lamp")) {
            play(GetComponent<wiebeAudio>().oh3);
            GetComponent<Text>().text = "Obviously you can't just take furniture outside!";
            hatstandtalk = true;
            nomore(false);
            GameObject.FindGameObjectWithTag("Player").GetComponent<dandePermit>().scarecatPermit.Add("yesHatstand");
            }
        else if (dandeQuest == 8 && objectname.Contains("_flower")) {
            if (objectname == "forgetmenot_flower") { 
                sprite("blush");
                emptypocket();
                play(GetComponent<wiebeAudio>().hm2);
                GetComponent<Text>().text = "I feel called out. But I guess I do forget a lot of stuff, huh? This is a very gentle reminder. I didn\'t know she could be so sensitive. I guess I misjudged her.";
                GameObject.FindGameObjectWithTag("Player").GetComponent<dandePermit>().scarecatPermit.Add("flowerWiebe");
                }
            else{
                // Non-forgetmenot flowers go to dontWantSay, whose _flower check gives them the
                // flower refusal instead of the rotating lines.
                dontWantSay();
                }
            }
            else if (objectname == "comicbook")
            {
                play(GetComponent<wiebeAudio>().hmhm);
                emptypocket();
                GetComponent<Text>().text = "Wow! I love this edition of multiple punches, man! It\'s about a super strong guy who trained so much he got bald! I guess I better stick to being nonathletic, my blue hair means everything to me (\'^w^).";

                // comicbook, actionfigur and gameboy each call wiebequestplus. Starting from
                // progressW 1, giving all three in any order takes queststate to 2, 3 and 4. Only
                // the comicbook or gameboy give that lands on 4 passes false to nomore, whereas
                // actionfigur passes false every time.
                wiebequestplus();
                if(queststate == 4)                {
                nomore(false);}

            }
            else if (objectname == "actionfigur")
            {
                sprite("surprised");
                play(GetComponent<wiebeAudio>().sailormoon);
                emptypocket();
                GetComponent<Text>().text = "Impossibru! You found my waifu! I thought she was lost forever. I actually had a dream about her last night. We were having a picnic below a cherry blossom tree but suddenly a weird ninja with yellow hair and whisker marks kidnapped her.";
                nomore(false);
                wiebequestplus();
                actionfiguretalk = true;
                nomore(false);
            }
            else if (objectname == "gameboy")
            {
                sprite("surprised");
                play(GetComponent<wiebeAudio>().eeeh);
                GetComponent<Text>().text = "My Gameboy! I\'ve spent hundreds of hours with this thing. Not that I play at work or anything. That would be illegal. uwu";
                emptypocket();
                wiebequestplus();
                if (queststate == 4) { nomore(false);}
            }
            else if (objectname == "piggybank" && queststate == 4) {
                sprite("surprised");
                play(GetComponent<wiebeAudio>().what);


                GetComponent<Text>().text = "I... I\'m speechless. You would really pay for my trip? Accepting presents from residents would be unethical but...";
                nomore(false);
                wiebequestplus();
                piggbanktalk = true;
            }

            else
            {
                dontWantSay();
            }

        }
    }

    void dontWantSay()
    {


        // Contains matches the substring anywhere in the name, so any item with _flower or _food
        // in it is caught before the rotating lines. The food branch leaves dontWant unchanged.
        if (objectname.Contains("_flower")) {
            play(GetComponent<wiebeAudio>().oh4);
            sprite("surprised");
            GetComponent<Text>().text = "Put that back!! This flower is definitely a threat symbol...\nOr was it peace? Why can't I remember anything?\n(╯°□°）╯︵ ┻━┻";
        }
        else if (objectname.Contains("_food")) {
            play(GetComponent<wiebeAudio>().food);
            GetComponent<Text>().text = "Itadakimasu.";
        }
        else 
        switch (dontWant)
        {
            case 1:
                sprite("blush");
                GetComponent<Text>().text = "I\'m not allowed to accept presents from residents.";
                play(GetComponent<wiebeAudio>().oh2);
                dontWant = 2;
                break;
            case 2:
                GetComponent<Text>().text = "owo What\'s this?";
                    play(GetComponent<wiebeAudio>().hmm);
                dontWant = 3;
                break;
            case 3:
                sprite("blush");
                GetComponent<Text>().text = "Please put that back.";
                    play(GetComponent<wiebeAudio>().what2);
                dontWant = 1;
                break;
        }
    }

    /// <summary>
    /// Increments progressW on the Player's interact component and then reads it back, so after
    /// each call queststate equals the stored value.
    /// </summary>
    void wiebequestplus() {
        GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressW += 1;
		queststate = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressW;

    }





















}
