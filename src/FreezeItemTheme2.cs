/*
 * Freeze pickup that rises at the board's speed, can be dragged, and is used by a double click.
 * Two clicks within 0.2 seconds set isUsed, and the next Update enables the Freeze image and sets
 * FreezeUsed's flag. It also lets the board spawn another item after a fresh 70 to 104 second
 * timer, then destroys the pickup.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreezeItemTheme2 : MonoBehaviour {

	bool one_click = false;
	float time_for_double_click = 0;
	float delaydbclick = 0.2f;
	bool isUsed;
	
	public Vector3 last_position;

	bool isCollideBound;

	void Start () {

	}

	void Update () {
		gameObject.rigidbody2D.velocity = new Vector3 (0, BoardTh2.instboard.moveUpSpeed, 0);

		if (isUsed) {
			Image freezegame = GameObject.Find("Freeze").GetComponent<Image> ();
			BoardTh2.instboard.hasStillFreeze = false;
			BoardTh2.instboard.setFreezeTime (60);
			FreezeUsed.instfreeze.isFreezeUsed = true;
			freezegame.enabled = true;
			Destroy (gameObject);
		}
		if (Pause.instpause.isPause) {
			GetComponent<CircleCollider2D> ().enabled = false;
		} else {
			GetComponent<CircleCollider2D> ().enabled = true;
		}
		resetDbClickTime ();
	}

	void OnMouseDown() {
		
		if (!Pause.instpause.isPause) {
			if (!one_click) {
				one_click = true;
				time_for_double_click = Time.time;
				last_position = transform.position;
				
				MainSound.instsound.clickSound ();
			} else {
				one_click = false;
				isUsed = true;
			}
		}
	}
	
	void OnMouseDrag() {
		if (!Pause.instpause.isPause) {
			Vector3 tmpMouse = new Vector3(Input.mousePosition.x, Input.mousePosition.y,  (Camera.main.farClipPlane / 100));
			Vector3 spaceToWorld = Camera.main.ScreenToWorldPoint (tmpMouse);
			transform.position = spaceToWorld;
		}
	}
	
	/// <summary>
	/// Releasing while touching a Bound collider returns the item to the position stored at the
	/// first click or the last release.
	/// </summary>
	void OnMouseUp() {
		if (isCollideBound) {
			transform.position = last_position;
		}
		last_position = transform.position;
	}
	
	void resetDbClickTime() {
		// A first click expires once more than 0.2 seconds pass without a second.
		if (one_click == true && (Time.time - time_for_double_click > delaydbclick)) {
			one_click = false;
		}
	}
	
	void OnCollisionEnter2D (Collision2D col){
		// Reaching the top moves it back to a random x at a quarter of the screen height.
		if(col.gameObject.tag == "UpperBound") {

			int ranx = Random.Range(0 + Screen.width/12, Screen.width - Screen.width / 12);
			int rany = Screen.height / 4;

			Vector3 tmpMouse = new Vector3 (ranx, rany,  (Camera.main.farClipPlane / 100));
			Vector3 spaceToWorld = Camera.main.ScreenToWorldPoint (tmpMouse);
			transform.position = spaceToWorld;
			
		}
		
		if(col.gameObject.tag == "Bound") {
			isCollideBound = true;
		}
	}
	
	void OnCollisionExit2D (Collision2D col){
		// Clears the flag when any collision ends, whatever the other object's tag.
		isCollideBound = false;
	}
}
