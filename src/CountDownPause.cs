using UnityEngine;
using System.Collections;

public class CountDownPause : MonoBehaviour
{
	public GameObject bg;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// A coroutine starts every frame; the first one ends the pause 2.5 s after the countdown
		// appeared.
		StartCoroutine ("waitHide");
	}
	
	IEnumerator waitHide() {
		yield return new WaitForSeconds(2.5f);
		// The game stays paused for the whole countdown, not just until the button is pressed.
		Pause.instpause.isPause = false;
		gameObject.SetActive (false);
		bg.GetComponent<SpriteRenderer>().enabled=false;
	}
}
