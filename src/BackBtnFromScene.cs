/*
 * Plays a click, clears saved Mode and Scene keys, then loads MainMenu.
 */
using UnityEngine;

public class BackBtnFromScene : MonoBehaviour {
    public void onPressBack () {
        MainSound.instsound.clickSound();
        PlayerPrefs.DeleteKey ("Mode");
        PlayerPrefs.DeleteKey ("Scene");
        Application.LoadLevel ("MainMenu");
    }
}
