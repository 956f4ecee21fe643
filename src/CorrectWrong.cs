using UnityEngine;
using System.Collections;

public class CorrectWrong : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Starts a new coroutine every frame while active; the first to finish hides the object
		// 0.5 s after it appeared.
		StartCoroutine ("waitHide");
	}

	IEnumerator waitHide() {
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive (false);
	}
}
