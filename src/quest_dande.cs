/*
 * Drives one character's dialogue and item reactions on top of NPC. The private talk answers a
 * conversation, and giveitem answers the item in the pocket, read from pick.objectname. Both use
 * two phases. Once the shared band counter queststateR reaches 6, they give band-related lines.
 * Before that they follow this character's own queststate, which moves forward only through
 * queststateplus. Progress depends on permit strings in the Player's scarecatPermit list and on
 * names recorded in givenItems.given by emptypocket. Nearly every step passes a flag to
 * canvasstuff.nomore: false when the state just advanced, true when it waits for something.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class quest_dande : NPC
{
	public string playerName;
	
	public int queststate;
	public List<string> permits;
	
	void Start ()
	{
		// The band check runs first. If it hides this object, the rest of Start still runs for
		// this call.
		deactivateBand();
		playerName = GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName;
		// queststate holds a copy of progressD; queststateplus increments both so they stay equal.
		queststate = GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressD;
		// permits refers to the same list as dandePermit, so permits granted later are seen here
		// without a refresh.
		permits = GameObject.FindGameObjectWithTag("Player").GetComponent<dandePermit>().scarecatPermit;
	}

	void Update ()
	{
		triggerIdle();
	}

	void talk()
	{
		// Resets the emote before any branch picks another.
		sprite("default");		
		if(queststateR >= 6)
		{
			sprite("almost");
			// State 10 is recruiting: the reply depends on whether giveitem has already added this
			// character to bandList. State 14 is after the performance. Every other state from 6
			// up gives the complaint about the music.
			switch (queststateR) {
				case 10:
						if(bandList.Contains(gameObject.name)){
						sprite("default");
						text.text = "Ok let's play some sweet music!";
						}
						else
						{
						sprite("default");
						text.text = "A counter band? Sure, if it's gonna make them stop. I tried playing the drums once. Would be fun to try again. I'd need something to drum on though.";
						}
				break;
				case 14:
					say("Now I remember why I stopped playing the drums. I'm terrible at this.");
				break;
				default:
					text.text = "I actually dig this music quite a bit but my flowers are way more sensitive. I wish Sam would turn it down a notch.";
				break;
			}			
		}
		else
		{
			// States 1, 3, 7, 9 and 10 advance just by talking. States 2, 4, 6 and 11 wait for
			// items, and state 12 ends the game. For example, talking at 1 greets and moves to 2,
			// where the character asks for fertilizer until giveitem accepts "catpoop".
			switch (queststate) {
				case 1:
					say("Oh hey there " + playerName + ". Whatchu doin' out here? Enjoying the sun, huh?");
					nomore(false);
					queststateplus();
				break;
				case 2:
					say("I'm just doing some gardening. Unfortunately I ran out of fertilizer.");
					nomore(true);
				break;
				case 3:
					sprite("almost");
					say("If anything I'm trying to keep those god damn cats as far away from my plants as possible. They're always diggin' up the whole garden. Just the other day one of them burried something by the tomatoes!");
					queststateplus();
				break;
				case 4:
					text.text = "I've been thinking about building a scarecrow to scare them off. A scarecat if you will. But I don't know where to get a framework, a body and a head to build such a thing.";
					nomore(true);
				break;
				case 5:
					// A "noYarn" permit moves the quest to 6, where the character sends the player
					// to win her over with a flower.
					if(permits.Contains("noYarn"))
					{
						sprite("almost");
						text.text = "She said WHAT?";
						nomore(false);
						queststateplus();

					}
					else
					{
						text.text = "Hallelujah! Now all that is missing is something to hold it all together. Think you might find something like that?";
						nomore(true);
					}
				break;
				case 6:
					sprite("mad");
					text.text = "I'll show her! I'mma be so nice to her she won't know what hit her. Go find out what her favorite flower is and bring it to her in my name! NOW!";
					nomore(true);
				break;
				case 7:
					text.text = "You know, I would have brought her the flower myself but she'd be screamin if I came close to her. I knew she didn't like me. But you think what she said is true? Are the others scared of me too?";
					queststateplus();
				break;
				case 8:
					// All three flower permits are needed; missing any one keeps the state at 8.
					if(permits.Contains("flowerWiebe") && permits.Contains("flowerTaylor") && permits.Contains("flowerRock"))
					{
						text.text = "Everyone loved my flowers? I can't tell you how happy that makes me. Thank you so much. I've never had anyone who would have cared enough for me to do all these things.";
						queststateplus();
						nomore(false);
					}
					else
					{
						text.text = "I wanna make this right. And you gonna help me! Please bring everyone their favorite flower in my name!";
						nomore(true);
					}
				break;
				// States 0 and 13 and above match no case here, so only the default emote changes.
				case 9:
					text.text = "I guess you deserve to know the truth. Danielle is right. I have been to prison. I just loose my cool at times that's all. The system didn't give a damn about me having a disorder so I sat behind bars a couple of times.";
					queststateplus();
				break;
				case 10:
					text.text = "Luckily my fourth time I found my passion for gardening and it has really helped me get my issues under control.";
					queststateplus();
				break;
				case 11:
					text.text = "Thank you for listening and thank you for being a friend. I guess there's only one person left to get a flower from me. Pick your favorite!";
					nomore(true);
				break;
				case 12:
					Fader.FadeToLevel("End");
				break;
			}
		}
	}

	void giveitem()
	{
		// The name of the held item, used by every check below.
		string objectname = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname;

		sprite("default");
		if(queststateR >= 6)
		{
			sprite("mad");
			text.text = "I'm busy trying to calm down my plants. This music disturbs them.";
			// Only a held "pot" at band state 10 gets through. The first time, the character is
			// added to bandList and the pot is taken; after that, only a confirmation is shown.
			if(queststateR == 10 && objectname == "pot")
			{
				if(bandList.Contains(gameObject.name)){
				sprite("default");
				text.text = "Let's do this!";
				}
				else
				{
				sprite("default");
				text.text = "Nice! This is gonna be fun";
				bandList.Add(gameObject.name);
				emptypocket();
				}
			}
		}
		else		
		{
			switch (queststate) {
				case 2:
					if(objectname == "catpoop")
					{
						text.text = "Boo, if you truly think I can use this literal crap as fertilizer you must really not know a lot about plants.";
						nomore(false);
						queststateplus();
					}
					else
					{
						dontWantSay();
					}
				break;
				case 4:
					// The scarecat needs a frame (hatstand or lamp, either one), a jacket and a
					// wig. Each part is taken only if its matching "yes" permit exists; otherwise
					// it stays in the pocket.
					if(objectname == "hatstand" || objectname == "jacket" || objectname == "lamp" || objectname == "wig"){
						switch (objectname) {
						case "lamp":
						case "hatstand":
							if(permits.Contains("yesHatstand"))
							{
								emptypocket();
								text.text = "This is perfect. Thank you!";
							}
							else
							{
								sprite("almost");
								text.text = "You can't just steal furniture. You gotta aks Steve first!";
							}
							break;
						case "jacket":
							if(permits.Contains("yesJacket"))
							{
								emptypocket();
								text.text = "He gave you permission to use this? He must like you.";
							}
							else
							{
								sprite("almost");
								text.text = "You can't just take a veteran's uniform! This is so disrespectful!";
							}
							break;
						case "wig":
							if(permits.Contains("yesWig"))
							{
								emptypocket();
								text.text = "I love this.";
							}
							else
							{
								sprite("almost");
								text.text = "What do you mean you didn't aks them for permission? You stealin stuff? That what you is? A thief?";
							}
							break;
						}

						// Runs after any of the four parts is offered, even a refused one. It
						// advances once given holds a frame plus the jacket and the wig. For
						// example, lamp, jacket and wig each accepted take the state from 4 to 5.
						if(givenItems.given.Contains("hatstand") || givenItems.given.Contains("lamp"))
						{
							if(givenItems.given.Contains("jacket") && givenItems.given.Contains("wig"))
							{
								queststateplus();
								nomore(false);
							}
						}
					}
					else
					{
						dontWantSay();
					}
				break;
				case 5:
					if(objectname == "yarn")
					{
						if(permits.Contains("noYarn"))
						{
							// Reuses talk's state 5 branch, which with "noYarn" present advances
							// to 6.
							talk();
						}
						else
						{
							sprite("mad");
							text.text = "You still not aksing for permission? I'mma open a can of whoop ass on you!";
						}
					}
					else
					{
						dontWantSay();
					}
				break;
				case 6:
					// Yarn is accepted here only with the "yesYarn" permit. Accepting it moves the
					// state to 7 and removes "scarecat" from the given list.
					if(objectname == "yarn" && permits.Contains("yesYarn"))
					{
						emptypocket();
						text.text = "She liked the flower? And she gave you the yarn!";
						queststateplus();
						givenItems.given.Remove("scarecat");
						nomore(false);
					}
					else
					{
						sprite("almost");
						text.text = "I'm really not in the mood for games right now.";
					}
				break;
				case 8:
				say("Don't give anything to me. You should be trying to find out which flowers the other like most. How? Idunno. Just experiment I guess.");
				break;
				case 11:
					// dandelion_flower gets its own line, and any other name containing "_flower"
					// also advances. Either way the state reaches 12, and the next talk fades to
					// "End".
					if(objectname == "dandelion_flower")
					{
						text.text = "That's my favorite too! I'm blushing! " + playerName + ", would you... Would you maybe wanna hang out more? I would love some help with the garden!";
						queststateplus();
						nomore(false);
					}
					else if(objectname.Contains("_flower"))
					{
						text.text = "Good choice! You know, today was a lot of fun. Maybe you could help me with garden stuff more often!";
						queststateplus();
						nomore(false);
					}
					else
					{
						say("You should know what a flower is by now.");
					}
				break;
				// All remaining states, such as 1, 3, 7, 9, 10 and 12, refuse any item through
				// dontWantSay.
				default:
					dontWantSay();
				break;
			}
		}
	}

	void dontWantSay()
	{
		// The checks below go in order: dirt first, then any "_flower", any "_food", the scarecat
		// states 4 and 5, and only then the rotating refusals.
		string objectname = GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>().objectname;
		sprite("almost");
		if(objectname == "dirt")
		{
			text.text = "I don't appreciate you diggin' up my garden...";
		}
		else if(objectname.Contains("_flower"))
		{
			sprite("default");
			text.text = "Smells nice, right? I live for the smell of freshly picked flowers.";
		}
		else if(objectname.Contains("_food"))
		{
			sprite("default");
			say("You hungry? Eat! Maybe You'll get as beefy and big as me someday...\nProbably not though.");
		}
		else if(queststate == 4 || queststate == 5)
		{
			sprite("default");
			say("Sorry but I don't see how this would be worked into a scarecat but I appreciate the effort.");
		}
		else
		{
		// Cycles three refusals 1→2→3→1 through the static dontWant, shared by all NPCs. Any other
		// value leaves the text unchanged.
		switch (dontWant) {
			case 1:
					text.text = "Ain't nobody got time for your bullcrap.";
					dontWant = 2;
			break;
			case 2:
					text.text = "Hell to the no.";
					dontWant = 3;
			break;
			case 3:
					text.text = "You tryin' to provoke me?";
					dontWant = 1;
			break;
			default:
			break;
		}
		}
	}

	void queststateplus()
	{
		// Bumps the Player's progressD along with the local copy, so a later Start reads the same
		// state back.
		queststate++;
		GameObject.FindGameObjectWithTag("Player").transform.GetComponent<interact>().progressD++;
	}
}
