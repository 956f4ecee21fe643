/*
 * Toggle for the Freeze item in the pre-game shop: selecting takes one from the owned stock if
 * any, else charges the price against TotalCoinBar's total, and deselecting returns it. Update
 * mirrors the state into ConfirmItem and the UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreezeBtn : MonoBehaviour {
	public static FreezeBtn instfreeze;

	public Sprite[] imgSelector = new Sprite[2];

	bool isItemSelected = false;
	public bool selectNumItem = false;
	public bool selectPrice = false;
	public int numitem;
	public int price;

	void Awake() {
		instfreeze = this;
	}

	void Start () {
		numitem = GameManager.instgamedata.ownitemdata._ownitems [0].OwnAmount;
	}

	void Update () {
		if(isItemSelected == false) {
			GameObject.Find("FreezeBtnBar").GetComponent<Image>().sprite = imgSelector[0];
			ConfirmItem.instconitem.selectFreeze = false;
		}
		else {
			GameObject.Find("FreezeBtnBar").GetComponent<Image>().sprite = imgSelector[1];
			ConfirmItem.instconitem.selectFreeze = true;
		}
		GameObject.Find("SlotTextFreeze").GetComponent<Text> ().text = ""+ numitem; //Amount of item
	}

	public void ToggleisItemSelector() {
		MainSound.instsound.clickSelectItemSound();
		if (!isItemSelected) {
			// Selecting needs stock or more coins than the price; with 5 coins, no stock and a
			// price of 5 it is refused.
			if(numitem > 0 || TotalCoinBar.insttotalcoin.totalcoin > price) {
				isItemSelected = true;
				if(numitem > 0) {
					numitem--;
					selectNumItem = true;
				}
				else {
					TotalCoinBar.insttotalcoin.totalcoin -= price;
					selectPrice = true;
				}
			}
		}
		else if (isItemSelected) {
			isItemSelected = false;
			// Reverses the selection by returning stock or coins according to the select flags.
			if(selectNumItem == true) {
				numitem++;
			}
			if(selectPrice == true) {
				TotalCoinBar.insttotalcoin.totalcoin += price;
			}
		}
	}
}
