using UnityEngine;

/// <summary>
/// The menu and game sounds, on the GameManager prefab so it is kept across scenes. Each plays
/// only while the SFX setting is 1, which is the default.
/// </summary>
public class MainSound : MonoBehaviour
{
	public static MainSound instsound;

	public AudioClip clicksound, clicklocksound, clickselectitemsound, correctsound, wrongsound, winsound, losesound;

	void Awake () {
		instsound = this;
		if (!PlayerPrefs.HasKey ("SFX")) {
			PlayerPrefs.SetInt ("SFX", 1);
		}
	}

	public void clickSound () {
		playSound (clicksound);
	}

	public void clickLockSound () {
		playSound (clicklocksound);
	}

	public void clickSelectItemSound () {
		playSound (clickselectitemsound);
	}

	public void correctSound () {
		playSound (correctsound);
	}

	public void wrongSound () {
		playSound (wrongsound);
	}

	public void winSound () {
		playSound (winsound);
	}

	public void loseSound () {
		playSound (losesound);
	}

	void playSound (AudioClip clip) {
		if (PlayerPrefs.GetInt ("SFX") == 1) {
			audio.PlayOneShot (clip, 1.0f);
		}
	}
}
