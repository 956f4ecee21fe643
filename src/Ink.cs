/*
 * A timed ink splat: it plays its clip when the "SFX" preference is 1, runs "InkSpread", and
 * destroys itself when timeInk drops below zero or as soon as freeze becomes active.
 */
using UnityEngine;

public class Ink : MonoBehaviour {
	public AudioClip inksound;
	public float timeInk;
	// Use this for initialization

	void Awake(){
		if (PlayerPrefs.GetInt ("SFX") == 1) {
			audio.PlayOneShot(inksound, 1);
		} 
	}
	void Start () {
		GetComponent<Animator>().Play ("InkSpread");
	}
	
	// Update is called once per frame
	void Update () {
		if (!Pause.instpause.isPause) {
			if (!FreezeUsed.instfreeze.isUsingFreeze){
				timeInk-=Time.deltaTime;
			}else{
				Destroy (this.gameObject);
			}
			
		}
		if (timeInk<0){
			Destroy (this.gameObject);
		}
		// The collider follows the pause state every frame: it is off while paused and back on
		// afterwards.
		if(Pause.instpause.isPause){
			gameObject.GetComponent<PolygonCollider2D>().enabled = false;
		}else{
			gameObject.GetComponent<PolygonCollider2D>().enabled = true;
		}
	}
}
