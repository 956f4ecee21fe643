using UnityEngine;
using UnityEngine.UI;

public class PopConfirmCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Start reads sumcoin once, so the popup must activate after the confirm has added the
		// pack.
		GameObject.Find ("CoinTextPop").GetComponent<Text> ().text = "You receive "+ConfirmCoin.instcoin.sumcoin+" betas.";
	}
	
	// Update is called once per frame
	void Update () {
	}
}
