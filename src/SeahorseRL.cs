/*
 * Mirrors the left-to-right seahorse. It spawns just past the right edge at a random height in the
 * upper band, moves left, and is removed once past endPoint near the left edge. After a random 2
 * to 15 second countdown, held during freeze and pause, it stops, fires one bullet and waits 1.75
 * seconds before moving on.
 */
using UnityEngine;
using System.Collections;

public class SeahorseRL : MonoBehaviour {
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
	
	// Use this for initialization
	void Start () {
		
		int num_height = Random.Range(midheight,maxheight);
		
		this.gameObject.transform.position = Camera.main.ScreenToWorldPoint( new Vector3 (maxwidth,num_height,Camera.main.farClipPlane/100)); 
		endPoint = Camera.main.ScreenToWorldPoint( new Vector3 (minwidth,num_height,Camera.main.farClipPlane/100));
		timeshootbullet = Random.Range (2,16);
		
	}
	
	// Update is called once per frame  
	void Update () {
		
		if(canMove == true){ 
			move ();
			// Spawn and end share a height, so only x decides when it has left the screen on the
			// left.
			if(endPoint.x > gameObject.transform.position.x){
				Destroy(gameObject);
			}
		}
		else {
			StartCoroutine(shootingBullet());
		}
		
		if(FreezeUsed.instfreeze.isUsingFreeze == false && Pause.instpause.isPause == false){
			timeshootbullet -= Time.deltaTime;
		}
		
		
		if(timeshootbullet < 0.0f && isShoot == false){
			// The bullet appears 1.05 units to the left, the side it travels toward, and 0.35 up.
			position = new Vector3(transform.position.x-1.05f , transform.position.y + .35f, transform.position.z);
			rotation = new Quaternion (0.0f, 0.0f, 90.0f , 45.0f);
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
		// Velocity is rewritten every moving frame, so freeze or pause halts it at once.
		if(FreezeUsed.instfreeze.isUsingFreeze == false && Pause.instpause.isPause == false){
			gameObject.rigidbody2D.velocity = new Vector3 (moveSpeed*-1,0.0f,0.0f);
		}
		else {
			gameObject.rigidbody2D.velocity = new Vector3 (0.0f,0.0f,0.0f);
		}
		
	}
}
