/*
 * Button handler that plays a click sound and loads the MainMenu scene.
 */
using UnityEngine;

public class BackBtnFromHowToPlay : MonoBehaviour {
	
	public void onPressBack(){
		MainSound.instsound.clickSound();
		Application.LoadLevel("MainMenu");
	}
}
