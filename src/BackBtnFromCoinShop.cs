/*
 * Plays the click sound, then returns to the shop named by the saved PrevShop preference, ItemShop
 * or SceneShop, or to ChooseShop when that key is absent.
 */
using UnityEngine;

public class BackBtnFromCoinShop : MonoBehaviour {

     public void onPressBack () {
		MainSound.instsound.clickSound();
          if(PlayerPrefs.HasKey("PrevShop"))
          {
               if(PlayerPrefs.GetString("PrevShop").Equals ("ItemShop"))
               {
                    Application.LoadLevel ("ItemShop");
               }
               else if(PlayerPrefs.GetString("PrevShop").Equals ("SceneShop")){
                    Application.LoadLevel ("SceneShop");
               }
          }
          else{
               Application.LoadLevel ("ChooseShop");
          }
     }
}
