using System;
using System.IO;
using UnityEngine;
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
    }

    // The GameData that the menu made, then a room's PlayerInit: the Player, Canvas and PlayerName.
    public static GameObject Room(string playerName = "Kim")
    {
        GameObject data = GameObject.FindGameObjectWithTag("GameData") ?? Scenes.Make("GameData", "GameData", null, typeof(GameData));
        data.GetComponent<GameData>().playerName = playerName;
        Scenes.Make("PlayerInit", "Untagged", null, typeof(PlayerInit), typeof(givenItems));
        return GameObject.FindGameObjectWithTag("Player");
    }

    // True when no other object holds this one's tag once it is gone.
    public static bool Only(GameObject go)
    {
        UnityEngine.Object.Destroy(go);
        Host.Frame();
        return GameObject.FindGameObjectWithTag(go.tag) == null;
    }
}
