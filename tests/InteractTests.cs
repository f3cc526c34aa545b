/*
 * Drives the interact component, the canvas prompts and the pocket in Room3. Entering and leaving
 * triggers rewrites the interact and pocket prompt texts, space opens or steps the dialog box, and
 * q picks up the nearby item or hands over the held one. Pocket state is split between statics
 * (pick.holding, givenItems.given) and the canvas Image with its pick component. The helpers find
 * every UI element under the canvas found by tag, so Room3 must run before any of them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class InteractTests
{
    /// <summary>
    /// Static and shared by the helpers; Room3 refills both at the start of each test.
    /// </summary>
    static GameObject player, canvas;

    static void Room3()
    {
        player = World.Room3();
        canvas = GameObject.FindGameObjectWithTag("Canvas");
    }

    static string Shown(string path) { return canvas.transform.Find(path).GetComponent<Text>().text; }
    /// <summary>
    /// Returns the interact prompt first and the pocket prompt second.
    /// </summary>
    static (string, string) Prompts() { return (Shown("ButtonInteract/InteractButton"), Shown("ButtonInteract/PocketButton")); }
    static Transform Box { get { return canvas.transform.Find("Canvas/thething"); } }

    [Fact]
    public void PromptsFollowWhatIsNear()
    {
        Room3();
        GameObject person = GameObject.Find("kittenhills"), item = GameObject.Find("lippenstift");
        Host.Trigger("Enter", player, person);
        Assert.Equal(("Talk", ""), Prompts());
        // An item in range overrides the person and gives Inspect with Pick up. Leaving it falls
        // back to Talk for the person still in range, and leaving both gives Inspect with no
        // pocket action.
        Host.Trigger("Enter", player, item);
        Assert.Equal(("Inspect", "Pick up"), Prompts());
        Host.Trigger("Exit", player, item);
        Assert.Equal(("Talk", ""), Prompts());
        Host.Trigger("Exit", player, person);
        Assert.Equal(("Inspect", ""), Prompts());
        Assert.False(player.GetComponent<interact>().incollider);
        // With something held, the same person now offers Show.
        pick.holding = true;
        Host.Trigger("Enter", player, person);
        Assert.Equal(("Talk", "Show"), Prompts());
    }

    [Fact]
    public void AHeldShovelOffersDigInTheGardenOnly()
    {
        Room3();
        // The shovel in the pocket offers no action in Room3 but offers Dig in gardendoor, even
        // with no item left in range.
        canvas.transform.Find("Image").GetComponent<pick>().objectname = "shovel";
        GameObject item = GameObject.Find("lippenstift");
        Host.Trigger("Enter", player, item);
        Host.Trigger("Exit", player, item);
        Assert.Equal(("Inspect", ""), Prompts());
        SceneManager.LoadScene("gardendoor");
        Host.Frame();
        item = Scenes.Item("rake", "Rake", "A rake.", null);
        Host.Trigger("Enter", player, item);
        Host.Trigger("Exit", player, item);
        Assert.Equal(("Inspect", "Dig"), Prompts());
    }

    [Fact]
    public void SpaceTalksGoesOnUntilDoneThenCloses()
    {
        Room3();
        Host.Trigger("Enter", player, GameObject.Find("kittenhills"));
        // Three presses: the first opens the box with the portrait and first line and hides the
        // interact prompt, the second shows the next line, and the third closes the box and brings
        // the prompt back.
        Host.Frame("space");
        Assert.True(Box.gameObject.active && Box.Find("kittenhills").gameObject.active);
        Assert.Equal("Ms. Mao", Box.Find("Name").GetComponent<Text>().text);
        Assert.StartsWith("Hello Anna Banana, my Dear.", Box.Find("Text").GetComponent<Text>().text);
        Assert.False(canvas.transform.Find("ButtonInteract/InteractButton").gameObject.active);
        Host.Frame("space");
        Assert.StartsWith("Have I ever told you", Box.Find("Text").GetComponent<Text>().text);
        Host.Frame("space");
        Assert.False(Box.gameObject.active || Box.Find("kittenhills").gameObject.active);
        Assert.True(canvas.transform.Find("ButtonInteract/InteractButton").gameObject.active);
    }

    [Fact]
    public void SpaceInspectsAnObjectAndQGivesTheHeldItem()
    {
        Room3();
        GameObject person = GameObject.Find("kittenhills"), item = GameObject.Find("lippenstift");
        // Set so that the lipstick handed over below draws the thanks line.
        person.GetComponent<Quest1>().queststate = 2;
        Host.Trigger("Enter", player, item);
        Host.Frame("space");
        Assert.Equal(("Lipstick", "A bright red lipstick."), (Box.Find("Name").GetComponent<Text>().text, Box.Find("Text").GetComponent<Text>().text));
        // The second space closes the inspection, then q pockets the lipstick before the player
        // walks to the person.
        Host.Frame("space");
        Host.Frame("q");
        Host.Trigger("Enter", player, person);
        Host.Frame("q");
        Assert.Equal("Why thank you. I love experimenting with new mediums.", Box.Find("Text").GetComponent<Text>().text);
        Assert.Equal("", Shown("PocketItemName"));
    }

    [Fact]
    public void APortraitShowsAloneWithTheEmoteAsked()
    {
        Room3();
        var stuff = canvas.transform.Find("Canvas").GetComponent<canvasstuff>();
        // The second call replaces the first: only its portrait stays active, and within it only
        // the requested emote.
        stuff.talkToPerson("kittenhills", "Ms. Mao", "Hello", "mad");
        stuff.talkToPerson("taylor", "Mr. Taylor", "Why?", "closed");
        Assert.False(Box.Find("kittenhills").gameObject.active);
        Assert.True(Box.Find("taylor").gameObject.active);
        foreach (string emote in new[] { "default", "closed", "happy" })
            Assert.Equal(emote == "closed", Box.Find("taylor/emotes/" + emote).gameObject.active);
        Assert.Equal(("Mr. Taylor", "Why?"), (Box.Find("Name").GetComponent<Text>().text, Box.Find("Text").GetComponent<Text>().text));
    }

    [Fact]
    public void QTakesAnItemAndGivesBackTheOneHeld()
    {
        Room3();
        GameObject lipstick = GameObject.Find("lippenstift");
        // The keys get their own pocket name and sprite, which the pocket shows instead of the
        // item name.
        GameObject keys = Scenes.Item("keys", "Keys", "Keys.", lipstick.transform.parent);
        keys.GetComponent<pickable>().pocketName = "Key ring";
        keys.GetComponent<pickable>().pocketSprite = new Sprite("keyring", 30, 10);
        var pocket = canvas.transform.Find("Image");
        Host.Trigger("Enter", player, lipstick);
        Host.Frame("q");
        Assert.Equal(("pocket: Lipstick", "lippenstift", false), ("pocket: " + Shown("PocketItemName"), pocket.GetComponent<Image>().sprite.name, lipstick.active));
        // The pocket size follows the sprite, as the 30 by 10 keyring shows below.
        Assert.Equal(new Vector2(32, 32), pocket.GetComponent<RectTransform>().sizeDelta);
        Assert.True(pocket.GetComponent<AudioSource>().isPlaying && pick.holding);
        Assert.Equal("pocket", pocket.GetComponent<AudioSource>().clip.name);

        Host.Trigger("Enter", player, keys);
        // Picking up the keys while holding the lipstick swaps them, so the lipstick reappears in
        // the room.
        Host.Frame("q");
        Assert.Equal(("Key ring", "keyring", true), (Shown("PocketItemName"), pocket.GetComponent<Image>().sprite.name, lipstick.active));
        Assert.Equal(new Vector2(30, 10), pocket.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal("keys", pocket.GetComponent<pick>().objectname);
    }

    [Fact]
    public void GivenOrHeldItemsAreHiddenWhenTheirSceneStarts()
    {
        Room3();
        givenItems.given.Add("cat");
        canvas.transform.Find("Image").GetComponent<pick>().objectname = "keys";
        // At scene start, given or held items are hidden. activateAnyway brings back the given cat
        // but not the held keys.
        GameObject cat = Scenes.Item("cat", "Cat", "", null), keys = Scenes.Item("keys", "Keys", "", null);
        GameObject anyway = Scenes.Item("cat", "Cat", "", null), heldAnyway = Scenes.Item("keys", "Keys", "", null);
        anyway.GetComponent<pickable>().activateAnyway = heldAnyway.GetComponent<pickable>().activateAnyway = true;
        var swap = Scenes.Item("pigeon", "Pigeon", "", null).GetComponent<pickable>();
        // A pickable whose current clip equals pocketoldP gets pocketnewP instead.
        swap.pocketoldP = swap.GetComponent<AudioSource>().clip;
        swap.pocketnewP = new AudioClip("pocketNew");
        Host.Frame();
        Assert.Equal((false, false, true, false), (cat.active, keys.active, anyway.active, heldAnyway.active));
        Assert.Equal("pocketNew", swap.GetComponent<AudioSource>().clip.name);
    }
}
