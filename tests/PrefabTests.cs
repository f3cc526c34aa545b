/*
 * Checks the player prefab setup and the radio toggle, using helpers that build a world, spawn
 * objects, fire trigger events and step frames with keys held. The first test spawns the player,
 * then loads another scene and spawns again. It requires the same player, canvas and name holder
 * to survive, each as a single instance. The second test presses Q inside and outside a radio's
 * trigger and reads the radio, the player's audio and the music after each press.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PrefabTests
{
    [Fact]
    public void PlayerInitSpawnsOnceAndKeepsThemAcrossScenes()
    {
        World.Fresh();
        GameObject player = World.Spawn("Kim");
        GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");
        Assert.Equal(new Vector3(0.4f, -0.4f, 0), player.transform.position);
        Assert.Equal("Kim", GameObject.FindGameObjectWithTag("playerName").GetComponent<nameselect>().playerName);
        Assert.Equal("start", player.GetComponent<LastScene>().SceneName);

        SceneManager.LoadScene("Room1");
        Host.Frame();
        // A second spawn after the scene change must not duplicate anything the first spawn made.
        World.Spawn();
        Assert.True(player && canvas && GameObject.FindGameObjectWithTag("playerName"));
        Assert.True(World.Only(player) && World.Only(canvas) && World.Only(GameObject.FindGameObjectWithTag("playerName")));
    }

    [Fact]
    public void RadioStartsAsLastLeftAndQSwitchesIt()
    {
        World.Fresh();
        GameObject player = World.Spawn();
        var radio = Scenes.Make("radio", "Untagged", null, typeof(AudioSource), typeof(BoxCollider2D), typeof(radioSwitch));
        GameObject music = GameObject.FindGameObjectWithTag("music");
        Assert.True(radio.GetComponent<AudioSource>().isPlaying);

        Host.Trigger("Enter", player, radio);
        Host.Frame("q");
        Assert.True(radio.GetComponent<AudioSource>().isPaused);
        Assert.Equal("radioOff", player.GetComponent<AudioSource>().clip.name);
        Assert.False(music.GetComponent<music>().musicOn);

        // A radio made while the first is paused starts silent, taking the last state left rather
        // than playing.
        var second = Scenes.Make("radio2", "Untagged", null, typeof(AudioSource), typeof(radioSwitch));
        Assert.False(second.GetComponent<AudioSource>().isPlaying);
        Host.Frame("q");
        Assert.True(radio.GetComponent<AudioSource>().isPlaying && player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("radioOn", player.GetComponent<AudioSource>().clip.name);
        Assert.True(music.GetComponent<music>().musicOn);

        // After the player leaves the trigger, Q must change nothing, so the music stays on.
        Host.Trigger("Exit", player, radio);
        Host.Frame("q");
        Assert.True(music.GetComponent<music>().musicOn);
        Assert.True(World.Only(music));
    }
}
