/*
 * Initializes Unity Ads in Awake after checking for a game ID, platform support and an earlier
 * initialization. It then shows a video ad on every other load of level 1, starting with the
 * first. Results of a shown ad are only logged.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour
{
	[SerializeField] string gameID = "YOUR_UNITY_ADS_GAME_ID";

	int countMainMenu;

	void Awake()
	{
		countMainMenu = 0;
		if (string.IsNullOrEmpty(gameID))
		{
			Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
		}
		else if (!Advertisement.isSupported)
		{
			Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
		}
		else if (Advertisement.isInitialized)
		{
			Debug.Log("Unity Ads is already initialized.");
		}
		else
		{
			Debug.Log(string.Format("Initialize Unity Ads using Game ID {0}.", gameID));
			if(Advertisement.isSupported){
				Advertisement.Initialize(gameID);
			}
		}
	}

	private void OnLevelWasLoaded (int level) {
		if (level == 1) {
			// countMainMenu starts at 0, so loads 1, 3 and 5 of level 1 show an ad and loads 2 and
			// 4 do not.
			if(countMainMenu%2 == 0){
				ShowAd ();
			}
			countMainMenu++;
		}
	}

	public void ShowAd () 
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		// Nothing is shown or queued when the video placement is not ready.
		if (Advertisement.IsReady("video")) 
		{
			Advertisement.Show("video", options);
		} 
	}

	void AdCallbackhandler(ShowResult result) 
	{
		switch (result) 
		{
		case ShowResult.Finished: 
			Debug.Log("Ad Finished.");
			break;
		case ShowResult.Skipped:
			Debug.Log("Ad Skipped.");
			break;
		case ShowResult.Failed:
			Debug.Log("Ad Failed.");
			break;
		}        
	}

	IEnumerator WaitForAd ()
	{
		float currentTimeScale = Time.timeScale;
		Time.timeScale = 0f;
		
		yield return null;
		
		while (Advertisement.isShowing)
			yield return null;
		
		Time.timeScale = currentTimeScale;
	}

}
