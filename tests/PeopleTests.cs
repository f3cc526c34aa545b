/*
 * Plays through each person's dialogue, quests and the band story. Meet builds Room3, sets the
 * player's counters and the static band state, and calls Again, which destroys the room's person
 * and makes a fresh one so it reads those counters. Act and Play then feed space presses and
 * items, while Emote and Effects read the portrait, permits, band list, pocket and band state.
 * NPC.queststateR, NPC.bandList, givenItems.given and pick.holding are statics shared by every
 * person. The long tests set queststateR by hand to jump between stages of the band story.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PeopleTests
{
    /// <summary>
    /// Set by Meet and replaced by each Again; every helper below reads these two.
    /// </summary>
    static GameObject player, person;
    static Transform Box { get { return GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas/thething"); } }
    static interact Me { get { return player.GetComponent<interact>(); } }
    static UnityEngine.Audio.AudioMixer Mix { get { return GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mix; } }

    // Room3 with this person, made after the player's counters were set, and the player beside them.
    static void Meet<T>(string name, string nametag, Type voices, int state = 1, int bandState = 0, int dandeQuest = 1) where T : NPC
    {
        player = World.Room3();
        // The room's own person is taken only so that Again has something to destroy before making
        // the person under test.
        person = GameObject.Find("kittenhills");
        (Me.progress, Me.progressT, Me.progressW, Me.progressD, Me.progressR, NPC.queststateR) = (state, state, state, dandeQuest, bandState, bandState);
        // By this point the counters are set: state goes to progress, progressT and progressW
        // alike, dandeQuest goes to progressD, and bandState goes to both progressR and
        // NPC.queststateR. From band state 13 the person is made as a band member, as the last
        // test shows.
        Again<T>(name, nametag, voices, bandState >= 13);
    }

    // The person in the room made anew, as the next scene that holds them makes them.
    static void Again<T>(string name, string nametag, Type voices, bool inBand = false) where T : NPC
    {
        UnityEngine.Object.Destroy(person);
        // This frame lets the destroy take effect before the new person is made. The second frame
        // lets the new person react to the counters, as the call at band state 6 shows with no key
        // pressed, and then the trigger puts the player beside it.
        Host.Frame();
        person = Scenes.Person(name, nametag, typeof(T), voices);
        person.GetComponent<NPC>().inBand = inBand;
        Host.Frame();
        Host.Trigger("Enter", player, person);
    }

    // "space" talks; another word is an item, picked up in the room and given with q once the box is closed.
    static string Act(string actions)
    {
        // Actions are comma-separated. For an item, any open box is closed with space, the item is
        // made under interactables, the player steps into its trigger and q picks it up. The q at
        // the end of the loop then offers it to the person, so "comb,comb" offers a comb twice.
        foreach (string action in actions.Split(','))
        {
            if (action != "space")
            {
                if (Box.gameObject.active) Host.Frame("space");
                GameObject item = Scenes.Item(action, action, "", GameObject.Find("interactables").transform);
                Host.Trigger("Enter", player, item);
                Host.Frame("q");
            }
            // For "space", this is the only key sent.
            Host.Frame(action == "space" ? "space" : "q");
        }
        // The text is read even when the box is closed, so callers check separately whether it is
        // open.
        return Box.Find("Text").GetComponent<Text>().text;
    }

    // Steps "actions|the line then shown", or "actions|" when the box is then closed.
    static void Play(params string[] steps)
    {
        foreach (string step in steps)
        {
            // Each step splits at the bar. The box must be open exactly when the expected text is
            // non-empty, and StartsWith with empty expected text always passes, so "space|" only
            // checks that the box closed.
            string[] s = step.Split('|');
            string text = Act(s[0]);
            Assert.True(Box.gameObject.active == (s[1] != ""), step);
            Assert.StartsWith(s[1], text);
        }
    }

    static string Emote()
    {
        // Reports the first active emote under the current person's portrait, or null when none is
        // active.
        Transform emotes = Box.Find(person.name + "/emotes");
        for (int i = 0; i < emotes.childCount; i++)
            if (emotes.GetChild(i).gameObject.active) return emotes.GetChild(i).name;
        return null;
    }

    static string Pocket { get { return GameObject.FindGameObjectWithTag("Canvas").transform.Find("PocketItemName").GetComponent<Text>().text; } }

    // The permits, the band, the pocket and the band state.
    static string Effects()
    {
        // Four fields joined by bars. For example, "|kittenhills|piggybank|10" means no permits,
        // one band member, a piggybank still pocketed and band state 10.
        return string.Join(" ", Me.GetComponent<dandePermit>().scarecatPermit) + "|" + string.Join(" ", NPC.bandList) + "|" + Pocket + "|" + NPC.queststateR;
    }

    static void Branch<T>(string name, string nametag, Type voices, int bandState, int state, int dandeQuest, string actions, string line, string emote, string effects) where T : NPC
    {
        // Every branch row thus starts its person from a fresh Room3 with the given counters.
        Meet<T>(name, nametag, voices, state, bandState, dandeQuest);
        Assert.StartsWith(line, Act(actions));
        Assert.Equal(emote, Emote());
        Assert.Equal(effects, Effects());
    }

    [Fact]
    public void MsMaoFromTheGreetingToTheEnd()
    {
        Meet<Quest1>("kittenhills", "Ms. Mao", typeof(Audio_Kittenhills));
        // The lipstick given last leaves the pocket empty, clears holding and the pocket image,
        // and is recorded in givenItems.given.
        Play("space|Hello Anna Banana, my Dear.", "space|Have I ever told you", "space|", "lippenstift|Why thank you.");
        Assert.Equal(("", false), (Pocket, pick.holding));
        Assert.Contains("lippenstift", givenItems.given);
        Assert.Null(GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<Image>().sprite);
        Play("space|Oh now I miss my favorite Snuffle Wuffle.");
        Assert.True(Box.Find("kittenhills/Image").gameObject.active);
        // Giving the black cat swaps the portrait's Image for the cat. The next two lines end the
        // first quest and record cat_gray as given.
        Play("cat_black|You’re a gem, Anna Banana.");
        Assert.True(Box.Find("kittenhills/cat_black").gameObject.active && !Box.Find("kittenhills/Image").gameObject.active);
        Play("space|Wait. You didn't let any of the others out", "space|");
        Assert.Contains("cat_gray", givenItems.given);

        // The orange cat is placed before the person is remade. With LastScene set to Room1, the
        // new person raises progress to 6, the cat stays visible and the other cats stay ungiven.
        GameObject orange = Scenes.Item("catfetch_orange", "Ah Tsai", "", GameObject.Find("interactables").transform);
        Host.Frame();
        Me.GetComponent<LastScene>().SceneName = "Room1";
        Again<Quest1>("kittenhills", "Ms. Mao", typeof(Audio_Kittenhills));
        Assert.True(orange.active);
        Assert.DoesNotContain("catfetch_white", givenItems.given);
        Assert.Equal(6, Me.progress);
        // Each returned cat draws its own line. Afterwards all four cats show on the portrait,
        // progress is 13 and the next frame loads End.
        Play("space|What do you mean they're gone?", "catfetch_orange|Ah Tsai.", "catfetch_brown|I was worried sick", "catfetch_white|Sir Meowington. I feared",
            "catfetch_gray|Oh Think Think.", "space|Oh thank goodness.", "space|You've proven yourself", "space|Would you want to become part", "space|Would you want");
        foreach (string cat in new[] { "cat_orange", "cat_brown", "cat_white", "cat_gray" }) Assert.True(Box.Find("kittenhills/" + cat).gameObject.active);
        Assert.Equal(13, Me.progress);
        Host.Frame();
        Assert.Equal("End", World.Scene);
    }

    /// <summary>
    /// Rows are band state, quest state, dande quest, actions, the opening of the line, emote and
    /// effects. From band state 7, band talk replaces quest talk and presents are refused; at 10
    /// the first accepted item adds the person to bandList and a second one stays pocketed. Dande
    /// quest 5 or 6 decides whether the yarn or the viola grants noYarn or yesYarn. Unwanted items
    /// cycle through three replies, so the fourth comb brings back the first reply.
    /// </summary>
    [Theory]
    [InlineData(7, 1, 1, "space", "Ugh this is so loud", "mad", "|||7")]
    [InlineData(10, 1, 1, "space", "A counter band? I'm not very", "surprised", "|||10")]
    [InlineData(14, 1, 1, "space", "This is delightful.", "default", "|||14")]
    [InlineData(10, 1, 1, "keys", "This will work. I'm excited.", "default", "|kittenhills||10")]
    [InlineData(10, 1, 1, "keys,piggybank", "I don't need more stuff to rattle with.", "mad", "|kittenhills|piggybank|10")]
    [InlineData(7, 1, 1, "keys", "I can't take your presents right now.", "mad", "||keys|7")]
    [InlineData(0, 1, 5, "yarn", "There is no way I will give her anything.", "mad", "noYarn||yarn|0")]
    [InlineData(0, 1, 6, "viola_flower", "Oh my. Are these for me?", "surprised", "yesYarn|||0")]
    [InlineData(0, 2, 1, "comb", "I can't draw with that.", "mad", "||comb|0")]
    [InlineData(0, 2, 1, "viola_flower", "Violas are my favorite flowers", "surprised", "||viola_flower|0")]
    [InlineData(0, 6, 1, "daisy_flower", "Lenora would probably beat you up", "surprised", "||daisy_flower|0")]
    [InlineData(0, 3, 1, "comb", "Is this some sort of joke?", "mad", "||comb|0")]
    [InlineData(0, 3, 1, "cat_orange", "I love Ah Tsai but I asked for Mr Snuffles.", "mad", "||cat_orange|0")]
    [InlineData(0, 6, 1, "comb", "I don't want your trash.", "mad", "||comb|0")]
    [InlineData(0, 6, 1, "comb,comb", "Don't challenge me, honey!", "mad", "||comb|0")]
    [InlineData(0, 6, 1, "comb,comb,comb", "Would you stop messing around, please?", "mad", "||comb|0")]
    [InlineData(0, 6, 1, "comb,comb,comb,comb", "I don't want your trash.", "mad", "||comb|0")]
    [InlineData(0, 1, 1, "comb", "It's lovely, sweetheart.", "default", "||comb|0")]
    public void MsMaosBranches(int bandState, int state, int dandeQuest, string actions, string line, string emote, string effects)
    {
        Branch<Quest1>("kittenhills", "Ms. Mao", typeof(Audio_Kittenhills), bandState, state, dandeQuest, actions, line, emote, effects);
    }

    [Fact]
    public void MrTaylorFromTheTVToTheEnd()
    {
        Meet<TailorQuest>("taylor", "Mr. Taylor", typeof(taylorAudiomanager));
        // TV_front, made before the talk, stays visible and is never recorded as given, while
        // TV_back is what the person takes. The umbrella then sets cane and raises progressT to 5.
        GameObject front = Scenes.Item("TV_front", "TV", "", GameObject.Find("interactables").transform);
        Play("space|Anna Banana, you know I don't want you", "space|", "space|Fine. If I can't make you leave", "space|",
            "space|I can already feel my leg decaying", "TV_back|A war movie?", "space|I think I'd rather go outside now.", "umbrella|Whatever. If I fall");
        Assert.True(front.active);
        Assert.DoesNotContain("TV_front", givenItems.given);
        Assert.Equal(("umbrella", 5), (Me.cane, Me.progressT));

        // Remaking the person resumes the quest from progressT 5.
        Again<TailorQuest>("taylor", "Mr. Taylor", typeof(taylorAudiomanager));
        Play("space|", "space|This was a terrible idea.", "wig|...", "space|Thanks, I guess.", "space|You're just being so nice", "viagra|I... I'm speechless. Let's go.");
        Assert.Equal("happy", Emote());
        Assert.True(Box.Find("taylor/wig").gameObject.active);
        // The last gift puts the wig on both the portrait and the player's headwear, with
        // progressT at 9. The same line shows once more, then End loads.
        Assert.Equal(("wig", 9), (Me.headwear, Me.progressT));
        Play("space|I... I'm speechless.");
        Host.Frame();
        Assert.Equal("End", World.Scene);
    }

    [Fact]
    public void MrTaylorKeepsThePotOverASceneLoad()
    {
        // State 6 starts at the pot stage. The pot given before the remake still counts, so the
        // remade person accepts the last item at once, this time with the closed emote.
        Meet<TailorQuest>("taylor", "Mr. Taylor", typeof(taylorAudiomanager), state: 6);
        Play("pot|...", "space|Thanks, I guess.", "space|You're just being so nice");
        Again<TailorQuest>("taylor", "Mr. Taylor", typeof(taylorAudiomanager));
        Play("viagra|I... I'm speechless. Let's go.");
        Assert.Equal("closed", Emote());
    }

    /// <summary>
    /// Same row layout as above. Grass at band state 10 joins once and a second grass stays
    /// pocketed, while "pot,space" at state 6 ends on the thanks line with the pot gone from the
    /// pocket. Combs cycle through three replies, the third with the closed emote.
    /// </summary>
    [Theory]
    [InlineData(7, 1, 1, "space", "I may not look like it", "default", "|||7")]
    [InlineData(10, 1, 1, "space", "A counter band? Well I did play the trumpet", "default", "|||10")]
    [InlineData(14, 1, 1, "space", "Can I go home now?", "default", "|||14")]
    [InlineData(10, 1, 1, "grass", "Wait. This is all you could find?", "default", "|taylor||10")]
    [InlineData(10, 1, 1, "grass,grass", "Yeah I already told you. I'm in!", "default", "|taylor|grass|10")]
    [InlineData(7, 1, 1, "grass", "I really don't need this right now.", "closed", "||grass|7")]
    [InlineData(0, 1, 4, "jacket", "Of course you can use my most valuable", "default", "yesJacket||jacket|0")]
    [InlineData(0, 1, 8, "cauli_flower_food", "... When life gives you cauliflower.", "default", "flowerTaylor|||0")]
    [InlineData(0, 1, 8, "rose_flower", "AAA-tchim.", "default", "||rose_flower|0")]
    [InlineData(0, 3, 1, "cat_gray", "AAAH. Put that away!", "default", "||cat_gray|0")]
    [InlineData(0, 3, 1, "comb", "I've seen so many terrible things", "default", "||comb|0")]
    [InlineData(0, 3, 1, "comb,comb", "Are you really this short", "default", "||comb|0")]
    [InlineData(0, 3, 1, "comb,comb,comb", "Sigh...", "closed", "||comb|0")]
    [InlineData(0, 3, 1, "comb,comb,comb,comb", "I've seen so many terrible things", "default", "||comb|0")]
    [InlineData(0, 1, 1, "comb", "Why are you like this?", "default", "||comb|0")]
    [InlineData(0, 6, 1, "pot,space", "Thanks, I guess.", "closed", "|||0")]
    public void MrTaylorsBranches(int bandState, int state, int dandeQuest, string actions, string line, string emote, string effects)
    {
        Branch<TailorQuest>("taylor", "Mr. Taylor", typeof(taylorAudiomanager), bandState, state, dandeQuest, actions, line, emote, effects);
    }

    [Fact]
    public void NurseWiebeFromTheGameboyToTheEnd()
    {
        Meet<quest_wiebe>("wiebe", "Nurse Wiebe", typeof(wiebeAudio));
        // Four lost items are returned in order, each answered by its own line. After the
        // piggybank, progressW is 5 and the pocket is empty; the final line then repeats before
        // End loads.
        Play("space|Konichiwa Anna Banana.", "gameboy|My Gameboy!", "space|", "space|I always lose my stuff.", "actionfigur|Impossibru!",
            "space|The only way to rescue her", "comicbook|Wow! I love this edition", "space|Thank you for bringing me back all my stuff.",
            "piggybank|I... I'm speechless. You would really pay", "space|...I am more than just a nurse");
        Assert.Equal((5, ""), (Me.progressW, Pocket));
        Play("space|...I am more than just a nurse");
        Host.Frame();
        Assert.Equal("End", World.Scene);
    }

    [Fact]
    public void NurseWiebeCallsAtBandState6AndStartsTheCounterBandWhenAllAreIn()
    {
        Meet<quest_wiebe>("wiebe", "Nurse Wiebe", typeof(wiebeAudio), bandState: 6);
        // At band state 6 this line shows right after meeting, with no key pressed and with the
        // blush emote.
        Assert.Equal("Heeeeey, Anna Banana. Could you come here for a second?", Box.Find("Text").GetComponent<Text>().text);
        Assert.Equal("blush", Emote());
        // Three others in bandList and queststateR at 10 let two presses start the counter band,
        // raising progressR to 11.
        NPC.bandList.AddRange(new[] { "taylor", "kittenhills", "dande" });
        NPC.queststateR = 10;
        Play("space|", "space|Everyone's in?");
        Assert.Equal(11, Me.progressR);
    }

    /// <summary>
    /// In these rows the band state itself can move, as the last field shows: 6 with two spaces
    /// becomes 7, 8 becomes 9 and 9 becomes 10. After the hatstand, three spaces bring the greeting
    /// back while yesHatstand stays.
    /// </summary>
    [Theory]
    [InlineData(6, 1, 1, "space,space", "Sam hasn't even been playing for long", "default", "|||7")]
    [InlineData(7, 1, 1, "space", "Me? No I'm bad with confrontation.", "blush", "|||7")]
    [InlineData(8, 1, 1, "space", "Not be silenced, huh?", "default", "|||9")]
    [InlineData(9, 1, 1, "space", "Wait that's it!", "surprised", "|||10")]
    [InlineData(10, 1, 1, "space", "We'll just form a counter band", "default", "|||10")]
    [InlineData(11, 1, 1, "space", "Ok go and warn Sam one last time", "default", "|||11")]
    [InlineData(12, 1, 1, "space", "AAh this is so loud haha.", "blush", "|||12")]
    [InlineData(14, 1, 1, "space", "We did it! Omedetou, Anna Banana.", "default", "|||14")]
    [InlineData(7, 1, 1, "comb", "This music is stressing me out a bit.", "blush", "||comb|7")]
    [InlineData(0, 1, 4, "hatstand,space", "Wait... Ms. Leon asked for it?", "blush", "yesHatstand||hatstand|0")]
    [InlineData(0, 1, 4, "hatstand,space,space,space", "Konichiwa Anna Banana.", "default", "yesHatstand||hatstand|0")]
    [InlineData(0, 1, 8, "forgetmenot_flower", "I feel called out.", "blush", "flowerWiebe|||0")]
    [InlineData(0, 1, 1, "comicbook,gameboy,actionfigur,space,space", "Thank you for bringing me back all my stuff.", "blush", "|||0")]
    [InlineData(0, 1, 1, "rose_flower", "Put that back!! This flower", "surprised", "||rose_flower|0")]
    [InlineData(0, 1, 1, "ketchup_food", "Itadakimasu.", "default", "||ketchup_food|0")]
    [InlineData(0, 1, 1, "comb", "I'm not allowed to accept presents", "blush", "||comb|0")]
    [InlineData(0, 1, 1, "comb,comb", "owo What's this?", "default", "||comb|0")]
    [InlineData(0, 1, 1, "comb,comb,comb", "Please put that back.", "blush", "||comb|0")]
    [InlineData(0, 1, 1, "comb,comb,comb,comb", "I'm not allowed to accept presents", "blush", "||comb|0")]
    public void NurseWiebesBranches(int bandState, int state, int dandeQuest, string actions, string line, string emote, string effects)
    {
        Branch<quest_wiebe>("wiebe", "Nurse Wiebe", typeof(wiebeAudio), bandState, state, dandeQuest, actions, line, emote, effects);
    }

    [Fact]
    public void MsLeonFromTheFertilizerToTheEnd()
    {
        Meet<quest_dande>("dande", "Ms. Leon", null);
        // The permit list is edited directly to unlock each stage. The furniture permits let the
        // hatstand, jacket and wig through, noYarn and then yesYarn change the yarn reply, and the
        // three flower permits open the last part.
        var permits = Me.GetComponent<dandePermit>().scarecatPermit;
        Play("space|Oh hey there Anna Banana.", "space|I'm just doing some gardening.", "catpoop|Boo, if you truly think",
            "space|If anything I'm trying to keep those god damn cats", "space|I've been thinking about building a scarecrow", "hatstand|You can't just steal furniture.");
        permits.AddRange(new[] { "yesHatstand", "yesJacket", "yesWig" });
        Play("hatstand|This is perfect.", "jacket|He gave you permission", "wig|I love this.", "space|Hallelujah!");
        permits.Add("noYarn");
        Play("yarn|She said WHAT?", "space|I'll show her!");
        permits.Add("yesYarn");
        Play("yarn|She liked the flower?", "space|You know, I would have brought her", "space|I wanna make this right.");
        // scarecat is not recorded as given at this stage.
        Assert.DoesNotContain("scarecat", givenItems.given);
        permits.AddRange(new[] { "flowerWiebe", "flowerTaylor", "flowerRock" });
        Play("space|", "space|Everyone loved my flowers?", "space|I guess you deserve to know the truth.", "space|Luckily my fourth time",
            "space|Thank you for listening", "dandelion_flower|That's my favorite too!", "space|That's my favorite too!");
        // The dandelion completes the quest with progressD at 12, and the next frame loads End.
        Assert.Equal(12, Me.progressD);
        Host.Frame();
        Assert.Equal("End", World.Scene);
    }

    /// <summary>
    /// These rows have no separate dande column: state is passed as both quest state and dande
    /// quest, so 4 reaches the scarecat reply and 11 reaches the flower replies.
    /// </summary>
    [Theory]
    [InlineData(7, 1, "space", "I actually dig this music", "almost", "|||7")]
    [InlineData(10, 1, "space", "A counter band? Sure", "default", "|||10")]
    [InlineData(14, 1, "space", "Now I remember why I stopped playing the drums.", "almost", "|||14")]
    [InlineData(10, 1, "pot", "Nice! This is gonna be fun", "default", "|dande||10")]
    [InlineData(10, 1, "pot,pot", "Let's do this!", "default", "|dande|pot|10")]
    [InlineData(7, 1, "comb", "I'm busy trying to calm down my plants.", "mad", "||comb|7")]
    [InlineData(0, 5, "yarn", "You still not aksing for permission?", "mad", "||yarn|0")]
    [InlineData(0, 6, "comb", "I'm really not in the mood for games", "almost", "||comb|0")]
    [InlineData(0, 8, "comb", "Don't give anything to me.", "default", "||comb|0")]
    [InlineData(0, 11, "rose_flower", "Good choice!", "default", "||rose_flower|0")]
    [InlineData(0, 11, "comb", "You should know what a flower is by now.", "default", "||comb|0")]
    [InlineData(0, 1, "dirt", "I don't appreciate you diggin'", "almost", "||dirt|0")]
    [InlineData(0, 1, "rose_flower", "Smells nice, right?", "default", "||rose_flower|0")]
    [InlineData(0, 1, "ketchup_food", "You hungry? Eat!", "default", "||ketchup_food|0")]
    [InlineData(0, 4, "comb", "Sorry but I don't see how this would be worked into a scarecat", "default", "||comb|0")]
    [InlineData(0, 1, "comb", "Ain't nobody got time for your bullcrap.", "almost", "||comb|0")]
    [InlineData(0, 1, "comb,comb", "Hell to the no.", "almost", "||comb|0")]
    [InlineData(0, 1, "comb,comb,comb", "You tryin' to provoke me?", "almost", "||comb|0")]
    [InlineData(0, 1, "comb,comb,comb,comb", "Ain't nobody got time for your bullcrap.", "almost", "||comb|0")]
    public void MsLeonsBranches(int bandState, int state, string actions, string line, string emote, string effects)
    {
        Branch<quest_dande>("dande", "Ms. Leon", null, bandState, state, state, actions, line, emote, effects);
    }

    [Fact]
    public void SamsBandFromTheArtBlockToTheEnd()
    {
        Meet<Quest_rock>("bornstein", "Sam", typeof(Bornstein_Audio), bandState: 1);
        Play("space|Hey, Anna Banana. What are you up to?", "space|You think you could show me something", "dirt|That's some edgy shit!",
            "space|But I don't feel quite angry enough.", "jacket|This is spot on!", "space|THIS WAS EXACTLY WHAT I NEEDED.",
            "space|Oh no! One of my guitar strings broke", "yarn|This is super experimental.", "space|AAAW YEEAH!");
        // After the yarn, the mixer holds mainMusic at -80 and bornsteinMusic at -18, and
        // progressR is 6.
        Assert.True(Mix.GetFloat("mainMusic", out float main) && Mix.GetFloat("bornsteinMusic", out float band) && (main, band) == (-80f, -18f));
        Assert.Equal(6, Me.progressR);
        // queststateR is raised by hand to 7 and then to 11 to jump through the band story. At 11
        // the main source switches to mainRemix and the two music levels swap.
        NPC.queststateR = 7;
        Play("space|", "space|SO WHAT DID THEY SAY?", "space|THEY WANT ME TO STOP, HUH?", "space|");
        NPC.queststateR = 11;
        Play("space|I CAN'T HEAR YOU OVER TH...", "space|Wait! What's that?");
        Assert.Equal("mainRemix", GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioSource>().clip.name);
        Assert.True(Mix.GetFloat("mainMusic", out main) && Mix.GetFloat("bornsteinMusic", out band) && (main, band) == (-18f, -80f));
        Play("space|", "space|This tune rocks!", "space|");

        // Remade as a band member, the person moves queststateR and progressR to 14. The final
        // line then repeats and End loads.
        Again<Quest_rock>("bornstein", "Sam", typeof(Bornstein_Audio), inBand: true);
        Assert.Equal((14, 14), (NPC.queststateR, Me.progressR));
        Play("space|Heh. You really did it...", "space|I was so busy being my own person", "space|Now what are we waiting for?", "space|Now what are we waiting for?");
        Host.Frame();
        Assert.Equal("End", World.Scene);
    }

    /// <summary>
    /// Band state leads here. 0 gives a fixed line, 1 with dande quest 4 or 8 grants yesWig or
    /// flowerRock, and a diary given at 2 moves band state to 3.
    /// </summary>
    [Theory]
    [InlineData(0, 1, 1, "space", "I haven't been programmed into the game yet", "default", "|||0")]
    [InlineData(1, 1, 4, "wig", "You don't need to ask for permission", "metal", "yesWig||wig|1")]
    [InlineData(1, 1, 8, "rose_flower", "Duuuude. I love roses.", "metal", "flowerRock|||1")]
    [InlineData(1, 1, 8, "lily_flower", "I like flowers. But most of them", "default", "||lily_flower|1")]
    [InlineData(2, 1, 1, "diary", "Oh my. That's some... really emotional stuff.", "default", "||diary|3")]
    [InlineData(2, 1, 1, "comb", "I'm really not feeling it...", "default", "||comb|2")]
    [InlineData(3, 1, 1, "comb", "That's cool and all", "default", "||comb|3")]
    [InlineData(5, 1, 1, "comb", "I don't see how this would work.", "default", "||comb|5")]
    [InlineData(1, 1, 1, "comb", "I have so much.", "default", "||comb|1")]
    [InlineData(1, 1, 1, "comb,comb", "I don't need that right now.", "default", "||comb|1")]
    [InlineData(1, 1, 1, "comb,comb,comb", "Should I sign this for you?", "default", "||comb|1")]
    [InlineData(1, 1, 1, "comb,comb,comb,comb", "I have so much.", "default", "||comb|1")]
    public void SamsBranches(int bandState, int state, int dandeQuest, string actions, string line, string emote, string effects)
    {
        Branch<Quest_rock>("bornstein", "Sam", typeof(Bornstein_Audio), bandState, state, dandeQuest, actions, line, emote, effects);
    }

    [Fact]
    public void TheBandSplitsAt13AndOnlyThoseOutsideItIdle()
    {
        // At 12, a person marked inBand is hidden. At 13, only the inBand one stays, and its
        // creation moves queststateR and progressR to 14.
        player = World.Room3();
        GameObject outsideEarly = GameObject.Find("kittenhills");
        NPC.queststateR = 12;
        GameObject early = Scenes.Person("kittenhills", "Ms. Mao", typeof(Quest1));
        early.GetComponent<NPC>().inBand = true;
        Host.Frame();
        Assert.False(early.active);
        NPC.queststateR = 13;
        GameObject member = Scenes.Person("kittenhills", "Ms. Mao", typeof(Quest1)), outsider = Scenes.Person("kittenhills", "Ms. Mao", typeof(Quest1));
        member.GetComponent<NPC>().inBand = true;
        Host.Frame();
        Assert.True(member.active && !outsider.active);
        Assert.Equal((14, 14), (NPC.queststateR, Me.progressR));
        // After 35 seconds, the Room3 person made outside the band has received idleGo and the
        // band member has not.
        Host.Run(35);
        Assert.Contains("idleGo", outsideEarly.GetComponent<Animator>().triggers);
        Assert.DoesNotContain("idleGo", member.GetComponent<Animator>().triggers);
    }
}
