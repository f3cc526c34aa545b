/*
 * Exercises travel between rooms and the audio that goes with it. Colliding with a door or the
 * doormat records the target scene in the player's LastScene, plays the door clip and switches the
 * mixer snapshot at once, while the scene itself loads on the next Host.Frame. DoorMatte and
 * StartPos later read LastScene to put the player at a fixed spot. Every test builds its own world
 * first, through World.Room3 or through Left, and reads the shared AudioManager by tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DoorTests
{
    /// <summary>
    /// Looked up by tag on every access instead of being stored, so it reads whichever AudioManager
    /// carries the tag at the moment of the call, including after a scene load.
    /// </summary>
    static AudioManager Audio { get { return GameObject.FindGameObjectWithTag("audioManager").GetComponent<AudioManager>(); } }

    // A room whose player left the scene named.
    static GameObject Left(string scene)
    {
        World.Fresh();
        GameObject player = World.Spawn();
        // Set before any placement object is made, because StartPos positions the player as soon
        // as it is created; its test asserts without running a frame.
        player.GetComponent<LastScene>().SceneName = scene;
        return player;
    }

    [Fact]
    public void WalkingIntoADoorLeavesForItsScene()
    {
        GameObject player = World.Room3();
        // Standing beside a person first puts a collider into interact's static list. Taking the
        // door must empty that list and zero its count, so no stale target follows the player into
        // Room1.
        Host.Trigger("Enter", player, GameObject.Find("kittenhills"));
        var door = Scenes.Make("Room1", "Untagged", null, typeof(BoxCollider2D), typeof(DoorEntry));
        Host.Collide(player, door);
        Assert.Equal("door", player.GetComponent<AudioSource>().clip.name);
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Room1", player.GetComponent<LastScene>().SceneName);
        Assert.Empty(interact.colliderList);
        Assert.Equal(0, interact.colliderCount);
        // The small snapshot is already current right after the collision, before any frame has
        // loaded the new scene.
        Assert.Equal("small", Audio.mix.currentSnapshot.name);
        Host.Frame();
        Assert.Equal("Room1", World.Scene);
        // Uses UnityEngine.Object's bool conversion, which checks that the player object was not
        // destroyed by the load.
        Assert.True(player);
    }

    [Fact]
    public void TheDoormatLeadsToLevel0()
    {
        GameObject player = World.Room3();
        Host.Collide(player, GameObject.Find("DoorMatte"));
        Host.Frame();
        Assert.Equal("Level_0", World.Scene);
        Assert.Equal("big", Audio.mix.currentSnapshot.name);
        Assert.Equal("door", player.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void ADoorTakenBesideAnItemLeavesNothingToOpenOrPocketInTheNextRoom()
    {
        GameObject player = World.Room3();
        // The item is still in range when the doormat is taken. After the load, space and q must
        // find nothing, so the dialog box stays shut and the pocket name stays empty.
        Host.Trigger("Enter", player, GameObject.Find("lippenstift"));
        Host.Collide(player, GameObject.Find("DoorMatte"));
        Host.Frame();
        Host.Frame("space");
        Host.Frame("q");
        Transform canvas = GameObject.FindGameObjectWithTag("Canvas").transform;
        Assert.False(canvas.Find("Canvas/thething").gameObject.active);
        Assert.Equal("", canvas.Find("PocketItemName").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void TheMenuSharesTheMixerSoTheHallwayMenuAndLoadEndOnSmall()
    {
        GameObject player = World.Room3();
        Host.Collide(player, GameObject.Find("DoorMatte"));
        Host.Frame();
        // Level_0 leaves the mixer on big; passing through Menu and then Load back to Room3 must
        // bring the same mixer to small.
        World.Click("Menu");
        Host.Frame();
        World.Click("Load");
        Host.Frame();
        Assert.Equal("Room3", World.Scene);
        Assert.Equal("small", Audio.mix.currentSnapshot.name);
    }

    /// <summary>
    /// Each row is the scene left, the position DoorMatte gives and LastScene afterwards. start is
    /// rewritten to Room3, while the other names are kept.
    /// </summary>
    [Theory]
    [InlineData("start", 1f, 0f, "Room3")]
    [InlineData("dandeRoom", 0f, -1.5f, "dandeRoom")]
    [InlineData("Room2", -1.74f, -1.7f, "Room2")]
    public void TheDoormatPlacesThePlayerByTheSceneLeft(string left, float x, float y, string after)
    {
        GameObject player = Left(left);
        Scenes.Make("DoorMatte", "Untagged", null, typeof(DoorMatte));
        Host.Frame();
        Assert.Equal(new Vector3(x, y, 0), player.transform.position);
        Assert.Equal(after, player.GetComponent<LastScene>().SceneName);
    }

    [Fact]
    public void LeavingTheGardenHouseComesOutOnItsSideOnce()
    {
        GameObject player = Left("dandeRoom");
        Scenes.Make("gardendoor", "Untagged", null, typeof(DoorEntry));
        // The name is overwritten after the DoorEntry exists, so the first DoorMatte sees
        // gardendoor and puts the player at (-3.3, 0). The second DoorMatte, with nothing changed
        // in between, puts them elsewhere, which shows the garden-side placement is used once.
        player.GetComponent<LastScene>().SceneName = "gardendoor";
        Scenes.Make("DoorMatte", "Untagged", null, typeof(DoorMatte));
        Host.Frame();
        Assert.Equal(new Vector3(-3.3f, 0, 0), player.transform.position);
        Scenes.Make("DoorMatte", "Untagged", null, typeof(DoorMatte));
        Host.Frame();
        Assert.Equal(new Vector3(6f, -1f, 0), player.transform.position);
    }

    [Theory]
    [InlineData("Room1", -1.44f, 2.1f)]
    [InlineData("Room2", 4f, 2.1f)]
    [InlineData("Room3", 6.5f, 2.1f)]
    [InlineData("Room4", 1.2f, 2.1f)]
    [InlineData("gardendoor", -6f, -0.5f)]
    [InlineData("start", 6.38f, 2f)]
    public void StartPosPlacesThePlayerByTheSceneLeft(string left, float x, float y)
    {
        GameObject player = Left(left);
        // No frame runs here: the position is checked straight after StartPos is made.
        Scenes.Make("StartPos", "Untagged", null, typeof(StartPos));
        Assert.Equal(new Vector3(x, y, 0), player.transform.position);
    }

    [Fact]
    public void OneAudioManagerKeepsTheSideSourcesInStep()
    {
        World.Fresh();
        Scenes.Menu();
        Host.Frame();
        GameObject first = GameObject.FindGameObjectWithTag("audioManager");
        // 4410 written to the music source must appear on all four side sources after one frame. A
        // second Menu load must then leave the first AudioManager as the only one.
        Audio.music.timeSamples = 4410;
        Host.Frame();
        Assert.All(new[] { Audio.cats, Audio.clock, Audio.taylor, Audio.garden }, s => Assert.Equal(4410, s.timeSamples));
        Scenes.Menu();
        Host.Frame();
        Assert.True(World.Only(first));
    }

    [Theory]
    [InlineData("Level_0", 1, 1, "big", "cats=-80 clock=-80 outside=-80 taylor=-80")]
    [InlineData("Room1", 4, 1, "small", "cats=-1")]
    [InlineData("Room1", 5, 1, "small", "")]
    [InlineData("Room2", 1, 5, "taylorSnap", "clock=0 taylor=0")]
    [InlineData("Room2", 1, 6, "taylorSnap", "clock=0")]
    [InlineData("Room4", 1, 1, "bornsteinSnap", "")]
    [InlineData("gardendoor", 1, 5, "small", "outside=0")]
    [InlineData("gardendoor", 1, 6, "small", "outside=0 taylor=0")]
    [InlineData("dandeRoom", 1, 1, "dandeRoom", "outside=-20")]
    [InlineData("Room3", 1, 1, "small", "")]
    public void EachRoomHasItsSnapshotAndLevels(string room, int progress, int progressT, string snapshot, string levels)
    {
        GameObject player = World.Room3();
        (player.GetComponent<interact>().progress, player.GetComponent<interact>().progressT) = (progress, progressT);
        // The silence snapshot and Clear reset the mixer, so the joined string lists only what
        // changeSnapshot set, sorted by key. For example, Room1 at progress 4 sets cats to -1,
        // while at progress 5 it sets nothing.
        Audio.silence.TransitionTo(0);
        Audio.mix.values.Clear();
        Audio.gameObject.SendMessage("changeSnapshot", room);
        Assert.Equal(snapshot, Audio.mix.currentSnapshot.name);
        Assert.Equal(levels, string.Join(" ", Audio.mix.values.OrderBy(v => v.Key).Select(v => v.Key + "=" + v.Value)));
    }
}
