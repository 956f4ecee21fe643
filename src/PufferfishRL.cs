/*
 * Moves a pufferfish obstacle leftward from just past the right screen edge, at a random height in
 * the band away from the current obstacle. It alternates between a small state with its collider
 * off and a big state with it on, timed by timegrow, which only counts down while neither freeze
 * nor pause is active. Freeze or pause zeroes velocity and sets checkAfterFreeze, so the next
 * frame with both off restores the speed and collider for the current state.
 */
using UnityEngine;
using System.Collections;

public class PufferfishRL : MonoBehaviour {
	public float moveSpeed;
	private Vector3 endPoint;
	
	/// <summary>
	/// These are screen-pixel bounds: on an 800 by 600 screen the heights are 450, 300 and 150 and
	/// the widths 880 and -80, so spawn and despawn points lie just off screen.
	/// </summary>
	private int maxheight = Screen.height/2+Screen.height/4;
	private int midheight = Screen.height/2;
	private int minheight = (Screen.height/2)-(Screen.height/4);
	private int maxwidth = (Screen.width/2)+(Screen.width/2)+(Screen.width/10);
	private int minwidth = (Screen.width/2)-(Screen.width/2)-(Screen.width/10);
	
	private float timegrow;
	private bool isBig;
	private bool checkAfterFreeze;
	bool isSmall = true;
	
	// Use this for initialization
	void Start () {
		int num_height=0;
		
		//Ini berguna supaya Obstacle selalu terjadi di area yang berbeda.
		if(Obstacle.instobs.isTopObs) {
			num_height = Random.Range(minheight,midheight);
		}
		else {
			num_height = Random.Range(midheight,maxheight);
		}
		
		this.gameObject.transform.position = Camera.main.ScreenToWorldPoint( new Vector3 (maxwidth,num_height,Camera.main.farClipPlane/100)); 
		endPoint = Camera.main.ScreenToWorldPoint( new Vector3 (minwidth,num_height,Camera.main.farClipPlane/100));
		
		moveLeftSmall();
		// The integer overload excludes 10, so the fish stays small for 5 to 9 whole seconds.
		timegrow = Random.Range(5,10);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(FreezeUsed.instfreeze.isUsingFreeze == false && Pause.instpause.isPause == false){
			timegrow -= Time.deltaTime;
			
			//disini ngecek saat freeze di use if false di notusing.
			if(checkAfterFreeze == true){
				if (isSmall == true)
				{
					moveLeftSmall();
					GetComponent<CircleCollider2D>().enabled = false;
				} else if (isBig == true)
				{
					moveLeftBig();
					GetComponent<CircleCollider2D>().enabled = true;
				}
				checkAfterFreeze = false;
			}
			
		}
		else {
			gameObject.rigidbody2D.velocity = new Vector3 (0.0f,0.0f,0.0f);
			// box collider pufferfish dinonaktifkan, dibikin true saat pufferfish di bigstate
			GetComponent<CircleCollider2D>().enabled = false;
			checkAfterFreeze = true;
			
		}
		
		if(Pause.instpause.isPause == true){
			GetComponent<CircleCollider2D>().enabled = false;
			checkAfterFreeze = true;
		}
		
		if(timegrow < 0.00f){
			if (isSmall == true){
				Debug.Log ("GrowBig");
				GetComponent<Animator>().Play("PufferfishBig");
				// The big state lasts a fixed 8 seconds before shrinking back.
				timegrow = 8;
				isSmall = false;
				isBig = true;
			}
			else if (isBig == true) {
				Debug.Log ("GrowSmall");
				GetComponent<Animator>().Play("PufferfishSmall");
				GetComponent<CircleCollider2D>().enabled = false;
				timegrow = Random.Range(5,10);
				isSmall = true;
				isBig = false;
				
			}
			
			// The old velocity is kept for one second while the animation plays, then
			// changingState sets the new state's speed and, for big, turns the collider on.
			StartCoroutine (changingState());
			
		}
		
		// pufferfish akan dihilangkan/disable/destroy jika bergerak diluar batas left edge screen
		if(endPoint.x > gameObject.transform.position.x){
			Destroy(gameObject);
		}
		
	}
	
	IEnumerator changingState(){
		yield return new WaitForSeconds (1.00f);
		if (isSmall == true) {
			moveLeftSmall ();
		} else {
			moveLeftBig ();
			GetComponent<CircleCollider2D>().enabled = true;
		}
		
	}
	
	void moveLeftSmall(){
		
		gameObject.rigidbody2D.velocity = new Vector3 (moveSpeed*-1,0.0f,0.0f);
		
	}
	void moveLeftBig(){
		
		// Big speed is 0.5 slower, so a moveSpeed of 3 gives -2.5.
		gameObject.rigidbody2D.velocity = new Vector3 ((moveSpeed-0.5f)*-1,0.0f,0.0f);
		
	}
}
