/*
 * Continue button on the pause panel: a press tints its sprite gray and plays a click, and the
 * release resumes play the same way the back key does.
 */
using UnityEngine;

public class ConBtn : MonoBehaviour
{
	private bool isConBtnSelected;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(isConBtnSelected) {
			GetComponent<SpriteRenderer>().color = Color.gray;
		} else {
			GetComponent<SpriteRenderer>().color = Color.white;
		}
	}
	
	void OnMouseDown() {
		isConBtnSelected = true;
		MainSound.instsound.clickSound ();
	}
	
	void OnMouseUp() {
		if(isConBtnSelected) {
			isConBtnSelected = false;
			Pause.instpause.isResume = true;
			Pause.instpause.setCountDown();
			Pause.instpause.pauseobj.SetActive(false);
		}
	}
}
