/*
 * Plays the click sound and loads the CoinShop scene when pressed.
 */
using UnityEngine;

public class CoinShopBtn : MonoBehaviour {

     public void onPressCoinShop () {
          MainSound.instsound.clickSound();
          Application.LoadLevel("CoinShop");
     }
}
