/*
 * Steps through the how-to-play pages with next and previous buttons. count holds the page index,
 * 0 to 9. Each press shifts it by one, then the page for count is shown and its two neighbours are
 * hidden, so after a single step only the new page stays active. The previous button is hidden on
 * page 0 and the next button on page 9, so the buttons cannot move count past either end.
 */
using UnityEngine;

public class HowToPlayPageController : MonoBehaviour {
	
	public GameObject MainMenu;
	public GameObject ChooseScene;
	public GameObject ChooseStage;
	public GameObject ItemShop;
	public GameObject GameScreen;
	public GameObject GameControl;
	public GameObject DailyMission;
	public GameObject MissionReward;
	public GameObject Setting;
	public GameObject GemReward;
	public GameObject nextscenebtn;
	public GameObject prevscenebtn;
	
	private int count=0;
	
	/// <summary>
	/// commandNum 1 moves forward and 2 moves back; any other value leaves count unchanged and
	/// reapplies the current page.
	/// </summary>
	public void onPressChangeSetStage(int commandNum){
		MainSound.instsound.clickSound();
		switch (commandNum) {
		case 1:
			count++;
			break;
		case 2:
			count--;
			break;
		}
		
		// Page 0 hides only ChooseScene, since no page comes before it.
		if(count == 0) {
			MainMenu.SetActive(true);
			ChooseScene.SetActive(false);
			nextscenebtn.SetActive(true);
			prevscenebtn.SetActive(false);
		}
		else if(count == 1) {
			ChooseScene.SetActive(true);
			MainMenu.SetActive(false);
			ChooseStage.SetActive(false);
			nextscenebtn.SetActive(true);
			prevscenebtn.SetActive(true);
		}
		else if(count == 2) {
			ChooseStage.SetActive(true);
			ChooseScene.SetActive(false);
			ItemShop.SetActive(false);
			nextscenebtn.SetActive(true);
			prevscenebtn.SetActive(true);
		}
		else if(count == 3) {
			ItemShop.SetActive(true);
			ChooseStage.SetActive(false);
			GameScreen.SetActive(false);
			nextscenebtn.SetActive(true);
			prevscenebtn.SetActive(true);
		}
		else if(count == 4) {
			GameScreen.SetActive(true);
			ItemShop.SetActive(false);
			GameControl.SetActive(false);
			nextscenebtn.SetActive(true);
			prevscenebtn.SetActive(true);
		}
		else if(count == 5) {
			GameControl.SetActive(true);
			GameScreen.SetActive(false);
			DailyMission.SetActive(false);
			nextscenebtn.SetActive(true);
			prevscenebtn.SetActive(true);
		}
		else if(count == 6) {
			DailyMission.SetActive(true);
			GameControl.SetActive(false);
			MissionReward.SetActive(false);
			nextscenebtn.SetActive(true);
			prevscenebtn.SetActive(true);
		}
		else if(count == 7) {
			MissionReward.SetActive(true);
			DailyMission.SetActive(false);
			Setting.SetActive(false);
			nextscenebtn.SetActive(true);
			prevscenebtn.SetActive(true);
		}
		else if(count == 8) {
			Setting.SetActive(true);
			MissionReward.SetActive(false);
			GemReward.SetActive(false);
			nextscenebtn.SetActive(true);
			prevscenebtn.SetActive(true);
		}
		else if(count == 9) {
			// Page 9 has no page after it, so only Setting is hidden and the next button is turned
			// off.
			GemReward.SetActive(true);
			Setting.SetActive(false);
			nextscenebtn.SetActive(false);
			prevscenebtn.SetActive(true);
		}
	}
}
