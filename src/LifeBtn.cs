/*
 * An item-shop toggle for the life item. Selecting it uses one owned item if there is one, or else
 * takes price from the shared TotalCoinBar total. Deselecting gives back whatever was taken. Each
 * frame it redraws its bar sprite and slot count and tells ConfirmItem whether the item is chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LifeBtn : MonoBehaviour {
	public static LifeBtn instlife;

	public Sprite[] imgSelector = new Sprite[2];

	bool isItemSelected = false;
	public bool selectNumItem = false;
	public bool selectPrice = false;
	public int numitem;
	public int price;

	void Awake() {
		instlife = this;
	}

	void Start () {
		// Index 1 of the owned items holds this item's stock.
		numitem = GameManager.instgamedata.ownitemdata._ownitems [1].OwnAmount;
	}

	void Update () {
		if(isItemSelected == false) {
			GameObject.Find("LifeBtnBar").GetComponent<Image>().sprite = imgSelector[0];
			ConfirmItem.instconitem.selectLife = false;
		}
		else {
			GameObject.Find("LifeBtnBar").GetComponent<Image>().sprite = imgSelector[1];
			ConfirmItem.instconitem.selectLife = true;
		}
		GameObject.Find("SlotTextLife").GetComponent<Text> ().text = ""+ numitem;
	}

	public void ToggleisItemSelector() {
		MainSound.instsound.clickSelectItemSound();
		if (!isItemSelected) {
			// Coins must be more than price, not equal to it: with a price of 100, a total of
			// exactly 100 is refused.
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
			if(selectNumItem == true) {
				numitem++;
			}
			if(selectPrice == true) {
				TotalCoinBar.insttotalcoin.totalcoin += price;
			}
		}
	}
}
