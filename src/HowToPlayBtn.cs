/*
 * Plays the click sound, then loads the HowToPlay scene when pressed.
 */
using UnityEngine;

public class HowToPlayBtn : MonoBehaviour {
     public void onPressHowToPlay () {
          MainSound.instsound.clickSound();
          Application.LoadLevel("HowToPlay");
     }
}
