/*
 * Hides the play menu when SelectedPlay runs by disabling the Canvas component, not its
 * GameObject.
 */
using UnityEngine;

public class PickMenu : MonoBehaviour {

    //initialize game objects
    public Canvas PlayMenu;

	void Start ()
    {
		
	}
	
	void Update ()
    {
		
	}

    public void SelectedPlay()
    {
        PlayMenu.enabled = false;
    }
}
