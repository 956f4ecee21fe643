/*
 * A shop button that opens the CoinShop scene and records the calling page under the PrevShop key.
 */
using UnityEngine;

public class AddCoin : MonoBehaviour {

	public string pagename;

	/// <summary>
	/// Clears any PrevShop value left from an earlier visit.
	/// </summary>
	void Start () {
		if (PlayerPrefs.HasKey ("PrevShop")) {
			PlayerPrefs.DeleteKey("PrevShop");
		}
	}

	void Update () {
	
	}

	public void onPressAddCoin() {
		MainSound.instsound.clickSound ();
		// Any other pagename leaves PrevShop unset.
		if (pagename.Equals("ItemShop")) {
			PlayerPrefs.SetString("PrevShop","ItemShop");
		}
		else if(pagename.Equals("SceneShop")) {
			PlayerPrefs.SetString("PrevShop","SceneShop");
		}
		Application.LoadLevel ("CoinShop");
		}
}
