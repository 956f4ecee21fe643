/*
 * Checks for the Escape key each frame and loads the MainMenu scene when it is pressed.
 */
using UnityEngine;

public class BackFromHowToPlay : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackButtonPressed();
		}
		
	}
	
	void OnBackButtonPressed () {
		Application.LoadLevel("MainMenu");
	}
}
