/*
 * Exercises Room3 interactions: digging, cat spots, the gray cat's tag, NPC remarks when objects
 * vanish, the doormat, the medicine cabinet and where Taylor is shown by progress. Each test
 * rebuilds Room3 and sets what the player holds by writing the pick component's objectname. It
 * then fires trigger events or frames with keys, and checks tags, active flags, audio clips and
 * the dialogue box. The properties look the UI parts up by tag and path on every call, so they
 * always see the current world.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoomTests
{
    /// <summary>
    /// Shared by all tests and reassigned by each one from World.Room3.
    /// </summary>
    static GameObject player;
    static pick Pocket { get { return GameObject.FindGameObjectWithTag("Canvas").transform.Find("Image").GetComponent<pick>(); } }
    static Transform Box { get { return GameObject.FindGameObjectWithTag("Canvas").transform.Find("Canvas/thething"); } }
    static Transform Interactables { get { return GameObject.Find("interactables").transform; } }
    /// <summary>
    /// Returns the speaker name and the line shown in the dialogue box as a pair, so one assertion
    /// checks both.
    /// </summary>
    static (string, string) Said() { return (Box.Find("Name").GetComponent<Text>().text, Box.Find("Text").GetComponent<Text>().text); }

    [Fact]
    public void QWithTheShovelDigsUpWhatTheSpotHides()
    {
        player = World.Room3();
        Pocket.objectname = "shovel";
        GameObject buried = Scenes.Item("actionfigur", "Action figure", "", Interactables);
        buried.SetActive(false);
        // A second spot with another name shows that digging touches only the spot the player is
        // in.
        var first = Scenes.Make("gameboy", "theplace", null, typeof(BoxCollider2D));
        // This spot shares its name with the hidden item it is expected to reveal.
        var spot = Scenes.Make("actionfigur", "theplace", null, typeof(BoxCollider2D));
        Host.Trigger("Enter", player, spot);
        Host.Frame("q");
        Assert.True(buried.active);
        Assert.False(spot.GetComponent<BoxCollider2D>().enabled);
        Assert.True(first.GetComponent<BoxCollider2D>().enabled);
        Assert.NotNull(GameObject.Find("dirt(Clone)"));
        Assert.Equal("dig", player.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void DiggingElsewhereLeavesDirtAndMsLeonRefusesASecondHole()
    {
        player = World.Room3();
        Scenes.Person("dande", "Ms. Leon", typeof(quest_dande));
        Pocket.objectname = "shovel";
        Host.Frame("q");
        // Digging with no spot entered still leaves dirt, placed (0.1, 0.1, 0) from the player.
        Assert.Equal(player.transform.position + new Vector3(.1f, .1f, 0), GameObject.Find("dirt(Clone)").transform.position);
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        // The sound is paused so the later checks can tell whether a further Q starts it again.
        player.GetComponent<AudioSource>().Pause();
        Host.Frame("q");
        Assert.StartsWith("You not diggin another hole", Box.Find("Text").GetComponent<Text>().text);
        Assert.True(Box.Find("dande/emotes/mad").gameObject.active && !Box.Find("dande/emotes/almost").gameObject.active);
        // A further Q after Ms. Leon's refusal must not dig, so no sound plays.
        Host.Frame("q");
        Assert.False(player.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheBrownCatsSpotMeowsUntilThatCatIsGiven()
    {
        player = World.Room3();
        var spot = Scenes.Make("catfetch_brown", "theplace", null, typeof(BoxCollider2D));
        Host.Trigger("Enter", player, spot);
        Assert.Equal("meow", player.GetComponent<AudioSource>().clip.name);
        Assert.True(spot.active);
        // Exit comes first so that the next Enter counts as a fresh entry into the spot.
        Host.Trigger("Exit", player, spot);
        // givenItems.given is static and outlives this test, so this entry stays for later tests.
        givenItems.given.Add("catfetch_brown");
        Host.Trigger("Enter", player, spot);
        Assert.False(spot.active);
    }

    [Fact]
    public void TheGrayCatIsPickableOnlyForFood()
    {
        player = World.Room3();
        GameObject cat = Scenes.Item("catfetch_gray", "Think Think", "", Interactables);
        cat.AddComponent<catfetch_gray_script>();
        cat.tag = "notPickable";
        Host.Trigger("Enter", player, cat);
        Assert.Equal("notPickable", cat.tag);
        Host.Trigger("Exit", player, cat);
        Pocket.objectname = "ketchup_food";
        Host.Trigger("Enter", player, cat);
        Assert.Equal("interactable", cat.tag);
        // Leaving restores notPickable even while the food is still held.
        Host.Trigger("Exit", player, cat);
        Assert.Equal("notPickable", cat.tag);
    }

    [Fact]
    public void MrTaylorAndMsMaoSpeakOnceWhenTheWhiteCatOrTheTVGoes()
    {
        player = World.Room3();
        // The given list is static and may already hold this cat, so the entry is removed to let
        // the cat's disappearance count.
        givenItems.given.Remove("catfetch_white");
        GameObject cat = Scenes.Item("catfetch_white", "Sir Meowington", "", Interactables);
        Scenes.Make("catfetch", "Untagged", null, typeof(catfetch_white_script)).GetComponent<catfetch_white_script>().taylor = new GameObject("taylor");
        GameObject tvBack = Scenes.Item("TV_back", "TV", "", Interactables);
        GameObject tv = Scenes.Make("TV", "Untagged", null, typeof(BoxCollider2D), typeof(TVBack_script));
        // This first frame runs with the cat and the TV back still active, so the next frames see
        // each of them go.
        Host.Frame();
        cat.SetActive(false);
        Host.Frame();
        Assert.Equal(("Mr. Taylor", "Why is everything good in this world taken from me?"), Said());
        Assert.True(Box.Find("taylor/emotes/closed").gameObject.active);
        tvBack.SetActive(false);
        Host.Frame();
        Assert.Equal(("Ms. Mao", "Hey! I was watching that!"), Said());
        // Clearing the text and stepping a frame checks that Ms. Mao's line is not shown a second
        // time.
        Box.Find("Text").GetComponent<Text>().text = "";
        Host.Frame();
        Assert.Equal("", Box.Find("Text").GetComponent<Text>().text);
        // Staying at the TV makes the TV back, not the TV, the player's interaction target.
        Host.Trigger("Stay", player, tv);
        Assert.Equal(tvBack, player.GetComponent<interact>().otherr);
    }

    [Fact]
    public void TheDoormatIsUsableOnlyWhileHeld()
    {
        player = World.Room3();
        GameObject mat = Scenes.Item("doormat", "Doormat", "", Interactables);
        mat.AddComponent<keyActivate>();
        Host.Trigger("Enter", player, mat);
        // Entering without holding the mat marks it notInteractable but still counts the player as
        // inside its collider.
        Assert.Equal("notInteractable", mat.tag);
        Assert.True(player.GetComponent<interact>().incollider);
        Pocket.objectname = "doormat";
        Host.Trigger("Stay", player, mat);
        Assert.Equal("interactable", mat.tag);
        Assert.Equal(mat, player.GetComponent<interact>().otherr);
    }

    [Fact]
    public void TheKeysRevealTheMedicine()
    {
        player = World.Room3();
        GameObject cabinet = Scenes.Make("cabinet", "Untagged", null, typeof(BoxCollider2D), typeof(medicine));
        // viagra and colliders are children of the cabinet, and holding the keys swaps which one
        // is active.
        GameObject viagra = Scenes.Make("viagra", "Untagged", cabinet.transform), colliders = Scenes.Make("colliders", "Untagged", cabinet.transform);
        viagra.SetActive(false);
        Host.Trigger("Enter", player, cabinet);
        Assert.False(viagra.active);
        Pocket.objectname = "keys";
        Host.Trigger("Enter", player, cabinet);
        Assert.True(viagra.active && !colliders.active);
        Host.Trigger("Exit", player, cabinet);
        Assert.True(!viagra.active && colliders.active);
    }

    [Fact]
    public void TaylorIsInBedFrom5AndInTheGardenWithCaneAndHeadwear()
    {
        player = World.Room3();
        var me = player.GetComponent<interact>();
        me.progressT = 4;
        GameObject before = Scenes.Make("inside", "Untagged", null, typeof(tayler_inside));
        Scenes.Make("taylor", "Untagged", before.transform);
        // At progressT 4, Taylor in the first inside object stays active.
        Host.Frame();
        Assert.True(before.transform.Find("taylor").gameObject.active);
        (me.progressT, me.headwear, me.cane) = (8, "pot", "shovel");
        GameObject inside = Scenes.Make("inside", "Untagged", null, typeof(tayler_inside)), garden = Scenes.Make("garden", "Untagged", null, typeof(taylor_garden));
        foreach (string child in new[] { "taylor", "taylorbed" }) Scenes.Make(child, "Untagged", inside.transform).SetActive(child == "taylor");
        foreach (string child in new[] { "taylor", "pot", "wig", "shovel", "lamp" }) Scenes.Make(child, "Untagged", garden.transform).SetActive(false);
        // At progressT 8, Taylor is replaced by the bed inside and appears in the garden with the
        // pot and shovel set as headwear and cane, while the wig and lamp stay hidden.
        Host.Frame();
        Assert.True(!inside.transform.Find("taylor").gameObject.active && inside.transform.Find("taylorbed").gameObject.active);
        foreach (string child in new[] { "taylor", "pot", "wig", "shovel", "lamp" })
            Assert.Equal(child == "taylor" || child == "pot" || child == "shovel", garden.transform.Find(child).gameObject.active);
    }
}
