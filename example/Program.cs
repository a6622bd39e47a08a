/*
 * Drives the menu scene in place of the engine: it builds the scene, sends Awake to every object
 * and then Start, and reads one command per line until standard input ends. Each known command
 * sends a message by name to the matching scripts. If the command loaded a scene with index 1 to
 * 5, the maze scene's ad script is created. Show then prints the active panels, the timer and
 * best-time texts and each unlock image's colour, while an unknown line prints an error and skips
 * Show.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Plays the engine's part for the menu scene: one command a line on standard input,
// "click HANDLER", "enter TRIGGER" or "wait SECONDS", and what the player sees after each.
var scene = new MenuScene();
// Awake reaches every object before any object gets Start.
scene.Send("Awake");
scene.Send("Start");
var buttons = new MonoBehaviour[] { scene["GameManager"].GetComponent<ManagerScript>(), scene["PlayMenu"].GetComponent<PickMenu>() };
Show();

string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A name is taken only when the line has exactly two words, so any other word count finds no
    // handler or trigger and ends in the unknown branch.
    string command = words.FirstOrDefault(), name = words.Length == 2 ? words[1] : null;
    // Read before the command runs, so a LoadScene call made by it shows as a changed count below.
    int loads = SceneManager.loadCount;
    // A button reaches the public handlers that the script itself declares.
    var button = buttons.FirstOrDefault(b => b.GetType().GetMethod(name ?? "", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);

    if (command == "click" && button != null)
    {
        // SendMessage calls the method on each component of the button's object that declares it.
        button.gameObject.SendMessage(name);
    }
    else if (command == "enter" && name != null && scene.objects.TryGetValue(name, out var trigger) && trigger.GetComponent<TimerScript>() != null)
    {
        trigger.SendMessage("OnTriggerEnter");
    }
    else if (command == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
    {
        // At the fixed step of 0.02 seconds, "wait 1.5" sends FixedUpdate to every object 75
        // times.
        for (int step = 0; step < Math.Round(seconds / Time.deltaTime); step++)
        {
            scene.Send("FixedUpdate");
        }
    }
    else
    {
        Console.WriteLine("Unknown command: " + line);
        continue;
    }

    // A maze's scene holds the object that shows the level-start ad.
    if (SceneManager.loadCount != loads && SceneManager.sceneIndex >= 1 && SceneManager.sceneIndex <= 5)
    {
        new GameObject().AddComponent<RunCBAD>().Start();
    }
    Show();
}

void Show()
{
    var shown = new[] { "Menu", "PlayButton", "LeaderboardButton", "Levels", "LeaderboardMenu", "PausePanel", "Player_UI", "C_Level_Off" }
        .Where(name => scene[name].activeInHierarchy).ToList();
    if (scene["PlayMenu"].GetComponent<Canvas>().enabled)
    {
        shown.Add("PlayMenu canvas");
    }
    Console.WriteLine("Scene " + SceneManager.sceneIndex + " | shown: " + string.Join(", ", shown));
    Console.WriteLine(scene["TimerDisplay"].GetComponent<Text>().text);
    Console.WriteLine(string.Join(" | ", MenuScene.mazes.Select(maze => scene["Best_Time_" + maze].GetComponent<Text>().text)));
    Console.WriteLine("Unlock images: " + string.Join(", ", MenuScene.mazes.Skip(1).Select(maze =>
        maze + " " + (scene["Image_" + maze + "_Unlock"].GetComponent<Image>().color == Color.white ? "white" : "black"))));
}
