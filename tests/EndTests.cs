/*
 * Checks the end screens and the epitaph. endscreens shows the first ending, in the order of the
 * endings array, whose counter has reached its threshold; it also sets the closing audio and
 * removes the player, canvas and pause menu. gravescript fills its Text from the stored player
 * name, and the diary and endScreenButtons step forward on keys. Each test sets state, builds the
 * objects by hand and runs one frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class EndTests
{
    /// <summary>
    /// The order is the priority: when several counters qualify, the earliest name wins.
    /// </summary>
    static readonly string[] endings = { "kittenhills", "wiebe", "taylor", "dande", "bornstein" };

    /// <summary>
    /// Each row lowers one more counter by one. Progress 12 shows kittenhills, 11 falls through to
    /// wiebe, and with every counter one short nothing is shown.
    /// </summary>
    [Theory]
    [InlineData(12, 5, 9, 12, 16, "kittenhills")]
    [InlineData(11, 5, 9, 12, 16, "wiebe")]
    [InlineData(11, 4, 9, 12, 16, "taylor")]
    [InlineData(11, 4, 8, 12, 16, "dande")]
    [InlineData(11, 4, 8, 11, 16, "bornstein")]
    [InlineData(11, 4, 8, 11, 15, "")]
    public void TheFirstEndingWhoseCounterHoldsShows(int progress, int w, int t, int d, int r, string ending)
    {
        var player = World.Room3().GetComponent<interact>();
        (player.progress, player.progressW, player.progressT, player.progressD, player.progressR) = (progress, w, t, d, r);
        var audio = GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>();
        // The clip is cleared and cats raised to 0, so the checks prove that endscreens itself
        // sets mainTheme (only for bornstein) and drops cats to -80.
        audio.GetComponent<AudioSource>().clip = null;
        audio.mix.SetFloat("cats", 0f);
        GameObject end = Scenes.Make("endscreens", "Untagged", null, typeof(endscreens));
        foreach (string name in endings) Scenes.Make(name, "Untagged", end.transform).SetActive(false);
        Host.Frame();

        foreach (string name in endings) Assert.Equal(name == ending, end.transform.Find(name).gameObject.active);
        Assert.Equal(ending == "bornstein", audio.GetComponent<AudioSource>().clip == audio.mainTheme);
        Assert.True(audio.mix.GetFloat("cats", out float cats) && cats == -80f);
        Assert.Equal("small", audio.mix.currentSnapshot.name);
        Assert.True(GameObject.FindGameObjectWithTag("Player") == null && GameObject.FindGameObjectWithTag("Canvas") == null);
        Assert.Null(GameObject.Find("PauseMenuAnimation"));
    }

    [Fact]
    public void EpitaphDiaryAndButtons()
    {
        World.Room3();
        GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName = "Kim";
        var grave = Scenes.Make("grave", "Untagged", null, typeof(Text), typeof(gravescript));
        // gravescript's name field holds the companion object whose name joins the epitaph; the
        // playername object has none and shows only the stored name.
        grave.GetComponent<gravescript>().name = Scenes.Make("taylor", "Untagged", null);
        var plain = Scenes.Make("playername", "Untagged", null, typeof(Text), typeof(gravescript));
        var diary = Scenes.Make("diary", "Untagged", null, typeof(endscreens));
        var music = Scenes.Make("music", "Untagged", null, typeof(AudioSource));
        diary.GetComponent<endscreens>().music = music;
        var buttons = Scenes.Make("endButtons", "Untagged", null, typeof(endScreenButtons)).GetComponent<endScreenButtons>();
        buttons.Buttons = Scenes.Make("Buttons", "Untagged", buttons.transform);
        buttons.newGame = Scenes.Button("New Game", buttons.Buttons.transform, () => { });
        Host.Frame();
        Assert.StartsWith("Here lie the remains of \nKim\n& Taylor Taylor.", grave.GetComponent<Text>().text);
        Assert.Equal("Kim", plain.GetComponent<Text>().text);
        Assert.False(buttons.Buttons.active);

        // The first x starts the diary music and moves the mixer to silence, with the buttons
        // still hidden. One frame later the diary is gone, and the second x shows the buttons and
        // selects New Game.
        Host.Frame("x");
        Assert.True(music.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("silence", GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>().mix.currentSnapshot.name);
        Assert.False(buttons.Buttons.active);
        Host.Frame();
        Assert.False(diary.active);
        Host.Frame("x");
        Assert.True(buttons.Buttons.active);
        Assert.Equal("New Game", EventSystem.current.currentSelectedGameObject.name);
    }
}
