using UnityEngine;

public class Reset : MonoBehaviour
{
	public static Reset instreset;
	public bool isReset;

	void Awake () {
		instreset = this;
	}

	// Counts only while the round runs; the board clears it.
	void OnMouseDown () {
		if (Timing.insttime.isStart && !Pause.instpause.isPause && !GameOver.instover.isOver) {
			isReset = true;
		}
	}
}
