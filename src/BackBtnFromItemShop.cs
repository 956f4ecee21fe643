/*
 * Back button for the item shop: it plays a click, deletes the stage settings and per-stage timer
 * keys from PlayerPrefs, then loads the stage or scene chooser according to Mode.
 */
using UnityEngine;

public class BackBtnFromItemShop : MonoBehaviour {
	
	public void onPressBack(){
		MainSound.instsound.clickSound();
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
		
		// A Mode other than 0 or 1 loads no scene.
		if(PlayerPrefs.GetInt("Mode") == 0) {
			Application.LoadLevel("ChooseStage");
		}
		else if (PlayerPrefs.GetInt ("Mode") == 1) {
			Application.LoadLevel("ChooseScene");
		}
	}
}
