using UnityEngine.UI;
using UnityEngine;

public class TotalCoinBar : MonoBehaviour {

	public static TotalCoinBar insttotalcoin;
	public int totalcoin;

	void Awake () {
		insttotalcoin = this;
	}

	void Start () {
		totalcoin = GameManager.instgamedata.playerdata._players[0].Coin;
	}

	// Shown every frame, since the item buttons change totalcoin.
	void Update () {
		GameObject.Find("TextCoin").GetComponent<Text>().text = totalcoin+"";
	}
}
