/*
 * Plays the shared click sound, then loads the ChooseShop scene.
 */
using UnityEngine;

public class ChooseShopBtn : MonoBehaviour {
     public void onPressChooseShop () {
          MainSound.instsound.clickSound();
          Application.LoadLevel("ChooseShop");
     }
}
