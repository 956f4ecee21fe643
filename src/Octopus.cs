/*
 * Moves an octopus horizontally across the screen at a random height and makes it drop one ink
 * splat on the way. Start picks the height band and direction from Obstacle.instobs, and Update
 * drives the rigidbody until it passes its end point, then destroys it. Once the ink delay runs
 * out, it stops briefly before moving on.
 */
using UnityEngine;
using System.Collections;

public class Octopus : MonoBehaviour {
	
	public float maxtimespreadink;
	private GameObject ink;
	public GameObject inkPrefab;
	private Vector3 position;
	private float timespreadink;

	private bool isSpread = false;

	public float moveSpeed;
	private bool isGoingRight;
	private bool canMove = true;

	private Vector3 endPoint;

	/// <summary>
	/// Heights are in screen pixels: with a screen height of 800, minheight, midheight and
	/// maxheight are 200, 400 and 600.
	/// </summary>
	private int maxheight = Screen.height / 2 + Screen.height / 4;
	private int midheight = Screen.height / 2;
	private int minheight = Screen.height / 2 - Screen.height / 4;

	/// <summary>
	/// The start and end points lie a tenth of the screen width outside each edge; for example,
	/// width 1000 gives -100 and 1100.
	/// </summary>
	private int maxwidth = Screen.width / 2 + Screen.width/2 + Screen.width/10;
	private int minwidth = Screen.width / 2 - Screen.width/2 - Screen.width/10;
	// Use this for initialization
	void Start () {
		
		int num_height = 0;
		
		if (Obstacle.instobs.isTopObs){
			num_height = Random.Range(minheight, midheight);
		}else {
			num_height = Random.Range(midheight, maxheight);
		}
		// When isRightObs is set, the octopus starts past the left edge and heads right.
		if (Obstacle.instobs.isRightObs){
			isGoingRight = true;
			gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3 (minwidth, num_height, Camera.main.farClipPlane /100)); 
			endPoint = Camera.main.ScreenToWorldPoint(new Vector3 (maxwidth, num_height, Camera.main.farClipPlane /100));
		}else {
			isGoingRight = false;
			gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3 (maxwidth, num_height, Camera.main.farClipPlane /100)); 
			endPoint = Camera.main.ScreenToWorldPoint(new Vector3 (minwidth, num_height, Camera.main.farClipPlane /100));
		}

		// A float number of seconds between 6 and maxtimespreadink.
		timespreadink = Random.Range (6, maxtimespreadink);
		
	}
	
	void Update () {
		if (canMove == true) {
			if (isGoingRight) { 
				moveRight ();
				if (endPoint.x < gameObject.transform.position.x) {
					Destroy (this.gameObject);
				}
			} else {
				moveLeft ();
				if (endPoint.x > gameObject.transform.position.x) {
					Destroy (this.gameObject);
				}
			}
		} else {
			StartCoroutine(spreadingInk());
		}

		if (!FreezeUsed.instfreeze.isUsingFreeze && !Pause.instpause.isPause) {
			timespreadink -= Time.deltaTime;
		}
		// isSpread limits the ink to one drop. Stopping sets canMove false, so Update starts
		// spreadingInk, which restores movement after 0.2 seconds.
		if (timespreadink < 0 && isSpread == false) {
			position = this.transform.position;
			ink = Instantiate (inkPrefab, position, Quaternion.identity) as GameObject; 
			isSpread = true;
			this.gameObject.rigidbody2D.velocity = new Vector3(0,0,0);
			canMove = false;
			
		}
		
	}
	IEnumerator spreadingInk(){
		yield return new WaitForSeconds(0.2f); 
		canMove = true;
	}
	void moveRight(){
		if (!FreezeUsed.instfreeze.isUsingFreeze && !Pause.instpause.isPause) {
			this.gameObject.rigidbody2D.velocity = new Vector3 (moveSpeed, 0, 0);
		} else {
			this.gameObject.rigidbody2D.velocity = new Vector3 (0, 0, 0);
		}
	}
	void moveLeft(){
		if (!FreezeUsed.instfreeze.isUsingFreeze && !Pause.instpause.isPause) {
			this.gameObject.rigidbody2D.velocity = new Vector3 (moveSpeed*-1, 0, 0);
		} else {
			this.gameObject.rigidbody2D.velocity = new Vector3 (0, 0, 0);
		}
	}
}
