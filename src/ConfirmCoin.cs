/*
 * On confirm, adds the chosen pack's coins to the first player's total, saves it through
 * GameManager and shows a popup. The static instcoin lets CoinSet and the popup share the
 * selection flags and sumcoin.
 */
using UnityEngine;

public class ConfirmCoin : MonoBehaviour {

	public static ConfirmCoin instcoin;
	public GameObject PopUpConfirmCoin;
	public bool selectCoin1, selectCoin2, selectCoin3;
	public int sumcoin;
	
	void Awake()
	{	
		instcoin = this;
	}
	
	// Use this for initialization
	void Start () {
		sumcoin = 0;
	}
	
	public void onPressConfirm () {
		if(selectCoin1 || selectCoin2 || selectCoin3)
		{
			MainSound.instsound.clickSound();
			// Reads the first player's coins before adding the pack, then writes back the sum and
			// saves.
			int tempCoin = GameManager.instgamedata.playerdata._players[0].Coin ;
			if(selectCoin1)
			{
				// Example: with pack 2 selected and 1500 coins saved, sumcoin becomes 10000 and
				// the player holds 11500.
				sumcoin += 4000;
			}
			if(selectCoin2)
			{
				sumcoin += 10000;
			}
			if(selectCoin3)
			{
				sumcoin += 16000;
			}
			GameManager.instgamedata.playerdata._players[0].Coin = tempCoin + sumcoin;
			GameManager.instgamedata.savePlayerData ();
			PopUpConfirmCoin.SetActive(true);			
		}
		else{
			MainSound.instsound.clickLockSound();
		}
	}
}
