using UnityEngine;
using System.Collections;

public class PufferfishLR : MonoBehaviour {
	public float moveSpeed;
	private Vector3 endPoint;
	
	/// <summary>
	/// With integer division and an 800-pixel-high screen, maxheight is 600, midheight 400 and
	/// minheight 200, so spawn heights fall between a quarter and three quarters of the screen.
	/// </summary>
	private int maxheight = Screen.height/2+Screen.height/4;
	private int midheight = Screen.height/2;
	private int minheight = (Screen.height/2)-(Screen.height/4);
	/// <summary>
	/// The width bounds sit a tenth of the screen past each edge. A 1000-pixel width gives minwidth
	/// -100 and maxwidth 1100, so the fish enters and leaves off screen.
	/// </summary>
	private int maxwidth = (Screen.width/2)+(Screen.width/2)+(Screen.width/10);
	private int minwidth = (Screen.width/2)-(Screen.width/2)-(Screen.width/10);

	private float timegrow;
	private bool isBig;
	private bool checkAfterFreeze;
	bool isSmall = true;



	// Use this for initialization
	void Start () {
		// Variale num_height dengan Random Object.
		int num_height=0;

		//Ini berguna supaya Obstacle selalu terjadi di area yang berbeda.
		if(Obstacle.instobs.isTopObs) {
			// Integer Random.Range excludes its maximum, so num_height is in [minheight, midheight).
			// Screen y grows upward, so a top obstacle puts the fish in the lower band.
			num_height = Random.Range(minheight,midheight);
		}
		else {
			num_height = Random.Range(midheight,maxheight);
		}
		
		// ScreenToWorldPoint needs a distance from the camera in z, and farClipPlane/100 sets that
		// depth.
		this.gameObject.transform.position = Camera.main.ScreenToWorldPoint( new Vector3 (minwidth,num_height,Camera.main.farClipPlane/100)); 
		endPoint = Camera.main.ScreenToWorldPoint( new Vector3 (maxwidth,num_height,Camera.main.farClipPlane/100));
		
		moveRightSmall();
		// The integer overload gives whole seconds from 5 to 9 before the first swell.
		timegrow = Random.Range(5,10);
		
	}
	
	// Update is called once per frame
	void Update () {
		//isPause berarti sedang di berhentikan
		if(FreezeUsed.instfreeze.isUsingFreeze == false && Pause.instpause.isPause == false){
			// The grow timer only counts down while the game is neither frozen nor paused.
			timegrow -= Time.deltaTime;
			
			// Kondisi saat tidak menggunakan powerup freeze
			/// jika timergrow bernilai 5-10 maka pufferfish akan smallstate
			// jika tidak menggunakan powerup freeze maka pufferfish akan bergerak lurus ke kanan 
			
			// Cond. saat menggunakan power freeze
			/// timergrow tidak berjalan
			/// pufferfish diam ditempat
			/// box collider pufferfish dinonaktifkan, dibikin true saat pufferfish di bigstate
			//disini ngecek saat freeze di use if false di notusing.
			if(checkAfterFreeze == true){
				// checkAfterFreeze makes the speed and collider restore run once, on the first
				// unfrozen frame.
				if (isSmall == true) // Check kalau pufferfish sedang di small state then moveright small, box collider off
				{
					moveRightSmall();
					GetComponent<CircleCollider2D>().enabled = false;
				} 
				else if (isBig == true) //Check kalau pufferfish sedang di big then moveright big, box collider on
				{
					moveRightBig();
					GetComponent<CircleCollider2D>().enabled = true;
				}
				checkAfterFreeze = false;
			}
			
		}
		else {
			// While frozen or paused, this zeroes the velocity every frame and overrides any
			// velocity changingState sets.
			gameObject.rigidbody2D.velocity = new Vector3 (0.0f,0.0f,0.0f);
			// box collider pufferfish dinonaktifkan, dibikin true saat pufferfish di bigstate
			GetComponent<CircleCollider2D>().enabled = false;
			checkAfterFreeze = true;
			
		}
		
		if(Pause.instpause.isPause == true){
			GetComponent<CircleCollider2D>().enabled = false;
			checkAfterFreeze = true;
		}
		
		// kondisi saat pufferfish state berubah menjadi huge/big
		
		if(timegrow < 0.00f){
			if (isSmall == true){
				Debug.Log ("GrowBig");
				GetComponent<Animator>().Play("PufferfishBig");
				// The big state lasts 8 seconds of unfrozen time.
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
			// coroutine akan membuat pufferfish melakukan animasi kejut selama 1 detik
			// jika isSmall = true atau dalam kondisi small maka akan memanggil move right small
			// jika tidak pufferfish akan bergerak lurus ke kanan
			
			StartCoroutine (changingState());
			
		}
		
		// pufferfish akan dihilangkan/disable/destroy jika bergerak diluar batas right edge screen
		if(endPoint.x < gameObject.transform.position.x){
			// endPoint lies a tenth of the width beyond the right edge.
			Destroy(gameObject);
		}
		
	}
	// coroutine untuk memberikan jeda waktu bagi pufferfish untuk memberikan efek saat berubah state ke big
	IEnumerator changingState(){
		// This code only enables the collider in the big state.
		yield return new WaitForSeconds (1.00f);
		if (isSmall == true) {
			moveRightSmall ();
		} else {
			moveRightBig ();
			GetComponent<CircleCollider2D>().enabled = true;
		}
		
	}
	
	// fungsi move right small pufferfish
	void moveRightSmall(){
		
		gameObject.rigidbody2D.velocity = new Vector3 (moveSpeed,0.0f,0.0f);
		
	}
	// fungsi move right big pufferfish
	void moveRightBig(){
		// kecepatan pufferfish kita kurangi 0.5 untuk membuat efek pufferfish lebih lambat sedikit dan membuatnya lebih uniqe
		gameObject.rigidbody2D.velocity = new Vector3 ((moveSpeed-0.5f),0.0f,0.0f);
	}
}
