/*
 * Projectile that plays its sound on spawn when SFX is on and flies right and down at half speed,
 * so moveSpeed 4 gives velocity (4, -2). It is destroyed after 10 unfrozen, unpaused seconds, or
 * as soon as freeze or pause is active.
 */
using UnityEngine;

public class BulletLR : MonoBehaviour {

	public AudioClip bulletsound;
	public float moveSpeed;
	
	private float timeBullet;

	void Awake() {
		if (PlayerPrefs.GetInt ("SFX") == 1) {
			audio.PlayOneShot (bulletsound, 1.0f);
		}
	}

	void Start () {
		timeBullet = 10;
		gameObject.rigidbody2D.velocity = new Vector3 (moveSpeed, moveSpeed/2*-1, 0);
	}

	void Update() {
		if (!FreezeUsed.instfreeze.isUsingFreeze && !Pause.instpause.isPause) {
			timeBullet -= Time.deltaTime;
		} else {
			Destroy (gameObject);
		}
		if (timeBullet < 0) {
			Destroy(gameObject);
		}
		if (Pause.instpause.isPause) {
			GetComponent<PolygonCollider2D>().enabled = false;
		} else {
			GetComponent<PolygonCollider2D>().enabled = true;
		}
	}


}
