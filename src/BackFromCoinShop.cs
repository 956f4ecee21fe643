/*
 * Watches for the Escape key every frame and then returns to the shop saved under PrevShop, or to
 * ChooseShop when no shop was saved.
 */
using UnityEngine;

public class BackFromCoinShop : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown is true only in the frame the key goes down, so holding Escape triggers a
		// single load.
		if( Input.GetKeyDown( KeyCode.Escape ) ) 
		{
			OnBackButtonPressed();
		}
	}
	
	void OnBackButtonPressed()
	{
          if(PlayerPrefs.HasKey("PrevShop"))
          {
               if(PlayerPrefs.GetString("PrevShop").Equals ("ItemShop"))
               {
                    Application.LoadLevel ("ItemShop");
               }
               else if(PlayerPrefs.GetString("PrevShop").Equals ("SceneShop")){
                    Application.LoadLevel ("SceneShop");
               }
          }
          else{
               Application.LoadLevel ("ChooseShop");
          }
	}
}
