/*
 * Handles the play button: it checks whether the selected scene is unlocked, saves the choice in
 * PlayerPrefs and loads a level chosen by the saved Mode.
 */
using UnityEngine;

public class PlayBtn : MonoBehaviour {
	bool hasScene = false;
	void Start () {

	}

	public void onPressPlayBtn(){
		int tempScene = ChangeScene.instchangescene.sceneID; 
		foreach(BuyScene buyscene in GameManager.instgamedata.buyscenedata._buyscenes){
			// Scene N counts as unlocked when a bought entry has SceneID N + 1; for example,
			// sceneID 2 needs an entry with SceneID 3.
			if(buyscene.SceneID == tempScene + 1){
				hasScene = true;
			}
		}
		// Scene 0 is playable without any purchase.
		if(hasScene || tempScene == 0){
			MainSound.instsound.clickSound ();
			PlayerPrefs.SetInt ("Scene", tempScene);
			if(PlayerPrefs.GetInt("Mode") == 0){
				Application.LoadLevel ("ChooseStage");
			}else if(PlayerPrefs.GetInt("Mode") == 1){
				// Mode 1 stores the scene number as the stage, plus fixed limits, before opening
				// the item shop.
				PlayerPrefs.SetInt ("Stage", tempScene);
				PlayerPrefs.SetInt ("MaxNum", 3);
				PlayerPrefs.SetInt ("AddNum", 0);
				PlayerPrefs.SetInt ("MaxOpt", 4);
				PlayerPrefs.SetInt ("MaxTime", 259200);
				// Only scenes 0 and 1 write per-item times, each taken from the first element of
				// its StageGame array.
				if(tempScene == 0){
					PlayerPrefs.SetInt ("PoiMushTimeStage", StageGame.poimush_timeendless[0]);
					PlayerPrefs.SetInt ("MagicalNetTimeStage", StageGame.magicalnet_timeendless[0]);
					PlayerPrefs.SetInt ("WildBoarTimeStage", StageGame.wildboar_timeendless[0]);
				}else if(tempScene == 1){
					PlayerPrefs.SetInt ("SeaHorseTimeStage", StageGame.seahorse_timeendless[0]);
					PlayerPrefs.SetInt ("PufferFishTimeStage", StageGame.pufferfish_timeendless[0]);
					PlayerPrefs.SetInt ("OctopusTimeStage", StageGame.octopus_timeendless[0]);
				}
				Application.LoadLevel ("ItemShop");
			}
		}else{
			MainSound.instsound.clickLockSound();
		}

	}
	
}
