using UnityEngine;

public class BackFromScene : MonoBehaviour {
	private int scene_num;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape is also the Android back button; same reset as BackBtnFromScene.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			OnBackButtonPressed ();
		}
	}

	void OnBackButtonPressed (){
		PlayerPrefs.DeleteKey ("Mode");
        PlayerPrefs.DeleteKey ("Scene");
        Application.LoadLevel ("MainMenu");
	}
}
