/*
 * Plays the click sound and loads the MainMenu scene when pressed.
 */
using UnityEngine;

public class BackBtnFromChooseShop : MonoBehaviour {

     public void onPressBack () {
          MainSound.instsound.clickSound();
          Application.LoadLevel("MainMenu");
     }
}
