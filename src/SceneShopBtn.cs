/*
 * Plays the click sound and loads the SceneShop scene when pressed.
 */
using UnityEngine;

public class SceneShopBtn : MonoBehaviour {

     public void onPressSceneShop () {
		MainSound.instsound.clickSound();
		Application.LoadLevel("SceneShop");
     }
}
