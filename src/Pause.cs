using UnityEngine;

public class Pause : MonoBehaviour
{
	public static Pause instpause;
	public bool isPause;
	public bool isResume;
	// The pause menu, shown by BackFromGame and hidden by ConBtn.
	public GameObject pauseobj;
	// Carries CountDownPause, which ends the pause when it hides.
	public GameObject countdown;

	void Awake () {
		instpause = this;
	}

	public void setCountDown () {
		countdown.SetActive (true);
	}
}
