/*
 * Plays the click sound and loads the ChooseScene scene when pressed.
 */
using UnityEngine;

public class BackBtnFromStage : MonoBehaviour {

     public void onPressBack () {
		MainSound.instsound.clickSound();
		Application.LoadLevel("ChooseScene");
     }
}
