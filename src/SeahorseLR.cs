/*
 * Moves a seahorse right from just past the left screen edge, at a random height in the upper
 * band, and fires once. A countdown that runs only outside freeze and pause stops it, spawns one
 * bullet ahead of it and halts it for 1.75 seconds. isShoot is never cleared, so each seahorse
 * shoots at most once.
 */
using UnityEngine;
using System.Collections;

public class SeahorseLR : MonoBehaviour {
	public float moveSpeed;
	private Vector3 endPoint;
	
	private int maxheight = (Screen.height/2)+(Screen.height/4);
	private int midheight = Screen.height/2;
	private int maxwidth = (Screen.width/2)+(Screen.width/2)+(Screen.width/10);
	private int minwidth = (Screen.width/2)-(Screen.width/2)-(Screen.width/10);
	
	private bool canMove = true;
	
	private Vector3 position;
	private Quaternion rotation;
	
	private GameObject bullet;
	public GameObject bulletPrefab;
	private float timeshootbullet;
	
	private bool isShoot;
	
	// Termasuk algoritma shooting untuk seahorse
	
	
	// Use this for initialization
	void Start () {
		
		int num_height = Random.Range(midheight,maxheight);
		
		this.gameObject.transform.position = Camera.main.ScreenToWorldPoint( new Vector3 (minwidth,num_height,Camera.main.farClipPlane/100)); 
		endPoint = Camera.main.ScreenToWorldPoint( new Vector3 (maxwidth,num_height,Camera.main.farClipPlane/100));
		// The integer overload excludes 16, so the shot comes after 2 to 15 seconds of unfrozen
		// time.
		timeshootbullet = Random.Range (2,16);
		
	}
	
	// Update is called once per frame  
	void Update () {
		
		if(canMove == true){ 
			move ();
			if(endPoint.x < gameObject.transform.position.x){
				Destroy(gameObject);
			}
		}
		else {
			// Each stopped frame starts another wait, and the first one ends 1.75 seconds after
			// the shot and lets the seahorse move again.
			StartCoroutine(shootingBullet());
		}
		
		if(FreezeUsed.instfreeze.isUsingFreeze == false && Pause.instpause.isPause == false){
			timeshootbullet -= Time.deltaTime;
		}
		if(timeshootbullet < 0.0f && isShoot == false){
			// The bullet spawns 1.05 units ahead on the right and 0.35 up.
			position = new Vector3(transform.position.x+1.05f , transform.position.y + .35f, transform.position.z);
			rotation = new Quaternion (0.0f, 0.0f, -180.0f , 135.0f);
			bullet = Instantiate(bulletPrefab , position , rotation) as GameObject;
			isShoot = true;
			gameObject.rigidbody2D.velocity = new Vector3 (0.0f,0.0f,0.0f);
			canMove = false;
		}
		
	}
	
	IEnumerator shootingBullet(){
		yield return new WaitForSeconds (1.75f);
		canMove = true;
	}
	
	void move(){ 
		if(FreezeUsed.instfreeze.isUsingFreeze == false && Pause.instpause.isPause == false){
			gameObject.rigidbody2D.velocity = new Vector3 (moveSpeed,0.0f,0.0f);
		}
		else {
			gameObject.rigidbody2D.velocity = new Vector3 (0.0f,0.0f,0.0f);
		}
		
	}
}
