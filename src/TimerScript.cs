/*
 * Runs on the start and finish triggers of a maze, with each trigger carrying this component.
 * Entering a trigger while the timer is stopped starts the timer on the ManagerScript held by
 * GameManager and moves the trigger away. A trigger whose self_number is 1 to 5 then records the
 * run: it saves the lower of this time and the saved best, unlocks the next maze, stops the timer,
 * shows the menu and loads scene 6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour {

    //Initialize gameobjects.
    public GameObject GameManager;
    public GameObject LevelCompleted;


    /// <summary>
    /// Picks which maze this trigger finishes. The start block runs first and sets timerRunning, so
    /// a trigger numbered 1 to 5 that is entered while the timer is stopped starts and finishes the
    /// run in one entry; start triggers need a number outside 1 to 5.
    /// </summary>
    public int self_number;

    private void OnTriggerEnter()
    {
        //Starts the timer.
        if (GameManager.GetComponent<ManagerScript>().timerRunning == false)
        {
            GameManager.GetComponent<ManagerScript>().timerRunning = true;
            // Moving the trigger to (-1000, -1000, -1000) keeps the player from entering it again
            // until something repositions it.
            transform.position = new Vector3(-1000f, -1000f, -1000f);
        }

        //Runs for level one.
        if ((GameManager.GetComponent<ManagerScript>().timerRunning) && (self_number == 1))
        {
            // Keeps the faster time saved and unlocks the next maze. Inside the SetInt
            // call, the assignment both sets the field and returns 1 as the value saved.
            PlayerPrefs.SetFloat("Time_One_Maze", Mathf.Min(GameManager.GetComponent<ManagerScript>().CurrentTime, PlayerPrefs.GetFloat("Time_One_Maze", float.MaxValue)));
            PlayerPrefs.SetInt("Maze_Unlocked_2", GameManager.GetComponent<ManagerScript>().mazeTwo = 1);
            transform.position = new Vector3(-1000f, -1000f, -1000f);
            // Stopping the timer here also makes every later level block in this call skip.
            GameManager.GetComponent<ManagerScript>().timerRunning = false;
            // Only the maze one finish activates LevelCompleted.
            LevelCompleted.SetActive(true);
            GameManager.GetComponent<ManagerScript>().Menu.SetActive(true);
            // LoadScene takes effect after the current frame, so the next line still runs. Showing
            // Menu and hiding Player_UI reverses what Select_Level did.
            SceneManager.LoadScene(6);
            GameManager.GetComponent<ManagerScript>().Player_UI.SetActive(false);
        }

        //Runs for level two.
        if ((GameManager.GetComponent<ManagerScript>().timerRunning) && (self_number == 2))
        {
            PlayerPrefs.SetFloat("Time_Two_Maze", Mathf.Min(GameManager.GetComponent<ManagerScript>().CurrentTime, PlayerPrefs.GetFloat("Time_Two_Maze", float.MaxValue)));
            PlayerPrefs.SetInt("Maze_Unlocked_3", GameManager.GetComponent<ManagerScript>().mazeThree = 1);
            transform.position = new Vector3(-1000f, -1000f, -1000f);
            GameManager.GetComponent<ManagerScript>().timerRunning = false;
            GameManager.GetComponent<ManagerScript>().Menu.SetActive(true);
            SceneManager.LoadScene(6);
            GameManager.GetComponent<ManagerScript>().Player_UI.SetActive(false);
        }

        //Runs for level three.
        if ((GameManager.GetComponent<ManagerScript>().timerRunning) && (self_number == 3))
        {
            PlayerPrefs.SetFloat("Time_Three_Maze", Mathf.Min(GameManager.GetComponent<ManagerScript>().CurrentTime, PlayerPrefs.GetFloat("Time_Three_Maze", float.MaxValue)));
            PlayerPrefs.SetInt("Maze_Unlocked_4", GameManager.GetComponent<ManagerScript>().mazeFour = 1);
            transform.position = new Vector3(-1000f, -1000f, -1000f);
            GameManager.GetComponent<ManagerScript>().timerRunning = false;
            GameManager.GetComponent<ManagerScript>().Menu.SetActive(true);
            SceneManager.LoadScene(6);
            GameManager.GetComponent<ManagerScript>().Player_UI.SetActive(false);
        }

        //Runs for level four.
        if ((GameManager.GetComponent<ManagerScript>().timerRunning) && (self_number == 4))
        {
            PlayerPrefs.SetFloat("Time_Four_Maze", Mathf.Min(GameManager.GetComponent<ManagerScript>().CurrentTime, PlayerPrefs.GetFloat("Time_Four_Maze", float.MaxValue)));
            PlayerPrefs.SetInt("Maze_Unlocked_5", GameManager.GetComponent<ManagerScript>().mazeFive = 1);
            transform.position = new Vector3(-1000f, -1000f, -1000f);
            GameManager.GetComponent<ManagerScript>().timerRunning = false;
            GameManager.GetComponent<ManagerScript>().Menu.SetActive(true);
            SceneManager.LoadScene(6);
            GameManager.GetComponent<ManagerScript>().Player_UI.SetActive(false);
        }

        //Runs for level five.
        if ((GameManager.GetComponent<ManagerScript>().timerRunning) && (self_number == 5))
        {
            PlayerPrefs.SetFloat("Time_Five_Maze", Mathf.Min(GameManager.GetComponent<ManagerScript>().CurrentTime, PlayerPrefs.GetFloat("Time_Five_Maze", float.MaxValue)));
            PlayerPrefs.SetInt("Maze_Unlocked_6", GameManager.GetComponent<ManagerScript>().mazeSix = 1);
            transform.position = new Vector3(-1000f, -1000f, -1000f);
            GameManager.GetComponent<ManagerScript>().timerRunning = false;
            GameManager.GetComponent<ManagerScript>().Menu.SetActive(true);
            SceneManager.LoadScene(6);
            GameManager.GetComponent<ManagerScript>().Player_UI.SetActive(false);
        }
    }

}
