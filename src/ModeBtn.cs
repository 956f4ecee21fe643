/*
 * Stores the chosen mode under "Mode" in PlayerPrefs and opens ChooseScene.
 */
using UnityEngine;

public class ModeBtn : MonoBehaviour {
	// 0 arcade, 1 endless.
	public int mode;

	public void onPressMode () {
		MainSound.instsound.clickSound();
		PlayerPrefs.SetInt("Mode", mode);
		Application.LoadLevel("ChooseScene");
	}
}
