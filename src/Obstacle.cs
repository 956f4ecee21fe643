/*
 * Spawns sea obstacles on independent countdowns while Timing reports that the round has started.
 * Each frame the octopus, pufferfish and seahorse timers stored on BoardTh2 count down unless
 * freeze or pause is on. When one goes below zero, the board resets it and a prefab is
 * instantiated as a child of this object. isTopObs and isRightObs are read by spawned obstacles
 * and pick the left-to-right or right-to-left prefab, and they flip after spawns so sides
 * alternate.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

	public static Obstacle instobs;

	private GameObject octopus;
	public GameObject octopusPrefab;

	private GameObject pufferfish;
	public GameObject pufferfishLRPrefab;
	public GameObject pufferfishRLPrefab;

	private GameObject seahorse;
	public GameObject seahorseLRPrefab;
	public GameObject seahorseRLPrefab;

	private Vector3 position;

	public bool isTopObs;
	public bool isRightObs;

	void Awake(){
		instobs = this;
	}

	void Start () {
		// The spawn point is the world position of the screen's bottom-left corner; Octopus moves
		// itself in its own Start.
		position = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, Camera.main.farClipPlane /100));
		if (Random.Range (0, 2) == 0) {
			isTopObs = true;
		}
		// Each flag is a coin flip at start.
		if (Random.Range(0, 2) == 0){
			isRightObs = true;
		}
	}

	void Update () {
		if (Timing.insttime.isStart) {
			if (!FreezeUsed.instfreeze.isUsingFreeze && !Pause.instpause.isPause) {
				BoardTh2.instboard.octopus_settime -= Time.deltaTime;
			}
			if (BoardTh2.instboard.octopus_settime < 0) {
				BoardTh2.instboard.setOctopusTime ();
				
				Debug.Log ("createOctopus()");
				octopus = Instantiate (octopusPrefab, position, Quaternion.identity) as GameObject;
				octopus.transform.parent = gameObject.transform;
				ToggleIsTopObs();
				ToggleIsRightObs();
			}
			
			if (!FreezeUsed.instfreeze.isUsingFreeze && !Pause.instpause.isPause) {
				BoardTh2.instboard.pufferfish_settime -= Time.deltaTime;
			}
			if (BoardTh2.instboard.pufferfish_settime < 0) {
				BoardTh2.instboard.setPufferFishTime ();
				Debug.Log ("createPufferfish()");
				
				if (!isRightObs){
					pufferfish = Instantiate (pufferfishLRPrefab, position, Quaternion.identity) as GameObject;
				}else {
					pufferfish = Instantiate (pufferfishRLPrefab, position, Quaternion.identity) as GameObject;
				}
				pufferfish.transform.parent = gameObject.transform;
				ToggleIsTopObs();
				ToggleIsRightObs();
			}
			
			if (!FreezeUsed.instfreeze.isUsingFreeze && !Pause.instpause.isPause) {
				BoardTh2.instboard.seahorse_settime -= Time.deltaTime;
			}
			if (BoardTh2.instboard.seahorse_settime < 0) {
				BoardTh2.instboard.setSeahorseTime ();
				Debug.Log ("createSeahorse()");
				
				if (!isRightObs){
					seahorse = Instantiate (seahorseLRPrefab, position, Quaternion.identity) as GameObject; 
				}else {
					seahorse = Instantiate (seahorseRLPrefab, position, Quaternion.identity) as GameObject;
				}
				// Only the side flag flips after a seahorse, so the band flag changes only with
				// octopus and pufferfish spawns.
				seahorse.transform.parent = gameObject.transform;
				ToggleIsRightObs();
			}
		}
	}
	
	void ToggleIsTopObs(){
		isTopObs = !isTopObs;
	}
	void ToggleIsRightObs(){
		isRightObs = !isRightObs;
	}
}
