/*
 * Counts down the board's boar timer while the round is running and not paused; the timer is held
 * while freeze is in use. When it goes below zero it calls the board's setWildBoar, then spawns a
 * boar running left-to-right or right-to-left under this object.
 */
using UnityEngine;

public class WildBoarController : MonoBehaviour
{
		private GameObject wildboar;
		public GameObject wildboarLRPrefab;
		public GameObject wildboarRLPrefab;
		Vector3 position;

		// Use this for initialization
		void Start ()
		{
				// The spawn point is the bottom-left screen corner in world space, at the same
				// depth used elsewhere.
				position = Camera.main.ScreenToWorldPoint (new Vector3 (0, 0, Camera.main.farClipPlane / 100));
		}

		// Update is called once per frame
		void Update ()
		{
				if (Timing.insttime.isStart && !Pause.instpause.isPause) {
						if (!FreezeUsed.instfreeze.isUsingFreeze) {
								BoardTh1.instboard.wildboar_settime -= Time.deltaTime;
						}

						if (BoardTh1.instboard.wildboar_settime < 0) {
								BoardTh1.instboard.setWildBoar (); //create wildboar sometime
								Debug.Log ("createWildBoar()");

								// Integer Random.Range(0, 2) returns 0 or 1, giving each direction
								// an even chance.
								if (UnityEngine.Random.Range (0, 2) == 0) { //rnd to create left or right wildboar
										wildboar = Instantiate (wildboarLRPrefab, position, Quaternion.identity) as GameObject;
								} else {
										wildboar = Instantiate (wildboarRLPrefab, position, Quaternion.identity) as GameObject;
								}

								wildboar.transform.parent = this.gameObject.transform;
						}
				}
		}
}
