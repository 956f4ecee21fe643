/*
 * Obstacle that crosses the screen left to right at a random height and is destroyed once past its
 * end point. During freeze or pause it stops, moves to sorting layer ID 2, turns off its collider
 * and animator, and stops its sound, resuming all of them afterwards.
 */
using UnityEngine;

public class WildBoarLR : MonoBehaviour {
	
	public float moveSpeed;

	/// <summary>
	/// Screen-space bounds are computed when the instance is created: on a 1200 by 960 screen it
	/// starts at x -150, ends at 1400, and picks y from 320 to 599.
	/// </summary>
	private int maxheight = Screen.height / 2 + Screen.height / 8;
	private int minheight = Screen.height / 2 - Screen.height / 6;

	private int maxwidth = Screen.width / 2 + Screen.width / 2 + Screen.width / 6;
	private int minwidth = Screen.width / 2 - Screen.width / 2 - Screen.width / 8;

	private Vector3 endPoint;
	private bool isSoundPlay;

	void Start () {
		
		int ranY = Random.Range (minheight, maxheight);
		
		gameObject.transform.localScale = new Vector3 (0.85f, 0.85f, 0);
		gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(minwidth, ranY, (Camera.main.farClipPlane / 100)));
		endPoint = Camera.main.ScreenToWorldPoint(new Vector3(maxwidth, ranY, (Camera.main.farClipPlane / 100)));

	}

	void Update() {
		moveRight ();

		if (endPoint.x < gameObject.transform.position.x) {
			Destroy (gameObject);
		}
	}

	void moveRight() {
		if (!FreezeUsed.instfreeze.isUsingFreeze && !Pause.instpause.isPause) {
			gameObject.rigidbody2D.velocity = new Vector3 (moveSpeed, 0, 0);
			gameObject.renderer.sortingLayerID = 3;
			GetComponent<BoxCollider2D> ().enabled = true;
			GetComponent<Animator> ().enabled = true;
			// The flag starts the sound once per moving stretch; it is set even with SFX off, so
			// no retry happens until the next stop.
			if (isSoundPlay == false) {
				if(PlayerPrefs.GetInt ("SFX") == 1) {
					audio.Play();
				}
				isSoundPlay = true;
			}
		} else {
			gameObject.rigidbody2D.velocity = new Vector3 (0, 0, 0);
			gameObject.renderer.sortingLayerID = 2;
			GetComponent<BoxCollider2D> ().enabled = false;
			GetComponent<Animator> ().enabled = false;
			if(PlayerPrefs.GetInt ("SFX") == 1) {
				audio.Stop ();
			}
			isSoundPlay = false;
		}
	}

}
