/*
 * Covers GameData saving and loading, with saves kept in saveFile.dat under
 * Application.persistentDataPath. It checks a round trip from the player's state into a fresh
 * GameData, and a save carried through the menu's Load button into a dialogue line. It also checks
 * that New restores defaults and that Load picks music and scene from the file's progress values.
 * The last test writes hand-made JSON into the file to choose each case.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;

public class SaveTests
{
    static GameData Data { get { return GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>(); } }
    static AudioManager Audio { get { return GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>(); } }

    [Fact]
    public void AGameInProgressSavesAndLoadsBackIntoAFreshGameData()
    {
        var player = World.Room3().GetComponent<interact>();
        player.progress = 4;
        player.progressT = 5;
        player.progressW = 2;
        player.progressD = 6;
        player.cane = "cane";
        player.headwear = "wig";
        player.progressR = 3;
        player.GetComponent<dandePermit>().scarecatPermit.Add("yesYarn");
        NPC.bandList.Add("kittenhills");
        givenItems.given.Add("lippenstift");
        GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName = "Kim";
        // Save gathers values from the player, its dandePermit, NPC.bandList, givenItems.given and
        // the name holder.
        Data.Save();

        var fresh = Scenes.Make("GameData", "GameData", null, typeof(GameData)).GetComponent<GameData>();
        fresh.Load();
        Assert.Equal(new[] { 4, 5, 2, 6, 3 }, new[] { fresh.progress, fresh.progressT, fresh.progressW, fresh.progressD, fresh.progressR });
        Assert.Equal(("cane", "wig", "Kim"), (fresh.cane, fresh.headwear, fresh.playerName));
        Assert.Equal(new[] { "yesYarn" }, fresh.scarecatPermit);
        Assert.Equal(new[] { "kittenhills" }, fresh.bandList);
        // Seven given entries means the six defaults seen after New plus the one added here, which
        // comes last.
        Assert.Equal(7, fresh.given.Count);
        Assert.Equal("lippenstift", fresh.given.Last());
    }

    [Fact]
    public void ANewGameSavedInRoom3LoadsBackIntoSamsFirstLine()
    {
        World.Room3();
        Data.Save();
        string save = File.ReadAllText(Application.persistentDataPath + "/saveFile.dat");
        World.Fresh();
        // The saved text is written back after World.Fresh so the menu's Load reads the Room3
        // save.
        File.WriteAllText(Application.persistentDataPath + "/saveFile.dat", save);
        Scenes.Menu();
        Host.Frame();
        World.Click("Load");
        Host.Run(0.1f);
        GameObject sam = Scenes.Person("bornstein", "Sam", typeof(Quest_rock), typeof(Bornstein_Audio));
        Host.Frame();
        Host.Trigger("Enter", GameObject.FindGameObjectWithTag("Player"), sam);
        Host.Frame("space");
        // The player name is still the default, so Sam greets Anna Banana.
        Assert.StartsWith("Hey, Anna Banana.", GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas/thething/Text").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void NewResetsToAwakesDefaultsWithFreshLists()
    {
        World.Fresh();
        Scenes.Menu();
        Host.Frame();
        GameData data = Data;
        Assert.Equal(6, data.given.Count);
        var given = data.given;
        data.progress = data.progressR = 9;
        data.playerName = "Kim";
        data.bandList.Add("wiebe");
        Audio.big.TransitionTo(0);
        data.New();
        // New runs twice to show that a repeat call gives the same defaults.
        data.New();
        // given is a new list with the same six entries, so code holding the old list doesn't
        // share the new one.
        Assert.NotSame(given, data.given);
        Assert.Equal(given, data.given);
        Assert.Empty(data.bandList);
        Assert.Empty(data.scarecatPermit);
        Assert.Equal(new[] { 1, 1, 1, 1, 1 }, new[] { data.progress, data.progressT, data.progressW, data.progressD, data.progressR });
        Assert.Equal(("default", "default", "Anna Banana"), (data.cane, data.headwear, data.playerName));
        // New sets the mixer back to the small snapshot after big was chosen.
        Assert.Equal("small", Audio.mix.currentSnapshot.name);
    }

    [Fact]
    public void LoadSetsTheMusicByBandProgressAndNeedsASaveFile()
    {
        World.Fresh();
        Scenes.Menu();
        Host.Frame();
        Data.progress = 3;
        // With no save file written yet, Load must leave progress at 3.
        Data.Load();
        Assert.Equal(3, Data.progress);

        // Only progress and progressR are set here. With progress 2 and progressR 8, Load mutes
        // mainMusic at -80 and sets bornsteinMusic to 0, while mainTheme plays.
        File.WriteAllText(Application.persistentDataPath + "/saveFile.dat", "{\"progress\":2,\"progressR\":8}");
        Data.Load();
        Assert.True(Audio.mix.GetFloat("mainMusic", out float main) && main == -80f);
        Assert.True(Audio.mix.GetFloat("bornsteinMusic", out float bornstein) && bornstein == 0f);
        Assert.Equal("mainTheme", Audio.GetComponent<AudioSource>().clip.name);

        // With progress 5 and progressR 12, mainRemix plays instead, and loading through the
        // button also opens Room3.
        File.WriteAllText(Application.persistentDataPath + "/saveFile.dat", "{\"progress\":5,\"progressR\":12,\"given\":[]}");
        World.Click("Load");
        Host.Frame();
        Assert.Equal(5, Data.progress);
        Assert.Equal("mainRemix", Audio.GetComponent<AudioSource>().clip.name);
        Assert.Equal("Room3", World.Scene);
        // One more frame is needed before the player in Room3 carries progress 5.
        Host.Frame();
        Assert.Equal(5, GameObject.FindGameObjectWithTag("Player").GetComponent<interact>().progress);
    }
}
