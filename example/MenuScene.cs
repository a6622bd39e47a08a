using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The objects of the menu scene as the editor would lay them out: the game manager with every
/// object its inspector fields name, the ten start and finish triggers, and the play menu.
/// </summary>
public class MenuScene
{
    public static readonly string[] mazes = { "One", "Two", "Three", "Four", "Five" };
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public MenuScene()
    {
        var manager = Add("GameManager").AddComponent<ManagerScript>();
        foreach (var field in typeof(ManagerScript).GetFields())
        {
            if (field.FieldType != typeof(GameObject))
            {
                continue;
            }
            var named = Add(field.Name);
            field.SetValue(manager, named);
            if (field.Name.StartsWith("Image_"))
            {
                named.AddComponent<Image>();
            }
            if (field.Name.StartsWith("Best_Time_"))
            {
                named.AddComponent<Text>();
            }
        }
        manager.TimerDisplay = Add("TimerDisplay").AddComponent<Text>();

        for (int maze = 1; maze <= 5; maze++)
        {
            foreach (var (trigger, selfNumber) in new[] { ("StartTimer", 0), ("EndTimer", maze) })
            {
                var timer = objects[trigger + mazes[maze - 1]].AddComponent<TimerScript>();
                timer.GameManager = objects["GameManager"];
                timer.LevelCompleted = manager.C_Level_Off;
                timer.self_number = selfNumber;
            }
        }

        var playMenu = Add("PlayMenu");
        playMenu.AddComponent<PickMenu>().PlayMenu = playMenu.AddComponent<Canvas>();

        foreach (var hidden in new[] { "Levels", "LeaderboardMenu", "PausePanel", "Player_UI", "C_Level_Off" })
        {
            objects[hidden].SetActive(false);
        }
    }

    public GameObject this[string name] => objects[name];

    /// <summary>Calls the engine's method of that name on every object of the scene.</summary>
    public void Send(string message)
    {
        foreach (var sceneObject in objects.Values)
        {
            sceneObject.SendMessage(message);
        }
    }

    GameObject Add(string name)
    {
        return objects[name] = new GameObject();
    }
}
