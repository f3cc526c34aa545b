// The host's part of the first scenes: the engine would load them from scene files, which are not
// part of this project, so their objects are made here from the game's own classes.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The scene is chosen by its name alone and the load mode is not used; a name other than these
    /// three builds nothing.
    /// </summary>
    public static void Load(Scene scene, LoadSceneMode mode)
    {
        if (scene.name == "Menu") Menu();
        else if (scene.name == "Intro") Intro();
        else if (scene.name == "Room3") Room3();
    }

    // An object with these components, added in order and woken together, as a scene file holds it.
    public static GameObject Make(string name, string tag, Transform parent, params Type[] components)
    {
        var go = new GameObject(name) { tag = tag };
        // Kept inactive while the components are added, so no Awake runs while later components
        // are still missing; the SetActive(true) below then wakes them in the order given, each
        // able to find the others.
        go.SetActive(false);
        // With a null parent the object is a root; under an inactive parent it stays asleep even
        // after SetActive(true), until that parent is activated.
        go.transform.parent = parent;
        foreach (Type t in components) go.AddComponent(t);
        go.SetActive(true);
        return go;
    }

    public static Button Button(string name, Transform parent, Action onClick)
    {
        var button = Make(name, "Untagged", parent, typeof(Button)).GetComponent<Button>();
        // The listener is the given method bound to its own instance, so a click calls it on that
        // component.
        button.onClick.AddListener(onClick);
        return button;
    }

    // Blank clips, named as their fields, in place of a component's sounds.
    public static void Clips(Component holder)
    {
        // Only public fields of type AudioClip are filled, and a clip already there is replaced:
        // the field mainTheme gets a new clip named mainTheme.
        foreach (FieldInfo f in holder.GetType().GetFields().Where(f => f.FieldType == typeof(AudioClip)))
            f.SetValue(holder, new AudioClip(f.Name));
    }

    // An object whose animator's clips call these methods, per trigger, as the animation assets do.
    static GameObject Animated(string name, (string trigger, string method)[] events, params Type[] components)
    {
        // The Animator goes first, so it is already woken when the other components' Awake runs.
        GameObject go = Make(name, "Untagged", null, components.Prepend(typeof(Animator)).ToArray());
        // Each trigger gets a one-method list, replacing any list it had before.
        foreach (var e in events) go.GetComponent<Animator>().events[e.trigger] = new[] { e.method };
        return go;
    }

    public static void Menu()
    {
        Make("GameData", "GameData", null, typeof(GameData));
        // The mixer is one asset: the menu's audio manager shares the one kept from before.
        GameObject kept = GameObject.FindGameObjectWithTag("audioManager");
        GameObject audio = Make("audioManager", "audioManager", null, typeof(AudioSource), typeof(AudioManager));
        var manager = audio.GetComponent<AudioManager>();
        Clips(manager);
        // A missing or destroyed manager tests false, and then the menu gets a mixer of its own.
        manager.mix = kept ? kept.GetComponent<AudioManager>().mix : new AudioMixer();
        // The snapshots come from whichever mixer was chosen, so they always belong to
        // manager.mix.
        manager.big = manager.mix.FindSnapshot("big");
        manager.small = manager.mix.FindSnapshot("small");
        manager.taylorSnap = manager.mix.FindSnapshot("taylorSnap");
        manager.bornsteinSnap = manager.mix.FindSnapshot("bornsteinSnap");
        manager.dandeRoom = manager.mix.FindSnapshot("dandeRoom");
        manager.silence = manager.mix.FindSnapshot("silence");
        manager.music = audio.GetComponent<AudioSource>();
        // mainTheme was filled by Clips above; if this came before that call, the music would
        // start with a null clip.
        manager.music.clip = manager.mainTheme;
        manager.music.Play();
        // Each sound gets its own child object and AudioSource, so it plays apart from the music
        // on the parent.
        manager.cats = Make("cats", "Untagged", audio.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        manager.clock = Make("clock", "Untagged", audio.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        manager.taylor = Make("taylor", "Untagged", audio.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        manager.garden = Make("garden", "Untagged", audio.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        // The Fader's animator calls onBlack on the fadeOut trigger and dis on transist.
        Animated("Fader", new[] { ("fadeOut", "onBlack"), ("transist", "dis") }, typeof(Fader));
        Make("EventSystem", "Untagged", null, typeof(EventSystem));

        GameObject menu = Animated("MainMenu", new[] { ("buttonsMoveOut", "enableControlScreen"), ("buttonsMoveIn", "disableControlScreen"),
            ("creditsFadeIn", "enableCredits"), ("creditsFadeOut", "disableCredits") }, typeof(PauseMenu), typeof(MenuAnimation), typeof(Initialize_Button));
        var pause = menu.GetComponent<PauseMenu>();
        // An empty holder: the buttons are its children and so follow the menu's active state.
        Transform buttons = Make("Buttons", "Untagged", menu.transform).transform;
        // Only the New Game button is kept, as resumeButton; it is set after PauseMenu has woken,
        // so PauseMenu's Awake still sees it null.
        pause.resumeButton = Button("New Game", buttons, pause.showControlsStart);
        Button("Load", buttons, pause.loadGame);
        Button("Credits", buttons, pause.showCredits);
        Button("Quit", buttons, pause.quitGame);
    }

    public static void Intro()
    {
        Make("EventSystem", "Untagged", null, typeof(EventSystem));
        // The copy of the PlayerName resource wakes only once its whole tree is built.
        UnityEngine.Object.Instantiate(Resources.Load("PlayerName"));
        GameObject intro = Make("Intro", "Untagged", null, typeof(Intro));
        // The field is set after Intro has woken, so only Intro's Start and later calls see it.
        intro.GetComponent<Intro>().myfield = Make("InputField", "Untagged", intro.transform, typeof(InputField)).GetComponent<InputField>();
    }

    public static void Room3()
    {
        Make("EventSystem", "Untagged", null, typeof(EventSystem));
        Make("PlayerInit", "Untagged", null, typeof(PlayerInit), typeof(givenItems));
        Make("DoorMatte", "Untagged", null, typeof(BoxCollider2D), typeof(DoorMatte));

        GameObject animation = Animated("PauseMenuAnimation", new[] { ("pause", "selectResume"), ("resume", "deselect"),
            ("controls", "deselect"), ("noControls", "selectResume") }, typeof(PauseMenuAnimation));
        // A child of the animation object, so deactivating that object deactivates the pause menu
        // and its buttons too.
        GameObject menu = Make("PauseMenu", "Untagged", animation.transform, typeof(PauseMenu), typeof(Initialize_Button));
        var pause = menu.GetComponent<PauseMenu>();
        Transform buttons = Make("Buttons", "Untagged", menu.transform).transform;
        // Here the Resume button goes to PauseMenuAnimation, not to PauseMenu as in the main menu.
        animation.GetComponent<PauseMenuAnimation>().resumeButton = Button("Resume", buttons, pause.invokeResume);
        Button("Controls", buttons, pause.showPauseControls);
        Button("Save and Quit", buttons, pause.saveAndQuit);
        Button("Menu", buttons, pause.backToMenu);

        // A root that holds the room's items, handed to Item as their parent.
        GameObject interactables = Make("interactables", "Untagged", null);
        Item("lippenstift", "Lipstick", "A bright red lipstick.", interactables.transform);
        // Quest1 is added last, with Audio_Kittenhills just before it.
        Person("kittenhills", "Ms. Mao", typeof(Quest1), typeof(Audio_Kittenhills));
    }

    // A room's item: picked up with q, inspected with space.
    public static GameObject Item(string name, string nametag, string text, Transform interactables)
    {
        // Tagged interactable; pickable comes last, so its Awake finds the sprite, sound, text and
        // collider already there, though not yet the values set below.
        GameObject item = Make(name, "interactable", interactables, typeof(SpriteRenderer), typeof(AudioSource), typeof(Text), typeof(BoxCollider2D), typeof(pickable));
        item.GetComponent<SpriteRenderer>().sprite = new Sprite(name);
        item.GetComponent<AudioSource>().clip = new AudioClip("pocket");
        item.GetComponent<Text>().text = text;
        item.GetComponent<pickable>().nametag = nametag;
        return item;
    }

    // A person: talked to with space, given the pocket's item with q; voices holds the clips, if any.
    public static GameObject Person(string name, string nametag, Type quest, Type voices = null)
    {
        // The optional voices type may be null and is dropped before Make, so the quest component
        // is always last and wakes after all the others.
        Type[] components = { typeof(Text), typeof(nameTag), typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D), voices, quest };
        GameObject person = Make(name, "person", null, components.Where(t => t != null).ToArray());
        person.GetComponent<nameTag>().nametag = nametag;
        // The voice component's AudioClip fields are filled after it has woken, so its Awake sees
        // them null.
        if (voices != null) Clips(person.GetComponent(voices));
        return person;
    }
}
