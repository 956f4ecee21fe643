/*
 * Drives a draggable freeze item. It spawns at a random point in the middle band of the screen,
 * plays a born animation, then blinks at random 3 to 9 second intervals, with its label hidden
 * during the birth states. A double click within 0.2 seconds uses it: the board's hasStillFreeze
 * is cleared, the next item is scheduled 70 to 104 seconds later, FreezeUsed is marked and the
 * Freeze image shown before the item destroys itself. It follows the pointer while dragged, and a
 * drop while touching a Bound returns it to its last position.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreezeItemTheme1 : MonoBehaviour {

	private bool one_click;
	private float time_for_double_click;
	private bool isUsed;
	/// <summary>
	/// Seconds allowed between the two clicks of a double click.
	/// </summary>
	private float delaydbclick=0.2f;

	public GameObject shadow, label;
	private float blink_timeinterval;

	public Vector3 last_position;
	private bool isCollideBound;

	// Use this for initialization
	void Start () {
		// Start moves the item away from the corner where the board instantiated it.
		int ranx = Random.Range(Screen.width/12,Screen.width-Screen.width/12);
		int rany = Random.Range(Screen.height/2-Screen.height/6,Screen.height/2+Screen.height/9);
		Vector3 worldPos = new Vector3(ranx,rany,Camera.main.farClipPlane/100);
		Vector3 transpos = Camera.main.ScreenToWorldPoint(worldPos);
		transform.position = transpos;

		GetComponent<Animator>().Play("MushroomBorn");
		GetComponent<CircleCollider2D>().enabled = true;

		label = transform.FindChild("Label").gameObject;
		shadow = transform.FindChild("Shadow").gameObject;
	}
	
	// Update is called once per frame
	void Update () {

		if(!Pause.instpause.isPause)
			blink_timeinterval -= Time.deltaTime;
		if(blink_timeinterval < 0){
			
			blink_timeinterval = Random.Range(3,10);
			if(!GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("MushroomBorn"))
				GetComponent<Animator>().Play("MushroomBlink");
		}

		if(isUsed){
			Image freezes = GameObject.Find("Freeze").GetComponent<Image>();
			BoardTh1.instboard.hasStillFreeze = false;
			BoardTh1.instboard.setFreezeTime(60);
			FreezeUsed.instfreeze.isFreezeUsed = true;
			freezes.enabled = true;
			Destroy(gameObject);
		}

		// The collider is off while paused, so the item takes no clicks or drags.
		if(Pause.instpause.isPause)
			GetComponent<CircleCollider2D>().enabled = false;
		else
			GetComponent<CircleCollider2D>().enabled = true;

		if(GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("MushroomBorn")
		   ||GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("MushroomBeforeBorn")){
			label.SetActive(false);
		}
		else{
			label.SetActive(true);
		}

		resetDbClickTime();
	}


	/// <summary>
	/// The first click records the time and position; a second click arriving before
	/// resetDbClickTime clears one_click uses the item.
	/// </summary>
	void OnMouseDown(){
		if(!Pause.instpause.isPause){
			if(!one_click){
				one_click=true;   //first click of possible double click
				time_for_double_click=Time.time;
				last_position = transform.position;
				MainSound.instsound.clickSound();
			}
			else{
				one_click=false;   
				isUsed = true;
			}
		}
	}

	void OnMouseDrag(){
		if(!Pause.instpause.isPause){
			Vector3 worldPos = new Vector3(Input.mousePosition.x,Input.mousePosition.y,Camera.main.farClipPlane/100);
			Vector3 transpos = Camera.main.ScreenToWorldPoint(worldPos);
			transform.position = transpos;
			shadow.GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	/// <summary>
	/// A drop while touching a Bound restores the position saved at the last click or drop.
	/// </summary>
	void OnMouseUp(){
		shadow.GetComponent<SpriteRenderer>().enabled = true;
		if(isCollideBound){
			transform.position = last_position;
		}

		last_position = transform.position;
	}

	void resetDbClickTime(){
		if(one_click){
			if(Time.time-time_for_double_click > delaydbclick){
				one_click=false;
			}
		}
	}


	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.tag == "Bound"){
			isCollideBound = true;
		}
	}

	/// <summary>
	/// Any collision ending clears the flag, even one with an object other than a Bound.
	/// </summary>
	void OnCollisionExit2D(Collision2D col){
		isCollideBound = false;
	}
}
