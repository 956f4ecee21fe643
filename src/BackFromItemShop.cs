/*
 * Escape-key version of the item shop back button: each frame it checks for Escape, then deletes
 * the stage settings and per-stage timer keys from PlayerPrefs and loads the stage or scene
 * chooser by Mode, without a click sound.
 */
using UnityEngine;

public class BackFromItemShop : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			OnBackButtonPressed();
		}
		
	}
	
	void OnBackButtonPressed () {
		
		PlayerPrefs.DeleteKey("Stage");
		PlayerPrefs.DeleteKey("MaxNum");
		PlayerPrefs.DeleteKey("MaxOpt");
		PlayerPrefs.DeleteKey("MaxTime");
		
		PlayerPrefs.DeleteKey("PoiMushTimeStage");
		PlayerPrefs.DeleteKey("MagicalNetTimeStage");
		PlayerPrefs.DeleteKey("WildBoarTimeStage");
		
		PlayerPrefs.DeleteKey("SeaHorseTimeStage");
		PlayerPrefs.DeleteKey("PufferFishTimeStage");
		PlayerPrefs.DeleteKey("OctopusTimeStage");
		
		// Modes 0 and 1 choose the chooser scene; any other value stays here.
		if(PlayerPrefs.GetInt("Mode") == 0) {
			Application.LoadLevel("ChooseStage");
		}
		else if (PlayerPrefs.GetInt ("Mode") == 1) {
			Application.LoadLevel("ChooseScene");
		}
	}
}
