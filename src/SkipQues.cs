using UnityEngine;

public class SkipQues : MonoBehaviour
{
	public static SkipQues instskipques;
	public bool isSkipQues;

	void Awake () {
		instskipques = this;
	}

	// Counts only while the round runs; the board clears it.
	void OnMouseDown () {
		if (Timing.insttime.isStart && !Pause.instpause.isPause && !GameOver.instover.isOver) {
			isSkipQues = true;
		}
	}
}
