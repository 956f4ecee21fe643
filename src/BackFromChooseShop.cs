using UnityEngine;

public class BackFromChooseShop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape also reports the Android back key; unlike the button, no click plays.
		if( Input.GetKeyDown( KeyCode.Escape ) ) 
		{
			OnBackButtonPressed();
		}
	}
	
	void OnBackButtonPressed()
	{
		Application.LoadLevel("MainMenu");
	}
}
