// The start: runs the game's first scenes (the menu, the intro and Room3) a line of standard input at
// a time, and prints what the scripts put on screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static readonly string[] keyNames = { "space", "return", "escape" };
    static readonly string[] cleared = { "(no prompts)", "(box closed)", "(pocket empty)", "(playing)" };
    static string[] shown = new string[4];

    static void Main()
    {
        SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("== scene " + scene.name);
        SceneManager.sceneLoaded += Scenes.Load;
        SceneManager.LoadScene("Menu");
        Host.Run(0.3f);
        string line;
        while (!Host.quitting && (line = Console.ReadLine()) != null)
        {
            Do(line.Trim());
            Host.Run(0.3f);
            Show();
        }
        if (Host.quitting) Console.WriteLine("== quit");
    }

    // Key names press those keys; near, away, door and click act on the object named; other text is
    // typed into the selected input field. Each line is one frame.
    static void Do(string line)
    {
        string[] words = line.Split(' ', 2);
        if (new[] { "near", "away", "door", "click" }.Contains(words[0]) && words.Length == 2)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player"), target = GameObject.Find(words[1]);
            if (!target || (!player && words[0] != "click")) Console.WriteLine("(no " + words[1] + " here)");
            else if (words[0] == "near") Host.Trigger("Enter", player, target);
            else if (words[0] == "away") Host.Trigger("Exit", player, target);
            else if (words[0] == "door") Host.Collide(player, target);
            else target.GetComponent<Button>().onClick.Invoke();
            Host.Frame();
        }
        else if (line.Split(' ').All(k => k.Length == 1 || keyNames.Contains(k))) Host.Frame(line.Split(' '));
        else
        {
            GameObject selected = EventSystem.current ? EventSystem.current.currentSelectedGameObject : null;
            if (selected && selected.GetComponent<InputField>()) selected.GetComponent<InputField>().text += line;
            Host.Frame();
        }
    }

    // Prints what changed on screen: the prompts, the dialogue box, the pocket and the pause menu.
    static void Show()
    {
        GameObject canvas = GameObject.FindGameObjectWithTag("Canvas");
        if (!canvas) return;
        Transform box = canvas.transform.Find("Canvas/thething");
        string[] now =
        {
            string.Join(" / ", new[] { "InteractButton", "PocketButton" }.Select(n => canvas.transform.Find("ButtonInteract/" + n))
                .Where(t => t.gameObject.active && t.GetComponent<Text>().text != "").Select(t => "[" + t.GetComponent<Text>().text + "]")),
            box.gameObject.active ? box.Find("Name").GetComponent<Text>().text + ": " + box.Find("Text").GetComponent<Text>().text : "",
            canvas.transform.Find("PocketItemName").GetComponent<Text>().text == "" ? "" : "pocket: " + canvas.transform.Find("PocketItemName").GetComponent<Text>().text,
            PauseMenu.isPaused ? "(paused)" : "",
        };
        for (int i = 0; i < now.Length; i++)
            if (now[i] != shown[i] && !(shown[i] == null && now[i] == "")) Console.WriteLine(now[i] == "" ? cleared[i] : now[i]);
        shown = now;
    }
}
