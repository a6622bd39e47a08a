/*
 * Runs the maze game's menus, level selection and run timer from one object kept across scene
 * loads. Each fixed step it tints maze images by unlock state, writes best times into text boxes,
 * reloads unlock flags and best times from PlayerPrefs, shows the current time and advances it
 * while timerRunning is set. A Select_Level method opens a maze only when its flag is 1: it places
 * the maze's start and finish triggers, resets CurrentTime and loads the maze scene. TimerScript
 * on those triggers then writes timerRunning, the maze flags, Menu and Player_UI on this
 * component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerScript : MonoBehaviour {


	//Declare our game objects.
    public GameObject Player_UI;
    public GameObject Menu;
    public GameObject PlayButton;
    public GameObject LeaderboardButton;
    public GameObject Levels;
    public GameObject LeaderboardMenu;
    public GameObject PausePanel;
    public GameObject C_Level_Off;
    /// <summary>
    /// Set by TimerScript when a start trigger is entered and cleared at the finish; while true,
    /// FixedUpdate adds elapsed time to CurrentTime.
    /// </summary>
    public bool timerRunning;
    /// <summary>
    /// Seconds of the current run. Only the Select_Level methods reset it, so a finished time stays
    /// until the next maze is picked.
    /// </summary>
    public float CurrentTime;
    public Text TimerDisplay;

    /// <summary>
    /// Unlock flags: a maze is selectable only when its flag is exactly 1.
    /// </summary>
    public int mazeTwo;
    public int mazeThree;
    public int mazeFour;
    public int mazeFive;
    public int mazeSix;

    //Gameobjects used for timer.
    public GameObject StartTimerOne;
    public GameObject StartTimerTwo;
    public GameObject StartTimerThree;
    public GameObject StartTimerFour;
    public GameObject StartTimerFive;
    public GameObject EndTimerOne;
    public GameObject EndTimerTwo;
    public GameObject EndTimerThree;
    public GameObject EndTimerFour;
    public GameObject EndTimerFive;
    /// <summary>
    /// Lowest saved finishing time per maze, 0 until a saved value exists unless set in the
    /// Inspector.
    /// </summary>
    public float MazeOneBestTime;
    public float MazeTwoBestTime;
    public float MazeThreeBestTime;
    public float MazeFourBestTime;
    public float MazeFiveBestTime;
    public GameObject Best_Time_One;
    public GameObject Best_Time_Two;
    public GameObject Best_Time_Three;
    public GameObject Best_Time_Four;
    public GameObject Best_Time_Five;
    public GameObject Image_Two_Unlock;
    public GameObject Image_Three_Unlock;
    public GameObject Image_Four_Unlock;
    public GameObject Image_Five_Unlock;
    public GameObject Image_Three_Complete;
    public GameObject Image_Four_Complete;
    public GameObject Image_Five_Complete;

    //Initialize level counters.
    public int mazeOne = 1;

	void Awake () {
	}

    void Start()
    {
        mazeOne = 1;
        CurrentTime = 0f;
        timerRunning = false;

        // Keeps this manager, with its timer and references, alive when other scenes load.
        DontDestroyOnLoad(gameObject);
    }
	
	// Called once per fixed frame
	void FixedUpdate ()
    {

        //Check for completed maps and change menu images accordingly.
        if (mazeTwo == 0)
        {
            Image_Two_Unlock.GetComponent<Image>().color = Color.black;
        }else
        {
            Image_Two_Unlock.GetComponent<Image>().color = Color.white;
        }

        if (mazeThree == 0)
        {
            Image_Three_Unlock.GetComponent<Image>().color = Color.black;
            Image_Three_Complete.GetComponent<Image>().color = Color.black;
        }
        else
        {
            Image_Three_Unlock.GetComponent<Image>().color = Color.white;
            Image_Three_Complete.GetComponent<Image>().color = Color.white;
        }

        if (mazeFour == 0)
        {
            Image_Four_Unlock.GetComponent<Image>().color = Color.black;
            Image_Four_Complete.GetComponent<Image>().color = Color.black;
        }
        else
        {
            Image_Four_Unlock.GetComponent<Image>().color = Color.white;
            Image_Four_Complete.GetComponent<Image>().color = Color.white;
        }

        if (mazeFive == 0)
        {
            Image_Five_Unlock.GetComponent<Image>().color = Color.black;
            Image_Five_Complete.GetComponent<Image>().color = Color.black;
        }
        else
        {
            Image_Five_Unlock.GetComponent<Image>().color = Color.white;
            Image_Five_Complete.GetComponent<Image>().color = Color.white;
        }


        //Format and display time in text boxes.
        Best_Time_One.GetComponent<Text>().text = "Maze One:  " + MazeOneBestTime.ToString("#,#");
        Best_Time_Two.GetComponent<Text>().text = "Maze Two:  " + MazeTwoBestTime.ToString("#,#");
        Best_Time_Three.GetComponent<Text>().text = "Maze Three:  " + MazeThreeBestTime.ToString("#,#");
        Best_Time_Four.GetComponent<Text>().text = "Maze Four:  " + MazeFourBestTime.ToString("#,#");
        Best_Time_Five.GetComponent<Text>().text = "Maze Five:  " + MazeFiveBestTime.ToString("#,#");

        //Load unlocked mazes and saved times from PlayerPrefs.
        mazeTwo = PlayerPrefs.GetInt("Maze_Unlocked_2", mazeTwo);
        mazeThree = PlayerPrefs.GetInt("Maze_Unlocked_3", mazeThree);
        mazeFour = PlayerPrefs.GetInt("Maze_Unlocked_4", mazeFour);
        mazeFive = PlayerPrefs.GetInt("Maze_Unlocked_5", mazeFive);
        // The finish triggers save only a run that beats the saved time, so these reads show the
        // lowest finishing time.
        MazeOneBestTime = PlayerPrefs.GetFloat("Time_One_Maze", MazeOneBestTime);
        MazeTwoBestTime = PlayerPrefs.GetFloat("Time_Two_Maze", MazeTwoBestTime);
        MazeThreeBestTime = PlayerPrefs.GetFloat("Time_Three_Maze", MazeThreeBestTime);
        MazeFourBestTime = PlayerPrefs.GetFloat("Time_Four_Maze", MazeFourBestTime);
        MazeFiveBestTime = PlayerPrefs.GetFloat("Time_Five_Maze", MazeFiveBestTime);

        //Display current time during gameplay.
        TimerDisplay.GetComponent<Text>().text = "Time: " + CurrentTime.ToString("#,#");

        if(timerRunning == true)
        {
            // In FixedUpdate, Time.deltaTime is the fixed timestep, so CurrentTime counts seconds:
            // 50 steps of 0.02 add 1.0.
            CurrentTime += 1 * Time.deltaTime;
        }

    }


    //Functions to change menu screens.
    public void MenuActive()
    {
        Levels.SetActive(true);
        LeaderboardButton.SetActive(false);
        PlayButton.SetActive(false);
    }

    public void LevelsActive()
    {
        Levels.SetActive(false);
        LeaderboardMenu.SetActive(false);
        LeaderboardButton.SetActive(true);
        PlayButton.SetActive(true);
    }

    public void LeaderboardActive()
    {
        LeaderboardMenu.SetActive(true);
        Levels.SetActive(false);
        LeaderboardButton.SetActive(false);
        PlayButton.SetActive(false);
    }

    //Turns on pause menu during gameplay.
    public void PausePanelActive()
    {

        // Tests activeInHierarchy, not activeSelf, so with an inactive parent the panel reads as
        // hidden and each call sets it active.
        if(PausePanel.activeInHierarchy == false)
        {
            PausePanel.SetActive(true);
        }else
        {
            PausePanel.SetActive(false);
        }
    }

    public void Completed_One()
    {
        C_Level_Off.SetActive(false);
    }

    //Functions to select level and set positions for start and finish timer triggers.
    public void Select_Level_One()
    {

        // A flag other than 1 makes the call do nothing. The timer is reset here but not started;
        // TimerScript starts it when the start trigger is entered.
        if (mazeOne == 1)
        {

            StartTimerOne.transform.position = new Vector3(515f, 5f, 337f);
            EndTimerOne.transform.position = new Vector3(528f, 5f, 336f);
            Menu.SetActive(false);
            Player_UI.SetActive(true);
            C_Level_Off.SetActive(false);
            CurrentTime = 0f;
            // Each Select_Level method loads the build index equal to its maze number, 1 to 5.
            SceneManager.LoadScene(1);
        }
    }

    public void Select_Level_Two()
    {
        if (mazeTwo == 1)
        {
            StartTimerTwo.transform.position = new Vector3(627f, 5f, 378f);
            EndTimerTwo.transform.position = new Vector3(385f, 5f, 367.25f);
            Menu.SetActive(false);
            Player_UI.SetActive(true);
            C_Level_Off.SetActive(false);
            CurrentTime = 0f;
            SceneManager.LoadScene(2);
        }
    }

    public void Select_Level_Three()
    {
        if (mazeThree == 1)
        {
            StartTimerThree.transform.position = new Vector3(449.74f, 5f, 574f);
            EndTimerThree.transform.position = new Vector3(578.20f, 5f, 323.37f);
            Menu.SetActive(false);
            Player_UI.SetActive(true);
            C_Level_Off.SetActive(false);
            CurrentTime = 0f;
            SceneManager.LoadScene(3);
        }

    }

    public void Select_Level_Four()
    {
        if (mazeFour == 1)
        {
            StartTimerFour.transform.position = new Vector3(628.89f, 5f, 451.15f);
            EndTimerFour.transform.position = new Vector3(115.54f, 5f, 451.12f);
            Menu.SetActive(false);
            Player_UI.SetActive(true);
            C_Level_Off.SetActive(false);
            CurrentTime = 0f;
            SceneManager.LoadScene(4);
        }
    }

    public void Select_Level_Five()
    {
        if (mazeFive == 1)
        {
            StartTimerFive.transform.position = new Vector3(501f, 5f, 368.39f);
            EndTimerFive.transform.position = new Vector3(376.69f, 5f, 726.29f);
            Menu.SetActive(false);
            Player_UI.SetActive(true);
            C_Level_Off.SetActive(false);
            CurrentTime = 0f;
            SceneManager.LoadScene(5);
        }
    }

}
