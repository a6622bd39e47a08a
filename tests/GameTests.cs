/*
 * Drives the maze game's manager, timer, menu and ad scripts through a MenuScene and checks the
 * objects, PlayerPrefs and scene loads they leave behind. xUnit makes a new GameTests for each
 * test, so each one gets a fresh scene, whose objects receive Awake and then Start before the test
 * body runs. Wait advances time by sending FixedUpdate, each step worth Time.deltaTime of 0.02
 * seconds. SceneManager's counters and PlayerPrefs are static and outlive a test, so PlayerPrefs
 * is cleared up front and load counts are compared against values read at the test's start.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share the stand-ins' static state, never run in parallel.
public class GameTests
{
    readonly MenuScene scene = new MenuScene();
    readonly ManagerScript manager;

    public GameTests()
    {
        // Cleared before Awake and Start so the scripts read only defaults, with no unlocks or
        // best times left by an earlier test.
        PlayerPrefs.DeleteAll();
        scene.Send("Awake");
        scene.Send("Start");
        manager = scene["GameManager"].GetComponent<ManagerScript>();
    }

    /// <summary>
    /// Only the object's own SetActive flag counts here; a hidden parent does not hide its
    /// children.
    /// </summary>
    bool Shown(string name) => scene[name].activeInHierarchy;

    void Wait(int steps)
    {
        for (int step = 0; step < steps; step++)
        {
            // Fifty steps make one second, since 50 × 0.02 = 1.
            scene.Send("FixedUpdate");
        }
    }

    [Fact]
    public void MenuScreensShowTheirOwnButtons()
    {
        manager.MenuActive();
        Assert.True(Shown("Levels"));
        Assert.False(Shown("PlayButton") || Shown("LeaderboardButton"));

        manager.LeaderboardActive();
        Assert.True(Shown("LeaderboardMenu"));
        Assert.False(Shown("Levels") || Shown("PlayButton") || Shown("LeaderboardButton"));

        manager.LevelsActive();
        Assert.True(Shown("PlayButton") && Shown("LeaderboardButton"));
        Assert.False(Shown("Levels") || Shown("LeaderboardMenu"));
    }

    [Fact]
    public void PauseFlipsThePanel()
    {
        manager.PausePanelActive();
        Assert.True(Shown("PausePanel"));
        manager.PausePanelActive();
        Assert.False(Shown("PausePanel"));
    }

    [Fact]
    public void CompletedOneHidesTheBanner()
    {
        scene["C_Level_Off"].SetActive(true);
        manager.Completed_One();
        Assert.False(Shown("C_Level_Off"));
    }

    [Fact]
    public void MazeOneCanBeChosenAtOnce()
    {
        scene["C_Level_Off"].SetActive(true);
        // A nonzero time makes the reset to 0 on selection observable.
        manager.CurrentTime = 7f;

        manager.Select_Level_One();

        Assert.Equal(new Vector3(515f, 5f, 337f), scene["StartTimerOne"].transform.position);
        Assert.Equal(new Vector3(528f, 5f, 336f), scene["EndTimerOne"].transform.position);
        Assert.False(Shown("Menu") || Shown("C_Level_Off"));
        Assert.True(Shown("Player_UI"));
        Assert.Equal(0f, manager.CurrentTime);
        Assert.Equal(1, SceneManager.sceneIndex);
    }

    [Fact]
    public void LockedMazeChangesNothing()
    {
        // loadCount keeps growing across tests, so it is read first and compared afterwards rather
        // than against a fixed number.
        int loads = SceneManager.loadCount;

        manager.Select_Level_Two();

        Assert.Equal(loads, SceneManager.loadCount);
        // A new object's position is (0, 0, 0), so the default value shows that the locked maze's
        // start trigger was never moved.
        Assert.Equal(default, scene["StartTimerTwo"].transform.position);
        Assert.True(Shown("Menu"));
        Assert.False(Shown("Player_UI"));
    }

    [Fact]
    public void StartTriggerTimesTheRun()
    {
        scene["StartTimerOne"].SendMessage("OnTriggerEnter");
        Assert.True(manager.timerRunning);
        Assert.Equal(new Vector3(-1000f, -1000f, -1000f), scene["StartTimerOne"].transform.position);

        Wait(50);
        // Compared to three decimals because fifty float additions of 0.02 need not sum to exactly
        // 1.
        Assert.Equal(1f, manager.CurrentTime, 3);
        Assert.Equal("Time: 1", scene["TimerDisplay"].GetComponent<Text>().text);
    }

    [Theory]
    [InlineData("One", "Time_One_Maze", "Maze_Unlocked_2")]
    [InlineData("Two", "Time_Two_Maze", "Maze_Unlocked_3")]
    [InlineData("Three", "Time_Three_Maze", "Maze_Unlocked_4")]
    [InlineData("Four", "Time_Four_Maze", "Maze_Unlocked_5")]
    [InlineData("Five", "Time_Five_Maze", "Maze_Unlocked_6")]
    public void FinishTriggerSavesTheRunAndUnlocksTheNextMaze(string maze, string timeKey, string unlockKey)
    {
        // These four lines put the game in the state of a run in progress, as if the start trigger
        // had fired and the player were in the maze.
        manager.Menu.SetActive(false);
        manager.Player_UI.SetActive(true);
        manager.timerRunning = true;
        manager.CurrentTime = 42f;

        scene["EndTimer" + maze].SendMessage("OnTriggerEnter");

        Assert.Equal(42f, PlayerPrefs.GetFloat(timeKey, 0f));
        Assert.Equal(1, PlayerPrefs.GetInt(unlockKey, 0));
        Assert.False(manager.timerRunning);
        Assert.True(Shown("Menu"));
        Assert.False(Shown("Player_UI"));
        Assert.Equal(6, SceneManager.sceneIndex);
        // Only finishing maze one leaves the C_Level_Off banner shown.
        Assert.Equal(maze == "One", Shown("C_Level_Off"));

        // A slower run keeps the best time, and a faster one replaces it.
        foreach (var (runTime, bestTime) in new[] { (50f, 42f), (30f, 30f) })
        {
            // The finish trigger stops the timer, so each further run restarts it before firing
            // again.
            manager.timerRunning = true;
            manager.CurrentTime = runTime;
            scene["EndTimer" + maze].SendMessage("OnTriggerEnter");
            Assert.Equal(bestTime, PlayerPrefs.GetFloat(timeKey, 0f));
        }
    }

    [Fact]
    public void MenuShowsSavedUnlocksAndTimesOneStepLater()
    {
        PlayerPrefs.SetInt("Maze_Unlocked_2", 1);
        PlayerPrefs.SetFloat("Time_One_Maze", 12f);
        var imageTwo = scene["Image_Two_Unlock"].GetComponent<Image>();

        // After one step the image is still black; the saved unlock shows only after the second.
        Wait(1);
        Assert.Equal(Color.black, imageTwo.color);
        Wait(1);
        Assert.Equal(Color.white, imageTwo.color);
        Assert.Equal("Maze One:  12", scene["Best_Time_One"].GetComponent<Text>().text);
        // With no saved time the label ends in two spaces and nothing after them.
        Assert.Equal("Maze Two:  ", scene["Best_Time_Two"].GetComponent<Text>().text);
        Assert.Equal(Color.black, scene["Image_Three_Unlock"].GetComponent<Image>().color);
    }

    [Fact]
    public void SelectedPlayHidesThePlayMenu()
    {
        scene["PlayMenu"].GetComponent<PickMenu>().SelectedPlay();
        Assert.False(scene["PlayMenu"].GetComponent<Canvas>().enabled);
    }

    [Fact]
    public void LevelStartShowsTheInterstitial()
    {
        var output = new StringWriter();
        var standardOutput = Console.Out;
        // The interstitial is reported as a line on standard output, so that output is captured;
        // the finally block restores it even if Start throws.
        Console.SetOut(output);
        try
        {
            new GameObject().AddComponent<RunCBAD>().gameObject.SendMessage("Start");
        }
        finally
        {
            Console.SetOut(standardOutput);
        }
        // Exactly one line means exactly one interstitial was shown, and one is printed only when
        // the location was cached beforehand.
        Assert.Equal("Interstitial ad shown at Level Start" + Environment.NewLine, output.ToString());
    }
}
