using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is global: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one shared scene helper: clears the world and the game's shared state, and starts a room; the
/// start's Scenes makes the objects that a scene file would hold.
/// </summary>
static class World
{
    public static void Fresh()
    {
        Host.Reset();
        SceneManager.sceneLoaded += Scenes.Load;
        string dir = Path.Combine(Path.GetTempPath(), "adventure-tests");
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        File.Delete(Path.Combine(dir, "saveFile.dat"));
        Screen.width = 1920;
        Screen.height = 1080;
        PauseMenu.isPaused = false;
        MenuAnimation.inputActive = true;
        NPC.queststateR = 0;
        pick.holding = false;
        DoorEntry.insideGardenHouse = false;
    }

    // The GameData that the menu made, then a room's PlayerInit: the Player, Canvas and PlayerName.
    public static GameObject Spawn(string playerName = "Kim")
    {
        GameObject data = GameObject.FindGameObjectWithTag("GameData") ?? Scenes.Make("GameData", "GameData", null, typeof(GameData));
        data.GetComponent<GameData>().playerName = playerName;
        Scenes.Make("PlayerInit", "Untagged", null, typeof(PlayerInit), typeof(givenItems));
        return GameObject.FindGameObjectWithTag("Player");
    }

    // The menu's objects, then this scene loaded as the game loads it, and its first frames run.
    public static void Load(string scene)
    {
        Scenes.Menu();
        SceneManager.LoadScene(scene);
        Host.Run(0.1f);
    }

    // A fresh world in Room3, reached from the menu; its Player.
    public static GameObject Room3()
    {
        Fresh();
        Load("Room3");
        return GameObject.FindGameObjectWithTag("Player");
    }

    public static string Scene { get { return SceneManager.GetActiveScene().name; } }

    public static void Click(string button) { GameObject.Find(button).GetComponent<Button>().onClick.Invoke(); }

    // True when no other object of this name is left once it is gone.
    public static bool Only(GameObject go)
    {
        string name = go.name;
        UnityEngine.Object.Destroy(go);
        Host.Frame();
        return GameObject.Find(name) == null;
    }
}
