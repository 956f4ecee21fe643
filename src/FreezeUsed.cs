/*
 * Times the freeze item: setting isFreezeUsed arms a 12-second countdown and raises isUsingFreeze,
 * the timer runs only while not paused, and on expiry the Freeze image is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreezeUsed : MonoBehaviour
{
	public static FreezeUsed instfreeze;
	public bool isUsingFreeze;
	public bool isFreezeUsed;
	float freezetime;

	// Use this for initialization
	void Awake () {
		instfreeze = this;
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (!Pause.instpause.isPause) {
			freezetime -= Time.deltaTime;
		}
		if (isFreezeUsed) {
			freezetime=12f;
			isUsingFreeze=true;
			isFreezeUsed=false;
		}
		if (freezetime < 0.0f) {
			GameObject.Find("Freeze").GetComponent<Image>().enabled=false;
			isUsingFreeze=false;
		}
	}
}
