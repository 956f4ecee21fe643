using UnityEngine;
using System.Collections;

public class FacebookBtn : MonoBehaviour
{
	bool leftApp;
	IEnumerator OpenFacebookPage()
	{
		Application.OpenURL("fb://page/100000000000000"); // Open Facebook app on iOS
		// If the app opens, OnApplicationPause sets leftApp within this second and the browser
		// page is skipped.
		yield return new WaitForSeconds(1);
		if (leftApp)
		{
			leftApp = false;
		}
		else
		{
			Application.OpenURL("https://www.facebook.com/samplestudio"); // Ope Facebook website in the browser Safari (iOS) or web browser (Android)
		}
	}
	void OnApplicationPause()
	{
		leftApp = true;
	}

	public void onPressFacebookBtn(){
        MainSound.instsound.clickSound();
        StartCoroutine(OpenFacebookPage());
	}
}
