/*
 * Obstacle that crosses the screen right to left at a random height, flipped by its negative x
 * scale, and is destroyed once past its end point. During freeze or pause it halts, moves to
 * sorting layer ID 2, disables its collider and animator, and stops its sound until play resumes.
 */
using UnityEngine;

public class WildBoarRL : MonoBehaviour {
	
	public float moveSpeed;
	
	/// <summary>
	/// Bounds are fixed at creation: on a 1200 by 960 screen it starts at x 1350, ends at -200, and
	/// picks y from 320 to 599.
	/// </summary>
	private int maxheight = Screen.height / 2 + Screen.height / 8;
	private int minheight = Screen.height / 2 - Screen.height / 6;
	
	private int maxwidth = Screen.width / 2 + Screen.width / 2 + Screen.width / 8;
	private int minwidth = Screen.width / 2 - Screen.width / 2 - Screen.width / 6;

	private Vector3 endPoint;
	private bool isSoundPlay;

	void Start () {
		
		int ranY = Random.Range (minheight, maxheight);
		
		gameObject.transform.localScale = new Vector3 (-0.85f, 0.85f, 0);
		gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(maxwidth, ranY, (Camera.main.farClipPlane / 100)));
		endPoint = Camera.main.ScreenToWorldPoint(new Vector3(minwidth, ranY, (Camera.main.farClipPlane / 100)));

	}
	
	void Update() {
		moveLeft ();

		if (endPoint.x > gameObject.transform.position.x) {
			Destroy (gameObject);
		}
	}
	
	void moveLeft() {
		if (!FreezeUsed.instfreeze.isUsingFreeze && !Pause.instpause.isPause) {
			gameObject.rigidbody2D.velocity = new Vector3 (moveSpeed*-1, 0, 0);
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
