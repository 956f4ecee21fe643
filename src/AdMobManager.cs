/*
 * Keeps one banner ad object alive across level loads, found by the name Unity gives a clone of
 * the prefab. Awake creates it and requests an ad if none exists; after each level load a
 * coroutine waits 0.7 seconds, then creates it for levels 1 to 3, or removes the ad and destroys
 * the object for any other level.
 */
using UnityEngine;
using System.Collections;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour {

	public GameObject BannerAdsPrefab;

	private void Awake () 
	{
		GameObject BannerAd = GameObject.Find("BannerAds(Clone)");
		if(!BannerAd){
			// Depth is a hundredth of the far clip plane, e.g. a far plane of 1000 gives z = 10.
			Vector3 pos = new Vector3 (0f, 0f, Camera.main.farClipPlane / 100f);
			BannerAd = Instantiate(BannerAdsPrefab, pos, Quaternion.identity) as GameObject;
			BannerAds banneradsScript = BannerAd.GetComponent<BannerAds>();
			banneradsScript.reqAds ();
		}
	}

	private void OnLevelWasLoaded (int level) {
		if (level == 1 || level == 2 || level == 3) {
			StartCoroutine(CheckCreteBanner());
		}else{
			StartCoroutine(CheckDeleteBanner());
		}
	}

	IEnumerator CheckCreteBanner(){
		yield return new WaitForSeconds(0.7f);
		GameObject BannerAd = GameObject.Find("BannerAds(Clone)");
		if(!BannerAd){
			Vector3 pos = new Vector3 (0f, 0f, Camera.main.farClipPlane / 100f);
			BannerAd = Instantiate(BannerAdsPrefab, pos, Quaternion.identity) as GameObject;
			BannerAds banneradsScript = BannerAd.GetComponent<BannerAds>();
			banneradsScript.reqAds ();
		}
	}

	IEnumerator CheckDeleteBanner(){
		yield return new WaitForSeconds(0.7f);
		GameObject BannerAd = GameObject.Find("BannerAds(Clone)");
		if(BannerAd){
			BannerAds banneradsScript = BannerAd.GetComponent<BannerAds>();
			banneradsScript.removeAds ();
			Destroy (BannerAd);
		}
	}

}
