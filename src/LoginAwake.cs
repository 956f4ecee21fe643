using UnityEngine;

/// <summary>
/// Registers itself in Awake so GameManager can open the login panel on first run.
/// </summary>
public class LoginAwake : MonoBehaviour {

		public GameObject Login;

		//static เอาไว้เรียกใช้ตลอด
		public static LoginAwake instloginawake;

		// Use this for initialization
		void Awake () {
				instloginawake = this;
		}
		
		public void loginawakeActive(){
				Login.SetActive (true);
		}
}
