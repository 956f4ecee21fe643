using UnityEngine;

/// <summary>
/// Back key handling: pause, resume, or leave to stage or world select after game over.
/// </summary>
public class BackFromGame : MonoBehaviour
{
	/// <summary>
	/// Set after one action so a held key acts only once; cleared when the key is released.
	/// </summary>
	bool protect = false;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			OnBackButtonPressed ();
		} else {
			protect = false;
		}
	}
	
	void OnBackButtonPressed() {
		if(!protect && Timing.insttime.isStart) {
			if(!GameOver.instover.isOver && !Pause.instpause.isPause) {
				Pause.instpause.isPause = true;
				Pause.instpause.isResume = false;
				Pause.instpause.pauseobj.SetActive(true);
				protect = true;
			} else if(!GameOver.instover.isOver && Pause.instpause.isPause) {
				Pause.instpause.isResume = true;
				Pause.instpause.setCountDown();
				Pause.instpause.pauseobj.SetActive(false);
				protect = true;
			} else if(GameOver.instover.isOver && Pause.instpause.isPause) {
				leaveGame();
			}
		}
	}

	/// <summary>
	/// Leaves a finished game: by the back key, or the game-over panel's menu button.
	/// </summary>
	public static void leaveGame() {
		// Clears the per-run settings so the next stage starts without leftovers from this
		// one.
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
		PlayerPrefs.DeleteKey("Freeze");
		PlayerPrefs.DeleteKey("Life");
		PlayerPrefs.DeleteKey("Time");
		// Endless mode has no stage list, so it goes back to the world select.
		if(PlayerPrefs.GetInt("Mode") == 1) {
			Application.LoadLevel("ChooseScene");
		} else {
			Application.LoadLevel("ChooseStage");
		}
	}
}
