/*
 * Drives the coin-pack picker. A button handler marks exactly one of three pack flags on the
 * shared ConfirmCoin instance and swaps the pack buttons' sprites. Update polls those flags and
 * turns on the confirm button once any flag is set. ConfirmCoin.instcoin is assigned in Awake, and
 * Unity runs the Awake of every object in a loaded scene before any Update, so the shared instance
 * is ready when polling starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinSet : MonoBehaviour {

     public GameObject ConfirmCoinBtn;
     /// <summary>
     /// Index 0 is the unselected button look and index 1 the selected look, as the handler assigns
     /// them.
     /// </summary>
     public Sprite[] imgSelector = new Sprite[2];
     
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
          // The confirm button is only ever enabled here and never disabled, so once a pack is
          // chosen it stays usable.
          if(ConfirmCoin.instcoin.selectCoin1 ||
             ConfirmCoin.instcoin.selectCoin2 ||
             ConfirmCoin.instcoin.selectCoin3)
          {
               // Only the Image and Button components are switched, so the ConfirmBtn object
               // itself must stay active for GameObject.Find to locate it.
               GameObject.Find ("ConfirmBtn")
                         .GetComponent<Image>().enabled = true;
               GameObject.Find ("ConfirmBtn")
                         .GetComponent<Button>().enabled = true;
          }
	}
     
     /// <summary>
     /// coinNum 1 to 3 picks a pack; any other value changes nothing but still plays the selection
     /// sound.
     /// </summary>
     public void ToggleisItemSelector (int coinNum) { 
          MainSound.instsound.clickSelectItemSound();
          switch (coinNum)
          {
               case 1:
                    // Clearing the other two flags keeps a single pack selected, so
                    // ConfirmCoin.onPressConfirm adds only one pack's coins.
                    ConfirmCoin.instcoin.selectCoin1 = true;
                    ConfirmCoin.instcoin.selectCoin2 = false;
                    ConfirmCoin.instcoin.selectCoin3 = false;
                    GameObject.Find ("Coin1Btn").GetComponent<Image>().sprite = imgSelector[1];
                    GameObject.Find ("Coin2Btn").GetComponent<Image>().sprite = imgSelector[0];
                    GameObject.Find ("Coin3Btn").GetComponent<Image>().sprite = imgSelector[0];
                    break;
               case 2:
                    ConfirmCoin.instcoin.selectCoin1 = false;
                    ConfirmCoin.instcoin.selectCoin2 = true;
                    ConfirmCoin.instcoin.selectCoin3 = false;
                    GameObject.Find ("Coin1Btn").GetComponent<Image>().sprite = imgSelector[0];
                    GameObject.Find ("Coin2Btn").GetComponent<Image>().sprite = imgSelector[1];
                    GameObject.Find ("Coin3Btn").GetComponent<Image>().sprite = imgSelector[0];
                    break;
               case 3:
                    ConfirmCoin.instcoin.selectCoin1 = false;
                    ConfirmCoin.instcoin.selectCoin2 = false;
                    ConfirmCoin.instcoin.selectCoin3 = true;
                    GameObject.Find ("Coin1Btn").GetComponent<Image>().sprite = imgSelector[0];
                    GameObject.Find ("Coin2Btn").GetComponent<Image>().sprite = imgSelector[0];
                    GameObject.Find ("Coin3Btn").GetComponent<Image>().sprite = imgSelector[1];
                    break;
          }
     }
}
