/*
 * Commits the pre-game item choices and starts the level. FreezeBtn, LifeBtn and TimeBtn write
 * their selection into the select flags each frame and hold pending stock counts and the coin
 * total. On confirm these go into GameManager data and are saved, 0/1 item flags are stored in
 * PlayerPrefs, and the theme for the Scene key is loaded.
 */
using UnityEngine;

public class ConfirmItem : MonoBehaviour {

	/// <summary>
	/// Static handle set in Awake so the item buttons can write the select flags.
	/// </summary>
	public static ConfirmItem instconitem;

	public GameObject ArcadeModeItem;
	public GameObject EndlessModeItem;

	public bool selectFreeze = false;
	public bool selectLife = false;
	public bool selectTime = false;

	private int scene_num;

	void Awake () {
		instconitem = this;
	}

	void Start () {
		scene_num = PlayerPrefs.GetInt ("Scene");

		if(PlayerPrefs.GetInt("Mode") == 0) {
			ArcadeModeItem.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("Mode") == 1) {
			EndlessModeItem.SetActive(true);
		}
	}

	public void onPressConfirmItem() {
		MainSound.instsound.clickSound();
		// Coins are saved only if some item was paid for; TotalCoinBar already holds the total
		// with those prices taken off.
		if(FreezeBtn.instfreeze.selectPrice == true || LifeBtn.instlife.selectPrice == true
		   || TimeBtn.insttime.selectPrice == true) {
			GameManager.instgamedata.playerdata._players[0].Coin = TotalCoinBar.insttotalcoin.totalcoin;
			GameManager.instgamedata.savePlayerData();
		}

		if (selectFreeze == true) {
			PlayerPrefs.SetInt("Freeze", 1);
			if(FreezeBtn.instfreeze.selectNumItem == true) {
				// Copied back only when the item came from stock, which the button has already
				// reduced by one.
				GameManager.instgamedata.ownitemdata._ownitems[0].OwnAmount = FreezeBtn.instfreeze.numitem;
			}
			// Each chosen item adds one to the first mission's HasItem count.
			GameManager.instgamedata.hasmissiondata._hasmissions[0].HasItem += 1;
		}
		else {
			PlayerPrefs.SetInt("Freeze", 0);
		}

		if(selectLife == true) {
			PlayerPrefs.SetInt("Life", 1);
			if(LifeBtn.instlife.selectNumItem == true) {
				GameManager.instgamedata.ownitemdata._ownitems[1].OwnAmount = LifeBtn.instlife.numitem;
			}
			GameManager.instgamedata.hasmissiondata._hasmissions[0].HasItem += 1;
		}
		else {
			PlayerPrefs.SetInt("Life", 0);
		}

		if(selectTime == true) {
			PlayerPrefs.SetInt ("Time", 1);
			if(TimeBtn.insttime.selectNumItem == true) {
				GameManager.instgamedata.ownitemdata._ownitems[2].OwnAmount = TimeBtn.insttime.numitem;
			}
			GameManager.instgamedata.hasmissiondata._hasmissions[0].HasItem += 1;
		}
		else {
			PlayerPrefs.SetInt ("Time", 0);
		}

		GameManager.instgamedata.saveOwnItemData ();
		GameManager.instgamedata.saveHasMissionData ();

		// Scene 0 and 1 load Theme1 and Theme2; 2 or any other value loads nothing.
		if(scene_num == 0) {
			Application.LoadLevel("Theme1");
		}
		else if(scene_num == 1) {
			Application.LoadLevel("Theme2");
		}
		else if(scene_num == 2) {

		}
	}
}
